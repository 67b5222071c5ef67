/*
 * Tests NeuralNet80 image training and search, the AOI and ROI boxes it returns, and
 * NeuralNetTwo80 as a second layer over it. The constructor builds the engines in dependency order
 * on one ImagePacket80 and one ReductionFilter80. xUnit makes a new instance for each test, so
 * every test gets fresh engines, a fresh message box and a new folder for its images. Only nn
 * receives the box, and tests read the net's messages from it.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Peldador.PolyApplet80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.NeuralNetTwo80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.UnsupervisedFilter80;
using Xunit;
using ImagePacket80 = Peldador.TransApplet80.ImagePacket80.ImagePacket80;
using NeuralNet80 = Peldador.TransApplet80.NeuralNet80.NeuralNet80;
using ReductionFilter80 = Peldador.TransApplet80.ReductionFilter80.ReductionFilter80;

namespace TransApplet80.Tests
{
    public class NeuralNetTests
    {
        /// <summary>
        /// Holds the messages from nn and from NeuralNetTwo80 through it; tests assert on its text.
        /// </summary>
        RichTextBox box = new RichTextBox();
        ImageSignatureFilter sf;
        BioFilter bf;
        NeuralFilter nf;
        NeuralNet80 nn;
        string dir = TestData.NewFolder();

        // the engines on one image packet, as the start makes them
        public NeuralNetTests()
        {
            ImagePacket80 packet = new ImagePacket80();
            ReductionFilter80 rd = new ReductionFilter80(null);
            sf = new ImageSignatureFilter(null, new ImagePreProcessing80(null), new ImageProcessing80(), rd, packet);
            bf = new BioFilter(sf, null);
            nf = new NeuralFilter(bf, null);
            // nn is built last because it takes the packet, the reduction filter and all three
            // filters.
            nn = new NeuralNet80(box, packet, rd, sf, bf, nf);
        }

        /// <summary>
        /// Writes a square image of the given size with the given filled rectangles and returns its
        /// full path.
        /// </summary>
        string Save(string name, int size, params Rectangle[] rects)
        {
            TestData.Shapes(size, size, rects).Save(dir + name);
            return dir + name;
        }

        /// <summary>
        /// Formats the box of match i as "X,Y,W,H" for direct string comparison.
        /// </summary>
        static string Box(Results_1N r, int i) { return r.getX(i) + "," + r.getY(i) + "," + r.getW(i) + "," + r.getH(i); }

        [Fact]
        public void TrainedKeyAndItsShiftedCopyRankAboveAnUnrelatedImage()
        {
            string key = Save("key.png", 100, new Rectangle(20, 30, 10, 10));
            // the copy has a speck more, so it scores a little less
            string[] list = { Save("moved.png", 100, new Rectangle(60, 5, 10, 10), new Rectangle(90, 90, 2, 2)), Save("bar.png", 100, new Rectangle(10, 10, 40, 3)), key };
            Assert.True(nn.train(key));
            Results_1N r = nn.findMatch1N(list);
            Assert.Equal(new[] { "key.png", "moved.png" }, r.getImageName()); // best first; the bar does not match
            // The shifted copy scores below the key because of its extra 2 x 2 speck.
            Assert.True(long.Parse(r.getScore(0)) > long.Parse(r.getScore(1)));
            // The reported box is the square's new place; the speck is not part of it.
            Assert.Equal("60,5,10,10", Box(r, 1));

            nn.setExternalThreshold(int.Parse(r.getScore(0))); // a match must score above the Threshold
            // The key's own score no longer passes the threshold, so nothing matches.
            Assert.Equal(0, nn.findMatch1N(list).getNumberOfMatches());
            nn.setExternalThreshold(0);
            Assert.Equal("60,5,10,10", Box(nn.findMatch11(list[0]), 0)); // 1:1
            nn.setSymmetry(0); // without translation the net knows the square only where it was trained
            Assert.True(nn.train(key));
            // Without translation only the untouched key matches.
            Assert.Equal(new[] { "key.png" }, nn.findMatch1N(list).getImageName());
        }

        [Fact]
        public void NNWritesABlockPerKeyIntoC1()
        {
            string[] list = { Save("a.png", 100, new Rectangle(20, 30, 10, 10)), Save("b.png", 100, new Rectangle(10, 60, 30, 4)) };
            Assert.True(nn.findMatchNN(list, dir + "c1.txt"));
            // Carriage returns are removed and the text is split on empty lines, so each block is
            // one key.
            string[] blocks = File.ReadAllText(dir + "c1.txt").Replace("\r", "").Trim().Split(new[] { "\n\n" }, System.StringSplitOptions.None);
            Assert.Equal(2, blocks.Length);
            for (int k = 0; k < 2; k++)
            {
                string[] lines = blocks[k].Split('\n');
                Assert.Equal(list[k], lines[0]);
                // Each block is the key path, its first match path and that match's score.
                Assert.Equal(list[k], lines[1]); // the key matches itself first
                Assert.True(long.Parse(lines[2]) > 0);
            }
            Assert.Contains("<img", File.ReadAllText(dir + "c1.html"));
            // The run writes HTML pages beside c1.txt as well.
            Assert.True(File.Exists(dir + "c1.htm"));
        }

        [Fact]
        public void AOIOfATrainedSegmentIsTheObjectsBoxInTheSearchImage()
        {
            Rectangle square = new Rectangle(40, 60, 20, 20), bar = new Rectangle(120, 150, 60, 6);
            // trained on the square's segment of a key that also holds the bar
            Assert.True(nn.train(Save("key.png", 200, square, bar), 30, 50, 40, 40));
            Results_1N r = nn.getAOI11(Save("search.png", 200, new Rectangle(120, 40, 20, 20), bar));
            // The box found is the square's new place in the search image, and the bar gives no
            // box.
            Assert.Equal("120,40,20,20", Box(r, 0));
            Assert.Equal("search.png", r.getImageName(0));
        }

        [Fact]
        public void AOIKeepsEachObjectOfAnImageOnce()
        {
            Assert.True(nn.train(Save("key.png", 200, new Rectangle(40, 60, 20, 20), new Rectangle(120, 150, 60, 6)), 30, 50, 40, 40));
            // the second square's grid cells (half its pixels) lie inside the first square's box in pixels
            Results_1N r = nn.getAOI11(Save("ab.png", 200, new Rectangle(60, 20, 20, 20), new Rectangle(120, 40, 20, 20)));
            Assert.Equal(new[] { "60,20,20,20", "120,40,20,20" }, Enumerable.Range(0, r.getNumberOfMatches()).Select(i => Box(r, i)));
            // 1:N: a box of s2 is kept though s1 has one in the same place
            string[] list = { Save("s1.png", 200, new Rectangle(120, 40, 20, 20)), Save("s2.png", 200, new Rectangle(20, 20, 20, 20), new Rectangle(120, 40, 20, 20)) };
            // s1 gives one box and s2 gives two, one for each square.
            Assert.Equal(new[] { "s1.png", "s2.png", "s2.png" }, nn.getROI_1N(list, 0).getImageName());
        }

        [Fact]
        public void NeuralNetTwoWithTheUnsupervisedFilterKeepsTheBestMatch()
        {
            string key = Save("key.png", 100, new Rectangle(20, 30, 10, 10));
            string[] list = { Save("bar.png", 100, new Rectangle(10, 10, 40, 3)), key };
            NeuralNetTwo80 two = new NeuralNetTwo80(new NNSignatureGenerator80(null), new UnsupervisedFilter(sf, null), bf, nf, nn);
            Assert.True(nn.train(key));
            string alone = nn.findMatch1N(list).getScore(0);
            // Code 1 puts the unsupervised filter after the net; the bar is dropped and the key
            // keeps a changed score.
            Results_1N r = two.findMatch1N(list, 1);
            Assert.Equal(new[] { "key.png" }, r.getImageName());
            Assert.NotEqual(alone, r.getScore(0)); // the second layer scored it
            // With code 3 the 1:1 call returns null and logs the message checked below.
            Assert.Null(two.findMatch11(TestData.Shapes(10, 10), 3));
            Assert.Contains("Please train Neural Net Filter!", box.Text);
        }

        [Fact]
        public void NeuralNetTwoWithTheBioFilterDropsADiscThatTheNetFound()
        {
            string[] list = { Save("lkey.jpg", 200, new Rectangle(13, 27, 9, 41), new Rectangle(13, 59, 31, 9)),
                Save("lmoved.jpg", 200, new Rectangle(111, 97, 9, 41), new Rectangle(111, 129, 31, 9)), dir + "blob.jpg" };
            Bitmap disc = TestData.Shapes(200, 200);
            using (Graphics g = Graphics.FromImage(disc)) g.FillEllipse(Brushes.Black, 120, 20, 50, 50);
            disc.Save(list[2]);
            // The library holds the signatures of all three images, and the BioFilter is trained
            // on the lkey, lmoved pair.
            TestData.Library(dir + "a1.txt", list.Select(f => sf.getSignature(f)).ToArray());
            File.WriteAllText(dir + "match.txt", "1\n1\tlkey\tlmoved\n");
            Assert.True(bf.training(dir + "a1.txt", dir + "match.txt"));
            Assert.True(nn.train(list[0]));
            // The net alone ranks the disc third.
            Assert.Equal(new[] { "lkey.jpg", "lmoved.jpg", "blob.jpg" }, nn.findMatch1N(list).getImageName());
            NeuralNetTwo80 two = new NeuralNetTwo80(new NNSignatureGenerator80(null), new UnsupervisedFilter(sf, null), bf, nf, nn);
            // With code 2 the BioFilter drops the disc and keeps the trained pair.
            Assert.Equal(new[] { "lkey.jpg", "lmoved.jpg" }, two.findMatch1N(list, 2).getImageName());
        }

        [Fact]
        public void TrainingOnAMissingFileOrSearchingUntrainedSaysSo()
        {
            // Before any training, 1:1 returns null and logs a request to train first.
            Assert.Null(nn.findMatch11(TestData.Shapes(10, 10)));
            Assert.Contains("Train first!", box.Text);
            Assert.False(nn.train(dir + "missing.png"));
            Assert.Contains("Invalid input image paths!", box.Text);
        }
    }
}
