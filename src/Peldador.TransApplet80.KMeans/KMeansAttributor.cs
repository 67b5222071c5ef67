using System;
using System.IO;

namespace Peldador.TransApplet80.KMeans
{
    /**
     *  KMeansAttributor: the K-means features f0..f{N-1}.txt of a folder (KMeansOutput.saveFilesToFolder's format:
     *  "1", W, H, then the mean's W x H values) and how strongly a grid matches each of them.
    */
    public class KMeansAttributor
    {
        internal int[][] mean;
        internal int featureW, featureH;
        internal bool isBinary;
        internal string message = "";

        public KMeansAttributor() { }

        public int getFeatureW() { return featureW; }
        public int getFeatureH() { return featureH; }
        public string getMessage() { return message; }
        public void setIsBinary(bool b) { isBinary = b; }

        public bool setMean(int N, string folder)
        {
            try
            {
                // In each file, t[0] is ignored, t[1] and t[2] are W and H, and then come W x H
                // values split on tabs, spaces and line breaks.
                int[][] m = new int[N][];
                for (int i = 0; i < N; i++)
                {
                    string[] t = File.ReadAllText(Path.Combine(folder, "f" + i + ".txt"))
                        .Split(new char[] { '\t', '\r', '\n', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // featureW and featureH keep the size of the last file read, so all files must
                    // share one W and H.
                    featureW = int.Parse(t[1]);
                    featureH = int.Parse(t[2]);
                    m[i] = new int[featureW * featureH];
                    for (int j = 0; j < m[i].Length; j++) m[i][j] = int.Parse(t[3 + j]);
                }
                // mean changes only after every file has parsed. On failure, the earlier features
                // stay.
                mean = m;
                return true;
            }
            catch (Exception e)
            {
                message = "KMeansAttributor: " + e.ToString() + "\n";
                return false;
            }
        }

        // the match is the cosine of the grid and the mean, in percent (0 no common ink, 100 the same pattern);
        // binary: a grid value above 0 counts as 1
        public int[] startSingle(int[] grid)
        {
            try
            {
                // A null grid throws here and is reported through the catch as null.
                if (mean == null || grid.Length != featureW * featureH)
                {
                    message = "KMeansAttributor: " + (mean == null ? "no features loaded" : "the grid is not " + featureW + " x " + featureH) + "\n";
                    return null;
                }
                double[] g = Array.ConvertAll(grid, v => isBinary ? (v > 0 ? 1.0 : 0.0) : v);
                double gg = 0;
                foreach (double v in g) gg += v * v;
                int[] s = new int[mean.Length];
                for (int k = 0; k < mean.Length; k++)
                {
                    double gm = 0, mm = 0;
                    for (int j = 0; j < g.Length; j++)
                    {
                        gm += g[j] * mean[k][j];
                        mm += (double)mean[k][j] * mean[k][j];
                    }
                    // Example: grid 1,1,0,0 and mean 1,0,0,0 give gm = 1, gg = 2 and mm = 1, so
                    // the result is 100 / sqrt(2) ≈ 71. The gm > 0 test also avoids dividing by
                    // zero when the grid or the mean is all zero.
                    s[k] = gm > 0 ? (int)Math.Round(100 * gm / Math.Sqrt(gg * mm)) : 0;
                }
                return s;
            }
            catch (Exception e)
            {
                message = "KMeansAttributor: " + e.ToString() + "\n";
                return null;
            }
        }
    }
}
