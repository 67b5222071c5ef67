/*
 * Holds cluster mean vectors passed in through setMeans and exports them as text in a RichTextBox,
 * as tab-separated text files, or as 100 by 100 grayscale or black-and-white images. It can also
 * generate random binary patterns whose share of zeros grows from one pattern to the next, and
 * render them the same way. Failures are reported by returning false or null, with details left in
 * message and read through getMessage. setMeans must be called before any export method, and
 * createRandomPatterns before createImageBinaryRandom.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace Peldador.TransApplet80.KMeans
{
    public class KMeansOutput
    {
        /// <summary>
        /// One vector per cluster, indexed [cluster][pixel]; the reference from setMeans is stored
        /// as given.
        /// </summary>
        private int[][] mean = null;
        public int[][] randomForThreshold = null;
        private int randomN = 10;
        /// <summary>
        /// Written as the size header in saved files; the bitmap methods do not read W or H and
        /// always use 100 by 100.
        /// </summary>
        public int W = 100;
        public int H = 100;
        private string message = "";
        private int NPrint = 10;

        private Bitmap b2 = null; private Bitmap b1 = null;

        public KMeansOutput() { }

        public string getMessage()
        {
            return message;
        }

        public bool setMeans(int[][] mean1)
        {
            mean = mean1;
            return true;
        }

        public bool printMean(RichTextBox richTextBox1)
        {
            try
            {
                for (int i = 0; i < mean.Length; i++)
                {
                    richTextBox1.AppendText("Cluster " + i + ":\n");

                    // The condition stops after index NPrint, so with NPrint = 10 each cluster
                    // shows 11 values (indices 0 through 10).
                    for (int j = 0; j < mean[i].Length && !(j > NPrint); j++)
                    {
                        richTextBox1.AppendText(mean[i][j] + " ");
                    }
                    richTextBox1.AppendText("\n");
                }
                return true;
            }
            catch (Exception e1)
            {
                message = e1.ToString();
                return false;
            }
        }

        /// <summary>
        /// Writes the cluster count, W and H on separate lines, then every cluster's values in
        /// order, each followed by a tab.
        /// </summary>
        public void saveFile(string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                writer.WriteLine("" + mean.Length);
                writer.WriteLine("" + W);
                writer.WriteLine("" + H);

                for (int i = 0; i < mean.Length; i++)
                {
                    for (int j = 0; j < mean[i].Length; j++)
                    {
                        writer.Write(mean[i][j] +"\t");
                        // Starts a CRLF line after every 100th value (j = 99, 199, ...), so a
                        // 10000-value cluster spans 100 lines.
                        if (j % 100 == 99) writer.Write(((char)13) + "" + ((char)10));
                    }
                }
                writer.Close();
            }
        }

        public void saveFilesToFolder(string folderName)
        {
            for (int i = 0; i < mean.Length; i++)
            {
                // Writes one file per cluster, f0.txt, f1.txt and so on, with the count header
                // fixed at 1.
                string fileName = Path.Combine(folderName, "f" + i + ".txt");
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    writer.WriteLine("1");
                    writer.WriteLine("" + W);
                    writer.WriteLine("" + H);

                    for (int j = 0; j < mean[i].Length; j++)
                    {
                        writer.Write(mean[i][j] + "\t");
                        if (j % 100 == 99) writer.Write(((char)13) + "" + ((char)10));
                    }
                    writer.Close();
                }
            }
        }

        public bool createImage(string folderName, string filePrefix)
        {
            try
            {
                for (int k = 0; k < mean.Length; k++)
                {
                    // The parts are joined with no separator, so folderName must already end with
                    // a directory separator.
                    string fileName = folderName + "" + filePrefix + "" + k + ".jpg";

                    b2 = null;

                    b2 = getBitmap(mean[k]);

                    // A null means getBitmap rejected the vector, and the reason is already in
                    // message.
                    if (b2 == null) return false;

                    b2.Save(fileName);
                    b2.Dispose();
                }
                return true;
            }
            catch (Exception e)
            {
                if (b2 != null) b2.Dispose();
                message = e.ToString();
                return false;
            }
        }

        public bool createImageBinary(string folderName, string filePrefix)
        {
            try
            {
                for (int k = 0; k < mean.Length; k++)
                {
                    string fileName = folderName + "" + filePrefix + "" + k + ".jpg";

                    b2 = null;

                    b2 = getBitmapBinary(mean[k]);

                    if (b2 == null) return false;

                    b2.Save(fileName);
                    b2.Dispose();
                }
                return true;
            }
            catch (Exception e)
            {
                if (b2 != null) b2.Dispose();
                message = e.ToString();
                return false;
            }
        }

        public Bitmap getBitmap(int[] pixelValues)
        {
            // Only 10000-value vectors (100 by 100) are accepted, and values are read row by row,
            // index = x + y * 100.
            if (pixelValues.Length != 10000)
            {
                message = "Pixel array length = " + pixelValues.Length;
                return null;
            }
            try
            {
                b1 = null;
                b1 = new Bitmap(100, 100);

                int ii = 0, jj = 0;

                for (jj = 0; jj < b1.Height; jj++)
                {
                    for (ii = 0; ii < b1.Width; ii++)
                    {
                        int val = pixelValues[ii + jj * b1.Width];
                        // Inverts intensity, so 0 gives white and 255 gives black; for example,
                        // 200 gives gray level 55. A value outside 0 to 255 makes Color.FromArgb
                        // throw, which ends in the catch and returns null.
                        b1.SetPixel(ii, jj, Color.FromArgb(255 - val, 255 - val, 255 - val));
                    }
                }
                return b1;
            }
            catch (Exception e)
            {
                message = e.ToString();
                return null;
            }
        }

        public Bitmap getBitmapBinary(int[] pixelValues)
        {
            if (pixelValues.Length != 10000)
            {
                message = "Pixel array length = " + pixelValues.Length;
                return null;
            }
            try
            {
                b1 = null;
                b1 = new Bitmap(100, 100);

                int ii = 0, jj = 0;

                for (jj = 0; jj < b1.Height; jj++)
                {
                    for (ii = 0; ii < b1.Width; ii++)
                    {
                        int val = pixelValues[ii + jj * b1.Width];
                        Color c1;
                        // Any positive value gives a black pixel, while zero or a negative value
                        // gives white.
                        if (val > 0) c1 = Color.FromArgb(0, 0, 0);
                        else c1 = Color.FromArgb(255, 255, 255);
                        b1.SetPixel(ii, jj, c1);
                    }
                }
                return b1;
            }
            catch (Exception e)
            {
                message = e.ToString();
                return null;
            }
        }

        /// <summary>
        /// Builds randomN patterns of W * H values each, replacing any earlier set.
        /// </summary>
        public bool createRandomPatterns()
        {
            randomForThreshold = null;
            randomForThreshold = new int[randomN][];

            int i = 0, j = 0;

            int numPixels = W * H;

            try
            {
                Random random1 = new Random();

                for (i = 0; i < randomN; i++) randomForThreshold[i] = new int[numPixels];

                for (i = 0; i < randomForThreshold.Length; i++)
                {
                    for (j = 0; j < numPixels; j++)
                    {
                        int r = random1.Next(0, 10);
                        // r is uniform over 0 to 9, so pattern i holds 0 with probability (i + 1)
                        // / 10. Pattern 0 is about 90% ones, and the last pattern (i = 9 with
                        // randomN = 10) is always all zeros.
                        if (r <= i) randomForThreshold[i][j] = 0; else randomForThreshold[i][j] = 1;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // The loop indices are recorded to show where allocation or filling stopped.
                message = "i = " + i + "  j = " + j + " " + e.ToString();
                return false;
            }
        }

        public bool createImageBinaryRandom(string folderName, string filePrefix)
        {
            try
            {
                // If createRandomPatterns has not run, randomForThreshold is null and the loop
                // throws, so the method returns false.
                for (int k = 0; k < randomForThreshold.Length; k++)
                {
                    string fileName = folderName + "" + filePrefix + "" + k + ".jpg";

                    b2 = null;

                    // Through getBitmapBinary, a 1 becomes black and a 0 white; if W * H is not
                    // 10000, every pattern is rejected and the method returns false.
                    b2 = getBitmapBinary(randomForThreshold[k]);

                    if (b2 == null) return false;

                    b2.Save(fileName);
                    b2.Dispose();
                }
                return true;
            }
            catch (Exception e)
            {
                if (b2 != null) b2.Dispose();
                message = e.ToString();
                return false;
            }
        }        
    }
}
