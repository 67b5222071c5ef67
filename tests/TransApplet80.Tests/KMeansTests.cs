/*
 * Tests the k-means path: images become 100 x 100 integer grids stored as rows of a representation
 * file, KMeansOutput writes mean grids as feature files, and KAttributor and
 * KMeansScaleTranslationEntryPoint load those files and score grids or image windows against each
 * mean. The helpers build grids and feature folders in new folders, so each test works on its own
 * files. A grid scored against its own mean gives 100, and an unrelated but overlapping one gives
 * 35 in binary mode. Failures are checked through false returns, nulls and the text of getMessage.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageSegmentSignatureFilterDL;
using Peldador.TransApplet80.KMeans;
using Peldador.TransApplet80.ReductionFilter80;
using Xunit;
using EntryPoint80 = Peldador.TransApplet80.EntryPoint80.EntryPoint80;
using ImageToNormalRepresentation = Peldador.TransApplet80.ImageToNormalRepresentation.ImageToNormalRepresentation;

namespace TransApplet80.Tests
{
    public class KMeansTests
    {
        /// <summary>
        /// Builds an EntryPoint80 on new preprocessing, processing and reduction engines, passing
        /// null where those constructors accept it; the signature and scan classes below take it.
        /// </summary>
        static EntryPoint80 Script() { return new EntryPoint80(new ImagePreProcessing80(null), new ImageProcessing80(), new ReductionFilter80(null)); }

        // a 100 x 100 grid with value v in the rectangle
        static int[] Grid(Rectangle r, int v)
        {
            // Index i is column i % 100 and row i / 100, so the grid is row-major: index 250 is
            // (50, 2), which lies outside left but inside top; Rectangle.Contains leaves out the
            // right and bottom edges.
            int[] g = new int[10000];
            for (int i = 0; i < g.Length; i++) if (r.Contains(i % 100, i / 100)) g[i] = v;
            return g;
        }

        /// <summary>
        /// left holds columns 0..49 of every row (5000 cells) and top holds rows 0..24 (2500
        /// cells); they share a 50 x 25 corner of 1250 cells.
        /// </summary>
        static readonly Rectangle left = new Rectangle(0, 0, 50, 100), top = new Rectangle(0, 0, 100, 25);

        // feature files written by KMeansOutput from the means
        static string Features(params int[][] means)
        {
            // The means are saved in order as f0.txt, f1.txt and so on, which the
            // scale-translation test copies by name.
            string folder = TestData.NewFolder();
            KMeansOutput o = new KMeansOutput();
            o.setMeans(means);
            o.saveFilesToFolder(folder);
            return folder;
        }

        [Fact]
        public void ImageFolderToRepresentationFileAndBack()
        {
            string images = TestData.NewFolder(), rep = TestData.NewFolder() + "rep.txt";
            TestData.Shapes(80, 60, new Rectangle(0, 0, 40, 60)).Save(images + "a.png");
            TestData.Shapes(30, 40, new Rectangle(0, 0, 30, 10)).Save(images + "b.png");
            // folderToFile writes one row per image file into rep, and KMeansInput from the
            // Peldador.TransApplet.KMeans namespace reads the rows back as int arrays.
            Assert.True(new ImageToRepresentationFile().folderToFile(images, rep));
            int[][] rows = new Peldador.TransApplet.KMeans.KMeansInput().getIntFile(rep);
            string[] files = Directory.GetFiles(images);
            Assert.Equal(2, rows.Length);
            for (int k = 0; k < 2; k++)
                Assert.Equal(new ImageToNormalRepresentation(Script()).getSignature(new Bitmap(files[k])).Select(v => v - 48), rows[k]);
            // a.png has ink in its left half, which maps to the 5000 left cells at level 9, giving
            // 45000; b.png has ink in its top quarter, which maps to the 2500 top cells, giving
            // 22500.
            Assert.Equal(new[] { 22500, 45000 }, rows.Select(r => r.Sum()).OrderBy(s => s)); // full cells: level 9
            Assert.Equal(Grid(left, 9), rows.First(r => r.Sum() == 45000));
        }

        [Fact]
        public void AFileThatIsNoImageAddsNoRecord()
        {
            string images = TestData.NewFolder(), d = TestData.NewFolder();
            TestData.Shapes(80, 60, new Rectangle(0, 0, 40, 60)).Save(images + "a.png");
            // The text file is read as no image, but both writers still return true and write only
            // the row for a.png.
            File.WriteAllText(images + "notes.txt", "x");
            ImageToRepresentationFile f = new ImageToRepresentationFile();
            Assert.True(f.folderToFile(images, d + "rep.txt") && f.folderToFileBinary(images, d + "bin.txt"));
            Assert.Single(new Peldador.TransApplet.KMeans.KMeansInput().getIntFile(d + "rep.txt"));
            Assert.Single(new Peldador.TransApplet.KMeans.KMeansInput().getIntFile(d + "bin.txt"));
        }

        [Fact]
        public void FeatureFilesLoadedAndAGridScoredHighestOnItsMean()
        {
            KAttributor k = new KAttributor();
            Assert.True(k.setN(2));
            Assert.True(k.setInputFolder(Features(Grid(left, 3), Grid(top, 3))));
            Assert.Equal(100, k.getFeatureW());
            // In binary mode only where ink lies counts: level 7 against a mean of level 3 still
            // scores 100 on the top mean and 35 on the left one.
            Assert.Equal(new[] { 35, 100 }, k.getKAttributesBinary(Grid(top, 7)));
            // ink 1 in the left half, 9 in its top band: binary it is the left mean, as it is not
            int[] mixed = Grid(left, 1).Zip(Grid(new Rectangle(0, 0, 50, 10), 8), (a, b) => a + b).ToArray();
            Assert.Equal(new[] { 100, 35 }, k.getKAttributesBinary(mixed));
            // Without binary the levels count, so the mixed grid scores 60 and 49 instead of the
            // 100 and 35 that binary mode gives it.
            Assert.Equal(new[] { 60, 49 }, k.getKAttributes(mixed));
            // Columns 60..99 and rows 30..99 overlap neither the left mean nor the top mean, so
            // both scores are 0.
            Assert.Equal(new[] { 0, 0 }, k.getKAttributes(Grid(new Rectangle(60, 30, 40, 70), 1)));
        }

        [Fact]
        public void ScaleTranslationGivesATypeAndAWindow()
        {
            // features 73..135 (cargo containers) are the image's ink (KMeansOutput's f0), the others lie where it has none (f1)
            string folder = Features(Grid(left, 1), Grid(new Rectangle(90, 0, 10, 100), 1));
            // The loop runs down from 454 so that features 73..135 copy f0 before i = 0 overwrites
            // f0 with f1. It skips i = 1 because File.Copy throws when a file is copied onto
            // itself. In the end only 73..135 hold the left-half mean, and every other feature
            // holds the strip in columns 90..99.
            for (int i = 454; i >= 0; i--) if (i != 1) File.Copy(folder + (i >= 73 && i <= 135 ? "f0" : "f1") + ".txt", folder + "f" + i + ".txt", true);
            KMeansScaleTranslationEntryPoint e = new KMeansScaleTranslationEntryPoint(Script());
            Assert.True(e.setFeatureEngineeringFolder(folder));
            Assert.Equal(455, e.getNumberOfFeatures());
            Assert.True(e.setImage(TestData.Shapes(40, 40, new Rectangle(0, 0, 20, 40))));
            // the top-left window is all ink and touches every feature: the whole image scores higher
            Rectangle whole = new Rectangle(0, 0, 100, 100);
            // whole spans 100 x 100 over a 40 x 40 image, so windows are given on the same
            // 100-unit scale as the grids.
            Assert.True(e.setRectangleList(new List<Rectangle> { new Rectangle(0, 0, 50, 50), whole }));
            int[] max = e.getMaxAttributes();
            Assert.Equal(455, max.Length);
            Assert.Equal(2, e.getType());
            Assert.Equal(whole, e.getRectangle());
            // Feature 100 lies in 73..135 and scores on the ink; features 0 and 400 hold the right
            // strip, where the image has no ink.
            Assert.True(max[100] > 0 && max[0] == 0 && max[400] == 0);
        }

        [Fact]
        public void FeatureFolderThatFailsToLoadGivesFalse()
        {
            KMeansScaleTranslationEntryPoint e = new KMeansScaleTranslationEntryPoint(Script());
            Assert.False(e.setFeatureEngineeringFolder(TestData.NewFolder())); // no f0.txt: N = 0 is rejected
            Assert.False(e.isFeatureLoaded());
        }

        [Fact]
        public void SegmentFilterGivesOneSignatureAWindow()
        {
            string path = TestData.NewFolder() + "ship.png";
            TestData.Shapes(100, 100, left).Save(path);
            ImageSegmentSignatureFilterDL f = new ImageSegmentSignatureFilterDL(Script());
            Assert.True(f.setFeatureEngineeringFolder(Features(Grid(left, 1), Grid(top, 1))));
            Assert.True(f.setImage(path));
            f.setImageSignatureType(2);
            var list = f.getImageSignatureList();
            // getList(0) gives the windows in the order the filter builds its signatures, so
            // list[i] can be matched to windows[i].
            var windows = new ScaleTranslationLoop().getList(0);
            Assert.Equal(windows.Count, list.Count);
            for (int i = 0; i < list.Count; i++)
                Assert.Equal("ship_" + windows[i].X + "_" + windows[i].Y + "_" + windows[i].Width + "_" + windows[i].Height, list[i].getID());
            // the whole image: its ink count, then feature 0 at 100 and feature 1 (35) under the threshold 40
            Assert.Equal(new[] { 5000, 100, 0 }, Enumerable.Range(0, 3).Select(list[0].getSignatureAttributes));
        }

        [Fact]
        public void MissingOrWrongFeaturesGiveTheMessage()
        {
            string empty = TestData.NewFolder();
            KMeansScaleTranslationEntryPoint e = new KMeansScaleTranslationEntryPoint(Script());
            e.setFeatureEngineeringFolder(empty);
            Assert.False(e.isFeatureLoaded());
            Assert.Contains("N = 0", e.getMessage());
            e.setImage(TestData.Shapes(20, 20, new Rectangle(0, 0, 10, 10)));
            // The image and window calls still run, but getMaxAttributes returns null and replaces
            // the message.
            e.setRectangleList(0);
            Assert.Null(e.getMaxAttributes());
            Assert.Contains("no features loaded", e.getMessage());

            KAttributor k = new KAttributor();
            k.setN(1);
            Assert.False(k.setInputFolder(empty));
            // The path in the message is the folder string plus f0.txt, so folders from NewFolder
            // end in a separator.
            Assert.Contains("File Not Exist: " + empty + "f0.txt", k.getMessage());
            // The header asks for 100 x 100 values but the row holds only three, so loading fails.
            File.WriteAllText(empty + "f0.txt", "1\n100\n100\n1\t2\t3\n");
            Assert.False(k.setInputFolder(empty));
            Assert.True(k.setInputFolder(Features(Grid(left, 1))));
            // A 50-value grid is refused with null, not scored.
            Assert.Null(k.getKAttributesBinary(new int[50]));
            Assert.Contains("not 100 x 100", k.getMessage());
        }
    }
}
