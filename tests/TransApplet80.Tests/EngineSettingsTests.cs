/*
 * Tests single engine settings end to end on synthetic shape images. They cover a fixed
 * preprocessing size, the threshold and circular clean-up filters, and the target list's setN
 * windows. They also cover saving and loading of neural filter and neural net settings, and the
 * grid of a representation file read back by KMeansInput. Rows flattens a result into name, score,
 * X and Y per row; Ink counts the non-white pixels left after processing.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.ImageTargetList80;
using Peldador.TransApplet80.KMeans;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.TransAppletParameters;
using Xunit;
using EntryPoint80 = Peldador.TransApplet80.EntryPoint80.EntryPoint80;
using ImagePacket80 = Peldador.TransApplet80.ImagePacket80.ImagePacket80;
using NeuralNet80 = Peldador.TransApplet80.NeuralNet80.NeuralNet80;

using static TransApplet80.Tests.TestData;

namespace TransApplet80.Tests
{
    public class EngineSettingsTests
    {
        static string Rows(Results_1N r)
        {
            return string.Join(",", Enumerable.Range(0, r.getNumberOfMatches()).Select(i => r.getImageName(i) + " " + r.getScore(i) + " " + r.getX(i) + " " + r.getY(i)));
        }

        // the non-white pixels of b after ImageProcessing80 with the threshold and clean-up filters
        static int Ink(Bitmap b, int threshold, int cleanUp)
        {
            ImageProcessing80 ip = new ImageProcessing80();
            ip.setThresholdFilter(threshold);
            ip.setCleanUpFilter(cleanUp);
            Assert.True(ip.setImage(b) && ip.imageProcess(), ip.getMessage());
            // The pixels of b are counted after imageProcess, so the processed output is written
            // into the bitmap given to setImage.
            return Enumerable.Range(0, b.Width * b.Height).Count(i => b.GetPixel(i % b.Width, i / b.Width).R < 255);
        }

        [Fact]
        public void FixedSizeLargerThanTheImageAddsNoFrame()
        {
            ImagePreProcessing80 ipp = new ImagePreProcessing80(null);
            ImageProcessing80 ip = new ImageProcessing80();
            ImagePacket80 packet = new ImagePacket80();
            ImageSignatureFilter sf = new ImageSignatureFilter(null, ipp, ip, new ReductionFilter80(null), packet);
            // The fixed 200 × 200 size is larger than the 100 × 100 image it is applied to.
            ipp.setFixedPixelSizeW(200);
            ipp.setFixedPixelSizeH(200);
            ip.setEdgeFilter(2); // as the presets of TranaAppletParameters
            ip.setThresholdFilter(1);
            Assert.Equal(1, sf.getSignature(Shapes(100, 100)).getStatus());
            Assert.Equal(0, packet.normalization.Count(v => v > 48));
        }

        [Fact]
        public void AverageThresholdKeepsTheWhiteAboveTheMeanWhite()
        {
            // A 16 × 16 square on a 64 × 64 image must leave exactly its 256 pixels as ink under
            // threshold filter 30.
            Assert.Equal(16 * 16, Ink(Shapes(64, 64, new Rectangle(24, 24, 16, 16)), 30, 0));
        }

        [Fact]
        public void CircularCleanUpsLeaveASolidBlock()
        {
            // Clean-up filters 25 and 28 must both leave the 30 × 30 square's 900 pixels, with
            // nothing removed or added.
            foreach (int filter in new[] { 25, 28 })
                Assert.Equal(30 * 30, Ink(Shapes(60, 60, new Rectangle(15, 15, 30, 30)), 0, filter));
        }

        [Fact]
        public void EveryWindowOfSetNIsAnElement()
        {
            ImageTargetList80 t = new ImageTargetList80(new RichTextBox());
            // With setN(5), 40 × 40 windows over a 100 × 80 image give nine windows, and
            // getElement(2, 1) returns one of them.
            Assert.True(t.setBitmap(Shapes(100, 80)) && t.setN(5) && t.setWindow(40, 40));
            Assert.Equal(9, t.getImageList().Length);
            Assert.NotNull(t.getElement(2, 1));
        }

        [Fact]
        public void LoadedNeuralFilterMatchesAsTheOneThatSavedIt()
        {
            string d = NewFolder();
            // w is near k on the first two attributes but 8 away on the third, 38 against 30.
            Library(d + "a1.txt", Sig("k", 10, 20, 30), Sig("p", 12, 21, 33), Sig("u", 60, 80, 5), Sig("w", 12, 21, 38));
            File.WriteAllText(d + "match.txt", "1\n1\tk\tp\n");
            RichTextBox box = new RichTextBox();
            // Each filter has its own BioFilter, so other knows only what loadNFTraining reads
            // from the file.
            NeuralFilter nf = new NeuralFilter(new BioFilter(box), box), other = new NeuralFilter(new BioFilter(box), box);
            Assert.True(nf.training(d + "a1.txt", d + "match.txt") && nf.saveNFTraining(d + "nf.txt", 3));
            Assert.True(other.loadNFTraining(d + "nf.txt", 3)); // beside a new BioFilter
            Assert.True(nf.findMatchNN(d + "a1.txt", d + "b1.txt") && other.findMatchNN(d + "a1.txt", d + "b2.txt"));
            // The two filters must write identical b1 text.
            Assert.Equal(File.ReadAllText(d + "b1.txt"), File.ReadAllText(d + "b2.txt"));
        }

        [Fact]
        public void NeuralNetSettingsSavedAndLoadedLeaveItsResults()
        {
            string d = NewFolder();
            ImagePacket80 packet = new ImagePacket80();
            ReductionFilter80 rd = new ReductionFilter80(null);
            ImageSignatureFilter sf = new ImageSignatureFilter(null, new ImagePreProcessing80(null), new ImageProcessing80(), rd, packet);
            BioFilter bf = new BioFilter(sf, null);
            NeuralNet80 nn = new NeuralNet80(new RichTextBox(), packet, rd, sf, bf, new NeuralFilter(bf, null));
            // an L of 580 ink cells and a square of 576: blurring2 0 (the net's) tells them apart, 2 would match the square
            Shapes(100, 100, new Rectangle(20, 20, 10, 40), new Rectangle(30, 50, 18, 10)).Save(d + "key.png");
            Shapes(100, 100, new Rectangle(40, 30, 24, 24)).Save(d + "square.png");
            string[] list = { d + "key.png", d + "square.png" };
            Assert.True(nn.train(list[0]));
            string before = Rows(nn.findMatch1N(list));
            TranaAppletParameters p = new TranaAppletParameters();
            // getNeuralNetData copies the net's settings into p, and setNeuralNetData writes them
            // back; after training again, the rows must equal those recorded before.
            Assert.True(p.getNeuralNetData(nn) && p.setNeuralNetData(nn) && nn.train(list[0])); // as Batch80 save and load
            Assert.Equal(before, Rows(nn.findMatch1N(list)));
        }

        [Fact]
        public void RepresentationHeaderGivesTheScriptsGrid()
        {
            string images = NewFolder(), rep = NewFolder() + "rep.txt";
            Shapes(80, 60, new Rectangle(0, 0, 40, 60)).Save(images + "a.png");
            ReductionFilter80 rd = new ReductionFilter80(null);
            // A 20 × 20 grid, hence 400 values in each row of the file.
            rd.setNeuralNetWAndH(20);
            Assert.True(new ImageToRepresentationFile(new EntryPoint80(new ImagePreProcessing80(null), new ImageProcessing80(), rd)).folderToFile(images, rep));
            int[][] rows = new Peldador.TransApplet.KMeans.KMeansInput().getIntFile(rep);
            Assert.Equal(400, rows[0].Length);
            Assert.Equal(200 * 9, rows[0].Sum()); // 200 full cells, level 9
        }
    }
}
