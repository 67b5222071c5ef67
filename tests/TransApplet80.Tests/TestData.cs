using System;
using System.Drawing;
using System.IO;
using System.Linq;
using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

namespace TransApplet80.Tests
{
    // Bitmaps, folders, signatures and library files that the tests make for themselves.
    static class TestData
    {
        public static string NewFolder()
        {
            // A fresh GUID folder keeps tests that xUnit runs in parallel from sharing files.
            string d = Path.Combine(Path.GetTempPath(), "ta80_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            // The trailing separator lets callers append file names with +.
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

        // a type 0 signature of /images/<id>.jpg, segment 1 2 30 40
        public static ImageSignature80 Sig(string id, params int[] attributes)
        {
            ImageSignature80 s = new ImageSignature80(attributes.Length);
            s.setSignature(attributes);
            s.setImagePath("/images/"); s.setImageName(id + ".jpg"); s.setID(id);
            s.setImageX("1"); s.setImageY("2"); s.setImageW("30"); s.setImageH("40");
            return s;
        }

        // a library file as ImageLibrary reads it: N, M + 7, one toString() line a record
        public static string Library(string file, params ImageSignature80[] sigs)
        {
            // The header counts come from sigs[0], so at least one signature is needed and all of
            // them should have as many attributes as the first.
            File.WriteAllText(file, sigs.Length + "\n" + (sigs[0].getNumberOfAttributes() + 7) + "\n" + string.Concat(sigs.Select(s => s.toString() + "\n")));
            return file;
        }
    }
}
