/*
 * Holds nine integer settings, three for each color channel, and clamps them into fixed ranges
 * every time set is called.
 */
namespace Peldador.TransApplet80.ImageProcessing80
{
    internal class abmImageProcessLayerThresholdParameter
    {
        private const int Code = 74198;
        private int iCode;

        public int r1, r2, r3, g1, g2, g3, b1, b2, b3;


        public abmImageProcessLayerThresholdParameter(int i)
        {
            iCode = i;
        }

        public void set(int r10, int r20, int r30,
               int g10, int g20, int g30,
               int b10, int b20, int b30)
        {
            r1 = r10; r2 = r20; r3 = r30;
            g1 = g10; g2 = g20; g3 = g30;
            b1 = b10; b2 = b20; b3 = b30;
            // Clamping runs only after all nine assignments, so writes made straight to the public
            // fields skip it.
            check();
        }

        void check()
        {
            // First values stay within 0..254 and second values within 1..255; for example, r1 =
            // 300 becomes 254 and r2 = 0 becomes 1.
            if (r1 < 0) r1 = 0;
            if (r1 > 254) r1 = 254;
            if (g1 < 0) g1 = 0;
            if (g1 > 254) g1 = 254;
            if (b1 < 0) b1 = 0;
            if (b1 > 254) b1 = 254;
            if (r2 < 1) r2 = 1;
            if (r2 > 255) r2 = 255;
            if (g2 < 1) g2 = 1;
            if (g2 > 255) g2 = 255;
            if (b2 < 1) b2 = 1;
            if (b2 > 255) b2 = 255;
            // Third values end up within 0..2, but a negative one becomes 2 rather than 0, so r3 =
            // -1 gives 2.
            if (r3 < 0) r3 = 2;
            if (r3 > 2) r3 = 2;
            if (g3 < 0) g3 = 2;
            if (g3 > 2) g3 = 2;
            if (b3 < 0) b3 = 2;
            if (b3 > 2) b3 = 2;

        }
    }
}
