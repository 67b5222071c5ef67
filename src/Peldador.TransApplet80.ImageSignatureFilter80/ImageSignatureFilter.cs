using System;
using System.Drawing;
using System.Windows.Forms;
using Peldador.PolyApplet80;

namespace Peldador.TransApplet80.ImageSignatureFilter80
{
    /**
     *  ImageSignatureFilter: turns an image into an ImageSignature80: pre-processing (ImagePreProcessing80),
     *  image processing (ImageProcessing80), reduction to the neural grid in the shared ImagePacket80
     *  (ReductionFilter80), then the attributes of NNSignatureGenerator80's selected signature filter.
     *  Status: 1 ready; -1 unreadable image, -2 pre-processing, -3 image processing, -4 reduction, -5 attributes failed.
    */
    public class ImageSignatureFilter
    {
        internal Helper80.Helper80 h80;
        internal ImagePreProcessing80.ImagePreProcessing80 ipp70;
        internal ImageProcessing80.ImageProcessing80 ip70;
        internal ReductionFilter80.ReductionFilter80 rd70;
        internal ImagePacket80.ImagePacket80 imagePacket;
        internal NNSignatureGenerator80 generator;
        internal int signatureType;

        public ImageSignatureFilter(RichTextBox display, ImagePreProcessing80.ImagePreProcessing80 ipp70a, ImageProcessing80.ImageProcessing80 ip70a,
            ReductionFilter80.ReductionFilter80 rd70a, ImagePacket80.ImagePacket80 imagePacket1)
        {
            h80 = new Helper80.Helper80(display);
            ipp70 = ipp70a;
            ip70 = ip70a;
            rd70 = rd70a;
            imagePacket = imagePacket1;
            generator = new NNSignatureGenerator80(display);
        }

        public void setSignatureType(int x) { signatureType = x; }

        public bool setSignatureFilter(int x) { return generator.setSignatureFilter(x); }

        public int getSignatureFilter() { return generator.getSignatureFilter(); }

        public ImageSignature80.ImageSignature80 getSignature(string path)
        {
            Bitmap b;
            try
            {
                b = new Bitmap(path);
            }
            catch (Exception)
            {
                h80.appendText("ImageSignatureFilter: cannot read " + path + "\n");
                return failed(-1);
            }
            // This is recorded in the shared packet before any stage runs.
            imagePacket.absolutePath = path;
            // Path, name and ID are set even when processing failed, so a failed signature still
            // names its file.
            ImageSignature80.ImageSignature80 sig = getSignature(b);
            sig.setImagePath(h80.getDirectory(path));
            sig.setImageName(h80.getFileName(path));
            sig.setID(h80.getIDFromFileName(h80.getFileName(path)));
            return sig;
        }

        public ImageSignature80.ImageSignature80 getSignature(Bitmap b)
        {
            try
            {
                imagePacket.imageOriginal = b;
                Bitmap p = ipp70.imagePreProcess(b);
                if (p == null) return failed(-2);
                // the Attributor's colours: the pre-processed image (mask and cuts applied) before image processing
                generator.imgpk.imageOriginal = new Bitmap(p, 100, 100);
                if (!ip70.setImage(p) || !ip70.imageProcess())
                {
                    h80.appendText("ImageSignatureFilter: " + ip70.getMessage() + "\n");
                    return failed(-3);
                }
                // reduce fills the packet's normalization fields read on the next line. Their
                // count is normalizationW times normalizationH; for example, 10 by 10 gives 100.
                if (!rd70.reduce(p, imagePacket)) return failed(-4);
                ImageSignature80.ImageSignature80 sig = generator.getSignature(imagePacket.normalization, imagePacket.normalizationW * imagePacket.normalizationH, imagePacket.normalizationS);
                sig.setSignatureType(signatureType);
                // Width and height come from the original bitmap b, not the pre-processed one; X
                // and Y stay "0".
                sig.setImageW("" + b.Width);
                sig.setImageH("" + b.Height);
                return sig;
            }
            catch (Exception e)
            {
                h80.appendText("ImageSignatureFilter: " + e.ToString() + "\n");
                // Any exception during the stages is reported as -1, the same status as an
                // unreadable file.
                return failed(-1);
            }
        }

        private ImageSignature80.ImageSignature80 failed(int status)
        {
            // A failed signature has no attributes, because it is built with size 0.
            ImageSignature80.ImageSignature80 sig = new ImageSignature80.ImageSignature80();
            sig.setStatus(status);
            return sig;
        }
    }
}
