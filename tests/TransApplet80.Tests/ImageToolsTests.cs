/*
 * Tests the image tools on synthetic images and small text files. It covers edge, threshold and
 * clean-up processing, and the circular clean-up's ring count through a subclass. It also covers
 * the target list's windows and saving, matching-file parsing, the scale-translation windows and
 * arrays, the k-means input and output files, and the 8 × 8 colour grid.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.Attributor80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageTargetList80;
using Peldador.TransApplet80.KMeans;
using Peldador.TransApplet80.MatchingFile;
using Xunit;

namespace TransApplet80.Tests
{
    public class ImageToolsTests
    {
        [Fact]
        public void ImageProcessingEdgeThresholdCleanUpMarksOnlyTheSquareBorder()
        {
            Bitmap b = TestData.Shapes(60, 60, new Rectangle(20, 20, 20, 20));
            ImageProcessing80 ip = new ImageProcessing80();
            ip.setEdgeFilter(1);
            ip.setThresholdFilter(1);
            ip.setCleanUpFilter(1);
            Assert.True(ip.setImage(b));
            Assert.True(ip.imageProcess(), ip.getMessage());
            // far from the square stays white, the inside of the square has no edge, its border has
            Assert.Equal(255, b.GetPixel(5, 5).R);
            Assert.Equal(255, b.GetPixel(30, 30).R);
            Assert.True(b.GetPixel(20, 30).R < 128 || b.GetPixel(19, 30).R < 128);
        }

        // the circular clean-up's ring of radius m around the centre of a 25 x 25 image, ink where x and y lie on the sides sx, sy
        class Ring : abmImageProcessLayerCleanUpFilterCircular
        {
            /// <summary>
            /// Sets the protected width, height and pixels that the base class reads, then counts
            /// the ring with getCircleEdge at the centre (12, 12). A pixel is ink (0) only when (x
            /// − 12)·sx &gt; 0 and (y − 12)·sy &gt; 0, so the centre row and column stay white; for
            /// example, sx = 1, sy = -1 inks the quarter right of and above the centre.
            /// </summary>
            public int Count(int m, int sx, int sy)
            {
                width = height = 25;
                pixels = new byte[625];
                for (int i = 0; i < 625; i++) pixels[i] = (byte)((i % 25 - 12) * sx > 0 && (i / 25 - 12) * sy > 0 ? 0 : 255);
                return getCircleEdge(12, 12, m);
            }
        }

        [Fact]
        public void CircularCleanUpRingCountsEachQuarterAlike()
        {
            Ring r = new Ring();
            // Radii 1 to 11 keep the ring inside the 25 × 25 image; every quarter must count the
            // same as the top-left one.
            for (int m = 1; m <= 11; m++)
            {
                Assert.Equal(r.Count(m, -1, -1), r.Count(m, 1, -1));
                Assert.Equal(r.Count(m, -1, -1), r.Count(m, -1, 1));
                Assert.Equal(r.Count(m, -1, -1), r.Count(m, 1, 1));
            }
        }

        [Fact]
        public void ImageProcessingWithoutImageFails()
        {
            // No image was set, so processing must fail.
            ImageProcessing80 ip = new ImageProcessing80();
            ip.setEdgeFilter(1);
            Assert.False(ip.imageProcess());
        }

        [Fact]
        public void ImageTargetListCutsWindowsAndSavesThem()
        {
            ImageTargetList80 t = new ImageTargetList80(new RichTextBox());
            Assert.True(t.setBitmap(TestData.Shapes(100, 80, new Rectangle(60, 40, 40, 40))));
            // Three columns and two rows of 40 × 40 windows; the positions below step by (100 −
            // 40) / 2 = 30 on X and (80 − 40) / 1 = 40 on Y.
            Assert.True(t.setData(3, 2));
            Assert.True(t.setWindow(40, 40));
            Bitmap[] list = t.getImageList();
            Assert.Equal(6, list.Length);
            Assert.Equal(new[] { 0, 30, 60, 0, 30, 60 }, t.getXList());
            Assert.Equal(new[] { 0, 0, 0, 40, 40, 40 }, t.getYList());
            Assert.Equal(40, list[5].Width);
            // The last window, at (60, 40), covers the square, so its pixel is ink, while the
            // first window is white at the same spot.
            Assert.Equal(0, list[5].GetPixel(10, 10).R);
            Assert.Equal(255, list[0].GetPixel(10, 10).R);
            string folder = TestData.NewFolder();
            Assert.True(t.saveList(folder, "w"));
            // saveList writes one jpg per window, named with the given prefix and an underscore.
            Assert.Equal(6, Directory.GetFiles(folder, "w_*.jpg").Length);
        }

        [Fact]
        public void ImageTargetListSetNOfASquareAndASaveThatFails()
        {
            ImageTargetList80 t = new ImageTargetList80(new RichTextBox());
            // setN(4) gives a 2 × 2 layout, with X at 0 and 100 − 40 = 60.
            Assert.True(t.setBitmap(TestData.Shapes(100, 80)) && t.setN(4) && t.setWindow(40, 40));
            Assert.Equal(4, t.getImageList().Length);
            Assert.Equal(new[] { 0, 60, 0, 60 }, t.getXList());
            // the tiles cannot be written into a folder that does not exist
            Assert.Null(t.getImageListLarge(TestData.NewFolder() + "none" + Path.DirectorySeparatorChar, "w"));
            Assert.True(t.setN(1)); // one tile: the whole image
            Assert.Null(t.getImageListLarge(TestData.NewFolder() + "none" + Path.DirectorySeparatorChar, "w"));
        }

        [Fact]
        public void ImageTargetListWithoutWindowSaysWhatIsMissing()
        {
            RichTextBox display = new RichTextBox();
            ImageTargetList80 t = new ImageTargetList80(display);
            // No window size is set, so getImageList returns null and says what is missing.
            t.setBitmap(new Bitmap(10, 10));
            t.setN(4);
            Assert.Null(t.getImageList());
            Assert.Contains("Output Window Size required", display.Text);
        }

        [Fact]
        public void MatchingFileReadsPairs()
        {
            string f = TestData.NewFolder() + "match.txt";
            // A count line, then tab-separated triples; below, the first field is kept as it is,
            // and the third gets ".jpg" appended.
            File.WriteAllText(f, "2\n1\t2\t3\n4\t5\t6\n");
            MatchingFile m = new MatchingFile(new RichTextBox());
            Assert.True(m.getPairs(f));
            Assert.Equal(2, m.getResults().getN());
            Assert.Equal("4", m.getResults().getElement(1).get(0));
            Assert.Equal("6.jpg", m.getResults().getElement(1).get(2));
        }

        [Fact]
        public void MatchingFileMissingOrBadFileGivesMessage()
        {
            RichTextBox display = new RichTextBox();
            MatchingFile m = new MatchingFile(display);
            Assert.False(m.getPairs(TestData.NewFolder() + "none.txt"));
            Assert.Contains("Cannot open file", display.Text);
            string f = TestData.NewFolder() + "bad.txt";
            // A count line that is not a number gives a read error and false.
            File.WriteAllText(f, "x\n");
            Assert.False(m.getPairs(f));
            Assert.Contains("Error during read from file", display.Text);
        }

        [Fact]
        public void ScaleTranslationWindowsScaleAGrid()
        {
            // getList(1) starts with the full 100 × 100 window, and every window stays inside the
            // 100 × 100 grid.
            List<Rectangle> windows = new ScaleTranslationLoop().getList(1);
            Assert.Equal(new Rectangle(0, 0, 100, 100), windows[0]);
            Assert.Contains(new Rectangle(4, 4, 96, 96), windows);
            Assert.Contains(new Rectangle(16, 16, 84, 84), windows);
            Assert.DoesNotContain(windows, r => r.Right > 100 || r.Bottom > 100);

            int[] grid = new int[100 * 100];
            for (int y = 50; y < 100; y++)
                for (int x = 50; x < 100; x++) grid[y * 100 + x] = 8;
            // Only the bottom-right quarter holds 8, so scaling that quarter up to 100 × 100 gives
            // 8 in every cell.
            int[] scaled = new ScaleTranslationArray().getArray(grid, new Rectangle(50, 50, 50, 50), 100, 100, 100, 100);
            Assert.Equal(10000, scaled.Length);
            Assert.All(scaled, v => Assert.Equal(8, v));
        }

        [Fact]
        public void ScaleTranslationArrayScalesEachSideAndAveragesEveryOldCell()
        {
            int[] rows = new int[100 * 100], stripes = new int[100 * 100];
            // rows holds each cell's row number; stripes is 10 on even columns and 0 on odd ones,
            // since the width 100 is even.
            for (int i = 0; i < rows.Length; i++) { rows[i] = i / 100; stripes[i] = i % 2 == 0 ? 10 : 0; }
            ScaleTranslationArray s = new ScaleTranslationArray();
            // a cell holds its row: halving a 100 x 50 or 50 x 100 window gives the mean of two rows, 2j + 0.5 rounded
            int[] wide = s.getArray(rows, new Rectangle(0, 0, 100, 50), 100, 100, 50, 25);
            for (int j = 0; j < 25; j++) Assert.Equal(2 * j + 1, wide[j * 50 + 7]);
            int[] tall = s.getArray(rows, new Rectangle(0, 0, 50, 100), 100, 100, 25, 50);
            for (int j = 0; j < 50; j++) Assert.Equal(2 * j + 1, tall[j * 25 + 7]);
            // columns 10, 0, 10, ...: five to a new cell give 10 + 0 + 10 + 0 + 10 or 0 + 10 + 0 + 10 + 0 over 5
            int[] shrunk = s.getArray(stripes, new Rectangle(0, 0, 100, 100), 100, 100, 20, 20);
            // shrunk[0] averages columns 0 to 4: (10 + 0 + 10 + 0 + 10) / 5 = 6. shrunk[1] takes
            // columns 5 to 9, which start odd: 20 / 5 = 4. shrunk[398] is row 19, column 18,
            // taking columns 90 to 94, which start even: 6.
            Assert.Equal(new[] { 6, 4, 6 }, new[] { shrunk[0], shrunk[1], shrunk[398] });
        }

        [Fact]
        public void KMeansInputReadsARepresentationFile()
        {
            string f = TestData.NewFolder() + "rep.txt";
            // Three header lines come before four lines of three values; each record takes two
            // lines, six values.
            File.WriteAllText(f, "2\n3\n2\n1\t2\t3\n4\t5\t6\n7\t8\t9\n0\t1\t0\n");
            int[][] data = new Peldador.TransApplet.KMeans.KMeansInput().getIntFile(f);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, data[0]);
            Assert.Equal(new[] { 7, 8, 9, 0, 1, 0 }, data[1]);
            // A missing file gives null.
            Assert.Null(new Peldador.TransApplet.KMeans.KMeansInput().getIntFile(f + ".none"));
        }

        [Fact]
        public void KMeansOutputWritesOneFeatureFileAMean()
        {
            // Two means of 100 × 100 values; index 150 is row 1, column 50.
            int[][] means = { new int[10000], new int[10000] };
            means[1][150] = 7;
            KMeansOutput o = new KMeansOutput();
            o.setMeans(means);
            string folder = TestData.NewFolder();
            o.saveFilesToFolder(folder);
            string[] lines = File.ReadAllLines(folder + "f1.txt");
            Assert.Equal(new[] { "1", "100", "100" }, new[] { lines[0], lines[1], lines[2] });
            Assert.Equal(103, lines.Length);
            Assert.Equal("7", lines[4].Split('\t')[50]);
            // Each mean gets its own file, named f followed by its index.
            Assert.True(File.Exists(folder + "f0.txt"));
        }

        [Fact]
        public void ColorGridCountsRedGreenCells()
        {
            // Four pixels, with blue all 0; each lands in a different cell, counted once, and
            // index 64 lies past the last cell, 63, so it gives -1.
            int[] r = { 0, 255, 100, 63 };
            int[] g = { 0, 255, 0, 64 };
            ColorGrid8by8 grid = new ColorGrid8by8(r, g, new int[4]);
            Assert.Equal(1, grid.getColorGrid8by8(0));
            Assert.Equal(1, grid.getColorGrid8by8(63));
            Assert.Equal(1, grid.getColorGrid8by8(2));
            Assert.Equal(1, grid.getColorGrid8by8(8));
            Assert.Equal(-1, grid.getColorGrid8by8(64));
        }
    }
}
