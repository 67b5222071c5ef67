using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Attributor80.HarrFilter;
using Peldador.TransApplet80.Attributor80.Haar.HaarSingleFeature;

namespace Peldador.TransApplet80.ReductionFilter80
{
    /**
     *  ReductionFilter80: reduces a processed Bitmap (ink on white) to the neural grid of an ImagePacket80:
     *  normalization row by row (48 background, 49..57 ink by its level), W and H (100 unless setNeuralNetWAndH says
     *  otherwise), the column and row projections normalizationX / normalizationY and the ink count normalizationS.
    */
    public class ReductionFilter80
    {
        internal MessageWindow msg;
        internal int reductionFilter, segmentCut, sizeCut, borderCut, lookAtX, lookAtY, lookAtXLength, lookAtYLength;
        internal int neuralWH = 100;

        public ReductionFilter80(RichTextBox display)
        {
            msg = new MessageWindow(display);
        }

        public int getReductionFilter() { return reductionFilter; }
        public void setReductionFilter(int x) { reductionFilter = x; }
        public int getSegmentCut() { return segmentCut; }
        public void setSegmentCut(int x) { segmentCut = x; }
        public int getSizeCut() { return sizeCut; }
        public void setSizeCut(int x) { sizeCut = x; }
        public int getBorderCut() { return borderCut; }
        public void setBorderCut(int x) { borderCut = x; }
        public int getLookAtX() { return lookAtX; }
        public void setLookAtX(int x) { lookAtX = x; }
        public int getLookAtY() { return lookAtY; }
        public void setLookAtY(int x) { lookAtY = x; }
        public int getLookAtXLength() { return lookAtXLength; }
        public void setLookAtXLength(int x) { lookAtXLength = x; }
        public int getLookAtYLength() { return lookAtYLength; }
        public void setLookAtYLength(int x) { lookAtYLength = x; }
        public void setNeuralNetWAndH(int n) { neuralWH = n; }

        // BorderCut percent of each side of the image is left out, then only the LookAt window (percent of the rest)
        // is looked at when both its lengths are set. Ink pixels are those the threshold filter left non-white;
        // a cell is ink when more than ReductionFilter x 10 percent of its pixels are ink; then ink runs shorter
        // than SegmentCut cells along a grid row, and ink pieces (4-connected) of fewer than SizeCut cells, are cleared.
        // An ink cell holds 48 + its ink level, 1 (a few of its pixels ink) to 9 (all); any other cell 48.
        public bool reduce(Bitmap b, Peldador.TransApplet80.ImagePacket80.ImagePacket80 packet)
        {
            try
            {
                byte[] grey = Peldador.TransApplet80.ImageProcessing80.PixelGrabber.getPixels(b);
                if (grey == null)
                {
                    msg.appendText("ReductionFilter80: " + Peldador.TransApplet80.ImageProcessing80.PixelGrabber.getMessage());
                    return false;
                }
                int W = b.Width, H = b.Height, n = neuralWH;
                // Only pure white (255) is background; any darker grey counts as ink.
                int[] inkMap = Array.ConvertAll(grey, v => v < 255 ? 1 : 0);
                HaarSumMatrix sums = new HaarSumMatrix();
                sums.setMatrixGray(inkMap, W, H);
                HaarSingleFeature cells = new HaarSingleFeature();
                // getSum reads a cell's ink count from this sums matrix instead of looping over
                // its pixels.
                cells.setSumMatrix(sums.getMatrix(), W, H);

                // Whole-percent cuts: borderCut 10 on a 200-pixel width keeps x from 20 to 180.
                Rectangle r = Rectangle.FromLTRB(W * borderCut / 100, H * borderCut / 100, W - W * borderCut / 100, H - H * borderCut / 100);
                if (lookAtXLength > 0 && lookAtYLength > 0)
                    r = new Rectangle(r.X + r.Width * lookAtX / 100, r.Y + r.Height * lookAtY / 100,
                        Math.Max(1, r.Width * lookAtXLength / 100), Math.Max(1, r.Height * lookAtYLength / 100));
                // Clips a LookAt window whose offset plus length runs past the image.
                r = Rectangle.Intersect(r, new Rectangle(0, 0, W, H));

                // The grid is always n x n, whatever the aspect ratio of the image.
                int[] grid = new int[n * n];
                for (int i = 0; i < n * n; i++)
                {
                    // Cell edges come from integer division, so cells differ by a pixel: width
                    // 250, n 100 gives cell 0 as x 0..2 and cell 1 as x 2..5.
                    int x0 = r.X + i % n * r.Width / n, y0 = r.Y + i / n * r.Height / n;
                    // When the window is narrower than n, Math.Max keeps each cell at least one
                    // pixel wide, so area is never zero and pixels repeat across cells.
                    int x1 = Math.Max(r.X + (i % n + 1) * r.Width / n, x0 + 1), y1 = Math.Max(r.Y + (i / n + 1) * r.Height / n, y0 + 1);
                    long s = cells.getSum(x0, y0, x1, y1), area = (long)(x1 - x0) * (y1 - y0);
                    // A cell is ink when its ink fraction exceeds reductionFilter x 10 percent.
                    // Its level is the ceiling of 9 x s / area: for area 9, s 1 gives 49 and s 9
                    // gives 57. The s > 0 test keeps empty cells at 48 when reductionFilter is 0.
                    grid[i] = (s > 0 && s * 100 > area * reductionFilter * 10) ? 48 + (int)((s * 9 + area - 1) / area) : 48;
                }
                // Short runs are cleared first, so piece sizes are counted after they are gone.
                cutSegments(grid, n);
                cutSizes(grid, n);

                // The packet is written only after the grid is complete, so a failure before this
                // leaves it untouched.
                packet.normalization = grid;
                packet.normalizationW = n;
                packet.normalizationH = n;
                packet.normalizationX = new int[n];
                packet.normalizationY = new int[n];
                packet.normalizationS = 0;
                // The projections and the count reflect the grid after both cuts.
                for (int i = 0; i < n * n; i++)
                {
                    if (grid[i] == 48) continue;
                    packet.normalizationX[i % n]++;
                    packet.normalizationY[i / n]++;
                    packet.normalizationS++;
                }
                return true;
            }
            catch (Exception e)
            {
                msg.appendText("ReductionFilter80: " + e.ToString() + "\n");
                return false;
            }
        }

        private void cutSegments(int[] grid, int n)
        {
            for (int i = 0; i < n * n; )
            {
                int end = i;
                while (end < (i / n + 1) * n && grid[end] > 48) end++;
                // Runs stop at each row end. A segmentCut of 0 or 1 clears nothing.
                if (end - i < segmentCut)
                    for (int k = i; k < end; k++) grid[k] = 48;
                // Math.Max steps past a background cell, where the run has length zero.
                i = Math.Max(end, i + 1);
            }
        }

        private void cutSizes(int[] grid, int n)
        {
            foreach (List<int> piece in getPieces(Array.ConvertAll(grid, v => v != 48), n, n))
                if (piece.Count < sizeCut)
                    foreach (int c in piece) grid[c] = 48;
        }

        // the 4-connected pieces of the true cells of a W x H map (row by row), each as its cell indices
        internal static List<List<int>> getPieces(bool[] ink, int W, int H)
        {
            List<List<int>> pieces = new List<List<int>>();
            // Cells are marked when queued, so none joins a piece twice.
            bool[] seen = new bool[W * H];
            for (int i = 0; i < W * H; i++)
            {
                if (!ink[i] || seen[i]) continue;
                List<int> piece = new List<int> { i };
                seen[i] = true;
                for (int k = 0; k < piece.Count; k++)
                {
                    int c = piece[k];
                    // The c % W tests stop left and right steps from wrapping to the next row. Up
                    // and down steps off the grid are dropped by the range test below.
                    foreach (int d in new int[] { c % W > 0 ? c - 1 : -1, c % W < W - 1 ? c + 1 : -1, c - W, c + W })
                    {
                        if (d < 0 || d >= W * H || seen[d] || !ink[d]) continue;
                        seen[d] = true;
                        piece.Add(d);
                    }
                }
                pieces.Add(piece);
            }
            return pieces;
        }
    }
}
