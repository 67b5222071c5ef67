using System;
using System.Drawing;
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.Attributor80
{
    /**
     *  Attributor: the attributes of the neural grid in an ImagePacket80 for NNSignatureGenerator80's signature arrays;
     *  initialization() reads the packet again after each new grid. Attribute codes:
     *  0..99 AttributorEngineTorvitec's region averages of the grid's ink levels (a full cell 100, background 0);
     *  100..199 bin (code-100) of ColorGrid8by8 over the packet's image, in percent of its pixels;
     *  300..399 / 400..499 ink percent of the grid row / column at (code % 100) percent of H / W;
     *  500 ink percent of the grid, 501 / 502 percent of rows / columns holding ink; other codes -1.
    */
    public class Attributor
    {
        private MessageWindow msg;
        private Peldador.TransApplet80.ImagePacket80.ImagePacket80 packet;
        private AttributorEngineTorvitec engine;
        private ColorGrid8by8 colorGrid;
        private int colorPixels, w, h, ink;
        private int[] rows, cols;

        public Attributor(RichTextBox display, Peldador.TransApplet80.ImagePacket80.ImagePacket80 packet1)
        {
            msg = new MessageWindow(display);
            packet = packet1;
            engine = new AttributorEngineTorvitec(display);
        }

        public bool initialization()
        {
            try
            {
                int[] grid = packet.normalization;
                // NNSignatureGenerator80's getSignature(array, NElement, sum) sets W = H = NElement, the number of cells: they lie as a square grid
                w = h = (int)Math.Sqrt(Math.Min(packet.normalizationW, grid.Length));
                int[] level = new int[w * h];
                rows = new int[h];
                cols = new int[w];
                ink = 0;
                for (int i = 0; i < w * h; i++)
                {
                    // Values of 48 or less are background. Above that, each step adds 100/9, so 49
                    // gives 11 and 57 or more gives 100.
                    if (grid[i] <= 48) continue;
                    level[i] = Math.Min(100, (grid[i] - 48) * 100 / 9);
                    rows[i / w]++;
                    cols[i % w]++;
                    ink++;
                }
                engine.setData(w, h, level);

                // colours of the packet's image sampled on 100 x 100 points; of the grid itself when there is no image
                Bitmap sample = packet.imageOriginal == null ? null : new Bitmap(packet.imageOriginal, 100, 100);
                // colorPixels is the denominator for codes 100..199.
                colorPixels = sample == null ? w * h : 10000;
                int[] r = new int[colorPixels], g = new int[colorPixels], b = new int[colorPixels];
                for (int i = 0; i < colorPixels; i++)
                {
                    // Point i is column i % 100 of row i / 100, the same row-by-row order as the
                    // grid. Without an image, an inked cell counts as black and the rest as white.
                    Color c = sample == null ? (level[i] > 0 ? Color.Black : Color.White) : sample.GetPixel(i % 100, i / 100);
                    r[i] = c.R;
                    g[i] = c.G;
                    b[i] = c.B;
                }
                // Releases the bitmap's GDI resources now rather than at finalization.
                if (sample != null) sample.Dispose();
                colorGrid = new ColorGrid8by8(r, g, b);
                return true;
            }
            catch (Exception e)
            {
                msg.appendText("Attributor: " + e.ToString() + "\n");
                return false;
            }
        }

        public int getAttributes(int code)
        {
            try
            {
                // The engine returns -6, not -1, for codes it has no region for.
                if (code >= 0 && code < 100) return engine.getTemplateElement(code);
                if (code >= 100 && code < 200)
                {
                    int n = colorGrid.getColorGrid8by8(code - 100);
                    return n < 0 ? -1 : n * 100 / colorPixels;
                }
                // On a 10-row grid, code 350 reads row 5. h*(code-300)/100 stays below h for codes
                // up to 399.
                if (code >= 300 && code < 400) return rows[h * (code - 300) / 100] * 100 / w;
                if (code >= 400 && code < 500) return cols[w * (code - 400) / 100] * 100 / h;
                if (code == 500) return ink * 100 / (w * h);
                if (code == 501) return Array.FindAll(rows, n => n > 0).Length * 100 / h;
                if (code == 502) return Array.FindAll(cols, n => n > 0).Length * 100 / w;
            }
            catch (Exception e)
            {
                msg.appendText("Attributor: " + e.ToString() + "\n");
            }
            // Unknown codes end here with -1, as does any exception, such as one raised before
            // initialization has filled the arrays.
            return -1;
        }
    }
}
