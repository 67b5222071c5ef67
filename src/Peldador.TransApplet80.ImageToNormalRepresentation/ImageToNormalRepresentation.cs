using System;
using System.Drawing;

namespace Peldador.TransApplet80.ImageToNormalRepresentation
{
    /**
     *  ImageToNormalRepresentation: an image as its W x H neural grid, row by row (48 background, above 48 ink),
     *  made by the script's ImagePreProcessing80 (a 24bpp copy, so the caller's image is left as it is),
     *  ImageProcessing80 and ReductionFilter80; getSignatureBinary gives the same grid as 0/1.
    */
    public class ImageToNormalRepresentation
    {
        internal EntryPoint80.EntryPoint80 script;
        internal ImagePacket80.ImagePacket80 packet = new ImagePacket80.ImagePacket80();
        internal int W = 100, H = 100;
        internal string message = "";

        public ImageToNormalRepresentation() : this(new EntryPoint80.EntryPoint80(new ImagePreProcessing80.ImagePreProcessing80(null),
            new ImageProcessing80.ImageProcessing80(), new ReductionFilter80.ReductionFilter80(null)))
        {
        }

        public ImageToNormalRepresentation(EntryPoint80.EntryPoint80 script1)
        {
            script = script1;
            W = H = script.rd70.neuralWH;
        }

        public int getW() { return W; }
        public int getH() { return H; }
        public string getMessage() { return message; }

        public int[] getSignature(Bitmap b)
        {
            try
            {
                Bitmap p = script.ipp70.imagePreProcess(b);
                if (p == null)
                {
                    message = "ImageToNormalRepresentation: pre-processing failed\n";
                    return null;
                }
                if (!script.ip70.setImage(p) || !script.ip70.imageProcess())
                {
                    message = "ImageToNormalRepresentation: " + script.ip70.getMessage() + "\n";
                    return null;
                }
                if (!script.rd70.reduce(p, packet))
                {
                    message = "ImageToNormalRepresentation: reduction failed\n";
                    return null;
                }
                W = packet.normalizationW;
                H = packet.normalizationH;
                return packet.normalization;
            }
            catch (Exception e)
            {
                message = "ImageToNormalRepresentation: " + e.ToString() + "\n";
                return null;
            }
        }

        public int[] getSignatureBinary(Bitmap b)
        {
            int[] grid = getSignature(b);
            return grid == null ? null : Array.ConvertAll(grid, v => v > 48 ? 1 : 0);
        }
    }
}
