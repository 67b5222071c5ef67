using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.Counting80
{
    /**
     *  Counting80: the objects of one image for TrackingAuto80. setInput processes the image with the given
     *  ImageProcessing80, reduces it to the ReductionFilter80's grid and finds the connected ink regions,
     *  largest first: area (pixels), centre (mean X, Y) and perimeter, one entry an object.
    */
    public class Counting80
    {
        internal MessageWindow msg;
        internal ImageProcessing80.ImageProcessing80 ip70;
        internal ReductionFilter80.ReductionFilter80 rd70;
        internal ImagePacket80.ImagePacket80 packet = new ImagePacket80.ImagePacket80();
        internal int[] area = new int[0], x = new int[0], y = new int[0], perimeter = new int[0];

        public Counting80(RichTextBox display, ImageProcessing80.ImageProcessing80 ip70a, ReductionFilter80.ReductionFilter80 rd70a)
        {
            msg = new MessageWindow(display);
            ip70 = ip70a;
            rd70 = rd70a;
        }

        // ink: pixels the processing left non-white (as ReductionFilter80 reads them), joined 4-connected;
        // the perimeter is the number of an object's pixels with a 4-neighbour outside it or on the image border.
        public bool setInput(Bitmap b)
        {
            // Cleared first, so a failed call reports zero objects instead of the previous
            // image's.
            area = x = y = perimeter = new int[0];
            try
            {
                Bitmap p = ip70.checkBitmap(b);
                if (!ip70.setImage(p) || !ip70.imageProcess())
                {
                    msg.appendText("Counting80: " + ip70.getMessage() + "\n");
                    return false;
                }
                // reduce is given packet, which getNormalizedW and getNormalizedH read. A failure
                // here returns false without a message.
                if (!rd70.reduce(p, packet)) return false;
                int W = p.Width, H = p.Height;
                bool[] ink = Array.ConvertAll(ImageProcessing80.PixelGrabber.getPixels(p), v => v < 255);
                // OrderByDescending is stable, so objects of equal area keep the order getPieces
                // gave them.
                List<List<int>> pieces = ReductionFilter80.ReductionFilter80.getPieces(ink, W, H).OrderByDescending(o => o.Count).ToList();
                area = pieces.Select(o => o.Count).ToArray();
                // Pixel index c is row * W + column. Sums are long so they cannot overflow int,
                // and the mean truncates. Example with W = 4 and pixels 5 and 7: columns 1 and 3
                // give x = 2, and rows 1 and 1 give y = 1.
                x = pieces.Select(o => (int)(o.Sum(c => (long)(c % W)) / o.Count)).ToArray();
                y = pieces.Select(o => (int)(o.Sum(c => (long)(c / W)) / o.Count)).ToArray();
                // The border tests come first and short-circuit, so the four neighbour reads
                // happen only for interior pixels and stay within the array.
                perimeter = pieces.Select(o => o.Count(c => c % W == 0 || c % W == W - 1 || c < W || c >= W * (H - 1)
                    || !ink[c - 1] || !ink[c + 1] || !ink[c - W] || !ink[c + W])).ToArray();
                return true;
            }
            catch (Exception e)
            {
                msg.appendText("Counting80: " + e.ToString() + "\n");
                return false;
            }
        }

        public int getCount() { return area.Length; }
        /// <summary>
        /// These return the field arrays themselves, so a caller changing one changes what later
        /// calls see until setInput runs again.
        /// </summary>
        public int[] getArea() { return area; }
        public int[] getX() { return x; }
        public int[] getY() { return y; }
        public int[] getPerimeter() { return perimeter; }
        public int getNormalizedW() { return packet.normalizationW; }
        public int getNormalizedH() { return packet.normalizationH; }
    }
}
