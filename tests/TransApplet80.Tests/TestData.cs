using System;
using System.Drawing;
using System.IO;

namespace TransApplet80.Tests
{
    // Bitmaps and folders that the tests make for themselves.
    static class TestData
    {
        public static string NewFolder()
        {
            string d = Path.Combine(Path.GetTempPath(), "ta80_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d + Path.DirectorySeparatorChar;
        }

        // A white bitmap with black rectangles on it.
        public static Bitmap Shapes(int w, int h, params Rectangle[] rects)
        {
            Bitmap b = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                foreach (Rectangle r in rects) g.FillRectangle(Brushes.Black, r);
            }
            return b;
        }
    }
}
