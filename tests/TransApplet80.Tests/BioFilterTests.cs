/*
 * Tests BioFilter training and matching on hand-made signatures. Files writes a library of k, p
 * and u, with a match file pairing k and p. Training learns bounds from that pair, after which
 * findMatch11, findMatch1N and findMatchNN score signatures against it. The tests also cover mode,
 * sensitivity, fault scale, relative scoring, reverse training, saving and loading the training,
 * and the messages for an untrained filter or a failed training.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.Results_1N80;
using Xunit;
using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

using static TransApplet80.Tests.TestData;

namespace TransApplet80.Tests
{
    public class BioFilterTests
    {
        /// <summary>
        /// p is within 2, 1 and 3 of k on the three attributes; u is far from k on all of them.
        /// </summary>
        static readonly ImageSignature80 K = Sig("k", 10, 20, 30), P = Sig("p", 12, 21, 33), U = Sig("u", 60, 80, 5);

        // a1.txt of k, p, u and match.txt pairing k with p, in a new folder
        static string Files()
        {
            string d = TestData.NewFolder();
            Library(d + "a1.txt", K, P, U);
            File.WriteAllText(d + "match.txt", "1\n1\tk\tp\n");
            return d;
        }

        static string[] Rows(Results_1N r)
        {
            // One "name score" string per result row, in result order.
            return Enumerable.Range(0, r.getNumberOfMatches()).Select(i => r.getImageName(i) + " " + r.getScore(i)).ToArray();
        }

        [Fact]
        public void TrainingRanksThePartnerAboveAnUnrelatedImage()
        {
            string d = Files();
            BioFilter bf = new BioFilter(new RichTextBox());
            Assert.True(bf.training(d + "a1.txt", d + "match.txt"));
            // learned radii 2, 1, 3; FaultScale 20 and Blurring 2 allow 4, 3, 5: p scores 60 + 75 + 50
            Assert.Equal(new[] { "k.jpg 300", "p.jpg 185" }, Rows(bf.findMatch1N(K, d + "a1.txt", d + "b1.txt")));
            // findMatchNN writes one block per library key to b1.txt: a Key line, a header, the
            // rows, then a blank line. k matches itself with 300, and u, the last key, matches
            // only itself.
            Assert.True(bf.findMatchNN(d + "a1.txt", d + "b1.txt"));
            string[] b1 = File.ReadAllLines(d + "b1.txt");
            Assert.Equal(new[] { "Key\tk\tk.jpg", "ID\tName\tPath\tScore\tX\tY\tW\tH", "k\tk.jpg\t/images/\t300\t1\t2\t30\t40",
                "p\tp.jpg\t/images/\t185\t1\t2\t30\t40", "", "Key\tp\tp.jpg" }, b1.Take(6));
            Assert.Equal(new[] { "Key\tu\tu.jpg", "ID\tName\tPath\tScore\tX\tY\tW\tH", "u\tu.jpg\t/images/\t300\t1\t2\t30\t40", "" }, b1.Skip(b1.Length - 4));
        }

        [Fact]
        public void ImagesTrainAndMatchThroughTheSignatureFilter()
        {
            string d = TestData.NewFolder();
            ImageSignatureFilter sf = new ImageSignatureFilter(null, new ImagePreProcessing80(null), new ImageProcessing80(),
                new ReductionFilter80(null), new Peldador.TransApplet80.ImagePacket80.ImagePacket80());
            TestData.Shapes(200, 200, new Rectangle(50, 50, 100, 100)).Save(d + "key.jpg");
            // The partner is the key square moved 4 pixels right; the bar shares no shape with
            // them.
            TestData.Shapes(200, 200, new Rectangle(54, 50, 100, 100)).Save(d + "partner.jpg");
            TestData.Shapes(200, 200, new Rectangle(0, 0, 200, 60)).Save(d + "bar.jpg");
            var sigs = new[] { "key", "partner", "bar" }.Select(n => sf.getSignature(d + n + ".jpg").toString());
            File.WriteAllText(d + "a1.txt", "3\n" + (sf.getSignature(d + "bar.jpg").getNumberOfAttributes() + 7) + "\n" + string.Join("\n", sigs) + "\n");
            File.WriteAllText(d + "match.txt", "1\n1\tkey\tpartner\n");
            BioFilter bf = new BioFilter(sf, new RichTextBox());
            Assert.True(bf.training(d + "a1.txt", d + "match.txt"));
            // Given an image path, findMatch1N signs the key through the signature filter the
            // BioFilter was built with; the bar is left out and only key and partner pass.
            Assert.Equal(new[] { "key.jpg", "partner.jpg" }, bf.findMatch1N(d + "key.jpg", d + "a1.txt", d + "b1.txt").getImageName());
        }

        [Fact]
        public void ModeSensitivityFaultScaleAndReverseTrainingSetTheBounds()
        {
            string d = Files();
            BioFilter bf = new BioFilter(new RichTextBox());
            Assert.True(bf.training(d + "a1.txt", d + "match.txt"));
            // b equals p on the first two attributes, but its third is 40, which is 10 away from
            // k's 30.
            ImageSignature80 b = Sig("b", 12, 21, 40);
            Assert.Equal("0", bf.findMatch11(K, b).getScore(0));      // attribute 3 differs by 10, allowed 5
            bf.setBioFilterMode(1);
            Assert.Equal("135", bf.findMatch11(K, b).getScore(0));    // up to Sensitivity 4 attributes outside
            bf.setSensitivity(0);
            Assert.Equal("0", bf.findMatch11(K, b).getScore(0));
            bf.setBioFilterFaultScale(300);                            // allowed 10, 6, 14
            bf.setUseRelativeScore(1);
            Assert.Equal("67", bf.findMatch11(K, b).getScore(0));     // (82 + 86 + 34) / 3
            bf.setBioFilterMode(0); bf.setBioFilterFaultScale(0); bf.setBlurring(0); bf.setUseRelativeScore(0);
            // With mode, fault scale, blurring and relative score back at 0, reverse training on
            // the same pair leaves only k itself in the 1:N result.
            Assert.True(bf.getBT().reverseTrain(d + "a1.txt", d + "match.txt"));
            Assert.Equal(new[] { "k.jpg 300" }, Rows(bf.findMatch1N(K, d + "a1.txt", d + "b1.txt")));
        }

        [Fact]
        public void SavedTrainingLoadsIntoANewBioFilter()
        {
            string d = Files();
            BioFilter bf = new BioFilter(new RichTextBox());
            Assert.True(bf.training(d + "a1.txt", d + "match.txt"));
            // The second argument is a training number stored with the file. Loading under a
            // different number fails with a message and leaves the filter untrained.
            Assert.True(bf.saveNFTraining(d + "bf.txt", 3));
            RichTextBox box = new RichTextBox();
            BioFilter other = new BioFilter(box);
            Assert.False(other.loadNFTraining(d + "bf.txt", 4));
            Assert.Contains("holds training 3, not 4", box.Text);
            Assert.False(other.isTrained());
            Assert.True(other.loadNFTraining(d + "bf.txt", 3));
            Assert.Equal(new[] { "k.jpg 300", "p.jpg 185" }, Rows(other.findMatch1N(K, d + "a1.txt", d + "b1.txt")));
        }

        [Fact]
        public void UntrainedOrBadlyTrainedFilterSaysSoAndMatchesNothing()
        {
            string d = Files();
            RichTextBox box = new RichTextBox();
            BioFilter bf = new BioFilter(box);
            // Untrained, both 1:1 and 1:N give no rows, and the box says no match.
            Assert.Equal(0, bf.findMatch11(K, P).getNumberOfMatches());
            Assert.Equal(0, bf.findMatch1N(K, d + "a1.txt", d + "b1.txt").getNumberOfMatches());
            Assert.Contains("BioFilter: not trained, no match!", box.Text);
            // A match file whose IDs x and y are not in the library makes training fail.
            File.WriteAllText(d + "none.txt", "1\n1\tx\ty\n");
            Assert.False(bf.training(d + "a1.txt", d + "none.txt"));
            Assert.Contains("BioFilter: training fails!", box.Text);
            Directory.CreateDirectory(d + "set1");
            // MultipleTrain needs match.txt inside the folder; once a1.txt and match.txt are
            // copied in, it trains the filter.
            Assert.False(bf.getBT().MultipleTrain(d + "set1"));
            Assert.Contains("BioFilter: no match.txt in", box.Text);
            File.Copy(d + "a1.txt", Path.Combine(d + "set1", "a1.txt"));
            File.Copy(d + "match.txt", Path.Combine(d + "set1", "match.txt"));
            Assert.True(bf.getBT().MultipleTrain(d + "set1"));
            Assert.True(bf.isTrained());
        }
    }
}
