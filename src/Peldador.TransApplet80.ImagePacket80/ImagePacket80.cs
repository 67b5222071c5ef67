using System.Drawing;

namespace Peldador.TransApplet80.ImagePacket80
{
    /**
     *  The image that goes through the signature pipeline and its neural grid:
     *  normalization is the grid row by row (W x H, 48 background, above 48 ink),
     *  normalizationX and normalizationY its column and row projections,
     *  normalizationS the number of ink cells.
    */
    public class ImagePacket80
    {
        public Bitmap imageOriginal;
        public string absolutePath = "";
        public int[] normalization;
        public int normalizationW;
        public int normalizationH;
        public int[] normalizationX;
        public int[] normalizationY;
        public int normalizationS;
    }
}
