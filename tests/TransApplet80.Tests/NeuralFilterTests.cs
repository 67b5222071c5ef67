/*
 * Tests NeuralFilter, NeuralFilterSorted and BioFilter on small libraries of three-attribute
 * signatures, with match.txt naming k and p as the trained pair. Training learns a band for each
 * attribute from the pair; a library entry inside all three bands scores 300, and the totals fit
 * 100 for each attribute in its band and 67 for each attribute 1 into its margin (201 for v).
 * Results are flattened by Rows so that a whole ranking is checked in one assertion. Messages go
 * to the RichTextBox passed in, and tests check its text.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.NeuralFilterSorted80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.Results_1N80;
using Xunit;
using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

using static TransApplet80.Tests.TestData;

namespace TransApplet80.Tests
{
    public class NeuralFilterTests
    {
        // k and p are the trained pair, u is far off, v near k, w near p but for its third attribute
        static readonly ImageSignature80 K = Sig("k", 10, 20, 30), P = Sig("p", 12, 21, 33), U = Sig("u", 60, 80, 5),
            V = Sig("v", 9, 19, 29), W = Sig("w", 12, 21, 38);

        // a1.txt of k, p, u, match.txt pairing k with p, and a2.txt of p, u, v, w, in a new folder
        internal static string Files()
        {
            string d = TestData.NewFolder();
            Library(d + "a1.txt", K, P, U);
            Library(d + "a2.txt", P, U, V, W);
            // match.txt holds a single pair, k with p; the loader looks up both names in a1.txt.
            File.WriteAllText(d + "match.txt", "1\n1\tk\tp\n");
            return d;
        }

        internal static NeuralFilter Trained(string d, RichTextBox box)
        {
            NeuralFilter nf = new NeuralFilter(new BioFilter(box), box);
            // Asserting here means every test that uses Trained starts from a filter that trained
            // successfully.
            Assert.True(nf.training(d + "a1.txt", d + "match.txt"));
            return nf;
        }

        static string[] Rows(Results_1N r)
        {
            // Each match becomes "ID name score", so the order and the scores are compared
            // together.
            return Enumerable.Range(0, r.getNumberOfMatches()).Select(i => r.getImageID(i) + " " + r.getImageName(i) + " " + r.getScore(i)).ToArray();
        }

        [Fact]
        public void TrainingRanksThePartnerFirst()
        {
            string d = Files();
            RichTextBox box = new RichTextBox();
            NeuralFilter nf = Trained(d, box);
            // p lies in the learned bands 10..12, 20..21, 30..33; v 1 into each margin of 2; w fails the BioFilter, u all bands
            Assert.Equal(new[] { "p p.jpg 300", "v v.jpg 201" }, Rows(nf.findMatch1N(K, d + "a2.txt", d + "b1.txt")));
            // 1:1 gives the same 300 as 1:N; u lies outside all bands and gives no match.
            Assert.Equal(new[] { "p p.jpg 300" }, Rows(nf.findMatch11(K, P)));
            Assert.Equal(0, nf.findMatch11(K, U).getNumberOfMatches());
            Assert.Equal(new[] { "p p.jpg 300" }, Rows(nf.debug11(K, P)));
            // debug11 also writes the band table to the box, and the row for attribute 0 carries
            // k's 10 and p's 12 as band ends.
            Assert.Contains("0\t10\t12\t10\t12\t100\n", box.Text);
        }

        [Fact]
        public void ImagesTrainAndMatchThroughTheSignatureFilter()
        {
            string d = TestData.NewFolder();
            ImageSignatureFilter sf = new ImageSignatureFilter(null, new ImagePreProcessing80(null), new ImageProcessing80(),
                new ReductionFilter80(null), new Peldador.TransApplet80.ImagePacket80.ImagePacket80());
            TestData.Shapes(200, 200, new Rectangle(50, 50, 100, 100)).Save(d + "key.jpg");
            TestData.Shapes(200, 200, new Rectangle(54, 50, 100, 100)).Save(d + "partner.jpg");
            TestData.Shapes(200, 200, new Rectangle(0, 0, 200, 60)).Save(d + "bar.jpg");
            ImageSignature80[] sigs = new[] { "key", "partner", "bar" }.Select(n => sf.getSignature(d + n + ".jpg")).ToArray();
            // The library header is the signature count and then the attribute count plus 7,
            // followed by one signature per line.
            File.WriteAllText(d + "a1.txt", "3\n" + (sigs[0].getNumberOfAttributes() + 7) + "\n" + string.Join("\n", sigs.Select(s => s.toString())) + "\n");
            File.WriteAllText(d + "match.txt", "1\n1\tkey\tpartner\n");
            RichTextBox box = new RichTextBox();
            // With sf passed in, findMatch1N can take an image path; partner.jpg is key.jpg
            // shifted 4 pixels and matches, while bar.jpg does not.
            NeuralFilter nf = new NeuralFilter(sf, new BioFilter(sf, box), box);
            Assert.True(nf.training(d + "a1.txt", d + "match.txt"));
            Assert.Equal(new[] { "key.jpg", "partner.jpg" }, nf.findMatch1N(d + "key.jpg", d + "a1.txt", d + "b1.txt").getImageName());
        }

        [Fact]
        public void NNAndNMWriteB1()
        {
            string d = Files();
            NeuralFilter nf = Trained(d, new RichTextBox());
            Assert.True(nf.findMatchNM(d + "a1.txt", d + "a2.txt", d + "b1.txt"));
            // findMatchNM writes a block for each key of a1.txt against a2.txt: a Key line, a
            // header, one row per match and an empty line; every row carries the same /images/
            // path and box 1 2 30 40.
            Assert.Equal(new[] { "Key\tk\tk.jpg", "ID\tName\tPath\tScore\tX\tY\tW\tH", "p\tp.jpg\t/images/\t300\t1\t2\t30\t40",
                "v\tv.jpg\t/images/\t201\t1\t2\t30\t40", "", "Key\tp\tp.jpg" }, File.ReadAllLines(d + "b1.txt").Take(6));
            Assert.True(nf.findMatchNN(d + "a1.txt", d + "b2.txt"));
            // In findMatchNN, a1.txt is searched against itself, so k's block lists k and p at
            // 300.
            Assert.Equal(new[] { "Key\tk\tk.jpg", "ID\tName\tPath\tScore\tX\tY\tW\tH", "k\tk.jpg\t/images/\t300\t1\t2\t30\t40",
                "p\tp.jpg\t/images/\t300\t1\t2\t30\t40", "" }, File.ReadAllLines(d + "b2.txt").Take(5));
            Assert.Equal(new[] { "Key\tu\tu.jpg", "" }, File.ReadAllLines(d + "b2.txt").Skip(10));
        }

        [Fact]
        public void SortedFilterSearchesThePercentNearestInTheFirstAttribute()
        {
            string d = Files();
            RichTextBox box = new RichTextBox();
            NeuralFilterSorted nfs = new NeuralFilterSorted(null, new BioFilter(box), box);
            Assert.True(nfs.training(d + "a1.txt", d + "match.txt"));
            // At 100 percent the whole library is searched, so the ranking equals that of the
            // unsorted NeuralFilter.
            Assert.Equal(Rows(Trained(d, box).findMatch1N(K, d + "a2.txt", d + "b1.txt")), Rows(nfs.findMatch1N(K, d + "a2.txt", d + "b1.txt", 100)));
            // the first attributes of p, u, v, w lie 2, 50, 1, 2 from k's: a quarter of them is v
            Assert.Equal(new[] { "v v.jpg 201" }, Rows(nfs.findMatch1N(K, d + "a2.txt", d + "b1.txt", 25)));
        }

        [Fact]
        public void FiltersWithAMissingLibraryMatchNothing()
        {
            string d = Files();
            RichTextBox box = new RichTextBox();
            NeuralFilterSorted nfs = new NeuralFilterSorted(null, new BioFilter(box), box);
            Assert.True(nfs.training(d + "a1.txt", d + "match.txt"));
            // With a2.txt both filters find p and v; a library path that does not exist gives an
            // empty result instead of an error.
            Assert.Equal(2, nfs.findMatch1N(K, d + "a2.txt", d + "b1.txt", 100).getNumberOfMatches());
            Assert.Equal(0, nfs.findMatch1N(K, d + "none.txt", d + "b1.txt", 100).getNumberOfMatches());
            NeuralFilter nf = Trained(d, box);
            BioFilter bf = new BioFilter(box);
            Assert.True(bf.training(d + "a1.txt", d + "match.txt"));
            Assert.Equal(2, nf.findMatch1N(K, d + "a2.txt", d + "b1.txt").getNumberOfMatches());
            Assert.Equal(2, bf.findMatch1N(K, d + "a2.txt", d + "b1.txt").getNumberOfMatches());
            Assert.Equal(0, nf.findMatch1N(K, d + "none.txt", d + "b1.txt").getNumberOfMatches());
            Assert.Equal(0, bf.findMatch1N(K, d + "none.txt", d + "b1.txt").getNumberOfMatches());
        }

        [Fact]
        public void SavedTrainingLoadsIntoANewFilter()
        {
            string d = Files();
            NeuralFilter nf = Trained(d, new RichTextBox());
            // The 3 is written into the file, and a load must ask for the same number.
            Assert.True(nf.saveNFTraining(d + "nf.txt", 3));
            RichTextBox box = new RichTextBox();
            NeuralFilter other = new NeuralFilter(new BioFilter(box), box);
            // A number mismatch refuses the load, logs both numbers and leaves the filter
            // untrained.
            Assert.False(other.loadNFTraining(d + "nf.txt", 4));
            Assert.Contains("NeuralFilter: " + d + "nf.txt holds training 3, not 4!", box.Text);
            Assert.False(other.isTrained());
            Assert.True(other.loadNFTraining(d + "nf.txt", 3));
            // the file brings the BioFilter training too: w fails it
            Assert.Equal(new[] { "p p.jpg 300", "v v.jpg 201" }, Rows(other.findMatch1N(K, d + "a2.txt", d + "b1.txt")));
        }

        [Fact]
        public void UntrainedOrBadlyTrainedFilterSaysSoAndMatchesNothing()
        {
            string d = Files();
            RichTextBox box = new RichTextBox();
            NeuralFilter nf = new NeuralFilter(new BioFilter(box), box);
            // An untrained filter returns empty results for 1:N and 1:1 and logs that it is not
            // trained.
            Assert.Equal(0, nf.findMatch1N(K, d + "a1.txt", d + "b1.txt").getNumberOfMatches());
            Assert.Equal(0, nf.findMatch11(K, P).getNumberOfMatches());
            Assert.Contains("NeuralFilter: not trained, no match!", box.Text);
            Assert.False(nf.reverseTraining(d + "a1.txt", d + "match.txt"));
            Assert.Contains("NeuralFilter: reverse training needs a trained filter!", box.Text);
            File.WriteAllText(d + "none.txt", "1\n1\tx\ty\n");
            // A match file whose pair x, y is not in the library makes training fail with two
            // messages, and the filter stays untrained.
            Assert.False(nf.training(d + "a1.txt", d + "none.txt"));
            Assert.Contains("NeuralFilter: no pair of " + d + "none.txt is in", box.Text);
            Assert.Contains("NeuralFilter: neuraltraining fails!", box.Text);
            Assert.False(nf.isTrained());
        }

        [Fact]
        public void CodeSettingsAndScoreEngineShapeTheScores()
        {
            string d = Files();
            NeuralFilter nf = Trained(d, new RichTextBox());
            Assert.Equal(2, nf.findMatch1N(K, d + "a2.txt", d + "b1.txt").getNumberOfMatches());
            // Code 0 uses the templates alone: w keeps 200 from its first two attributes, since
            // its 38 lies outside the third band.
            Assert.Equal(new[] { "p p.jpg 300", "v v.jpg 201", "w w.jpg 200" }, Rows(nf.findMatch1N(K, 0)));  // templates alone
            // Code 1 uses the BioFilter alone, which ranks v above p and drops w.
            Assert.Equal(new[] { "v v.jpg 239", "p p.jpg 185" }, Rows(nf.findMatch1N(K, 1)));                  // BioFilter alone
            nf.setSensitivity(0);
            // With sensitivity 0, w drops out of the code 0 result.
            Assert.Equal(new[] { "p p.jpg 300", "v v.jpg 201" }, Rows(nf.findMatch1N(K, 0)));
            nf.setLowCut(11);                                                                           // k's first attribute is left out
            // With lowCut 11 only two attributes count, so p goes from 300 to 200 and v from 201
            // to 134.
            Assert.Equal(new[] { "p p.jpg 200", "v v.jpg 134" }, Rows(nf.findMatch1N(K)));
            nf.setLowCut(0);
            nf.setUseRelativeScore(1);
            nf.setThreshold(70);
            // The relative score turns p's 300 into 100 and v's 201 into 67, so a threshold of 70
            // keeps only p.
            Assert.Equal(new[] { "p p.jpg 100" }, Rows(nf.findMatch1N(K)));
            nf.setThreshold(0);
            ImageSignature80 s = Sig("s", 12, 21, 33);
            s.setSignatureType(1);
            for (int i = 0; i < 10; i++) s.setKeyWords(i, "key" + i);
            // The score engine file holds one type-1 signature with ten keywords, and loading it
            // changes the scores to 85 and 50.
            File.WriteAllText(d + "score.txt", "1\n10\n" + s.toString() + "\n");
            Assert.True(nf.setScoreEngine(d + "score.txt"));
            Assert.Equal(new[] { "p p.jpg 85", "v v.jpg 50" }, Rows(nf.findMatch1N(K)));
        }

        [Fact]
        public void TagsNeuronsAndReverseTraining()
        {
            string d = Files();
            NeuralFilter nf = Trained(d, new RichTextBox());
            // This 1:N run loads a2.txt, which the tag calls below search.
            nf.findMatch1N(K, d + "a2.txt", d + "b1.txt");
            // k and p take the ID of their best match in a2; u has none
            Assert.Equal(new[] { "p k.jpg 300", "p p.jpg 300" }, Rows(nf.findTagResultNM(d + "a1.txt", d + "b1.txt")));
            Assert.Equal("p\tk.jpg\t/images/\t300\t1\t2\t30\t40", File.ReadAllLines(d + "b1.txt")[1]);
            Assert.Equal(new[] { "p k.jpg 300", "p p.jpg 300" }, Rows(nf.findMatch_N_To_M(d + "a1.txt", d + "a2.txt", d + "b1.txt")));
            Assert.Equal(100, nf.getNeurons(0));
            // After setNeuralFilter(0) and retraining, getNeurons(2) reads 25.
            nf.setNeuralFilter(0);
            Assert.True(nf.training(d + "a1.txt", d + "match.txt"));
            Assert.Equal(25, nf.getNeurons(2));
            nf.setParameterM(3);
            nf.setParameterN(1);
            // Each data row holds the three attribute values followed by a 99.
            nf.setParameterData1(new[] { new[] { 10, 20, 30, 99 } });
            nf.setParameterData2(new[] { new[] { 12, 21, 33, 99 } });
            Assert.True(nf.parameterTrain(10, 2));
            Assert.Equal(10, nf.getNeurons(1));
            // Before reverse training, p lies inside all three bands and scores 300 against
            // itself.
            Assert.Equal(new[] { "p p.jpg 300" }, Rows(nf.findMatch11(P, P, 0)));
            // the pair pulls the max lines at p's values 12, 21, 33 down towards k's: p is now 1 into each margin
            Assert.True(nf.reverseTraining(d + "a1.txt", d + "match.txt"));
            Assert.Equal(new[] { "p p.jpg 201" }, Rows(nf.findMatch11(P, P, 0)));
        }
    }
}
