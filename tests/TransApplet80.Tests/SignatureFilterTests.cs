using System.Drawing;
using System.IO;
using System.Linq;
using Peldador.TransApplet80.Attributor80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.ReductionFilter80;
using Xunit;
using ImagePacket80 = Peldador.TransApplet80.ImagePacket80.ImagePacket80;
using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

namespace TransApplet80.Tests
{
    /// <summary>
    /// ipp, rd and packet are the same objects that sf is built from, so a test changes
    /// pre-processing or reduction settings on them and reads the grid back from packet. xUnit
    /// makes a new instance for each test, so these settings start fresh every time.
    /// </summary>
    public class SignatureFilterTests
    {
        ImagePreProcessing80 ipp = new ImagePreProcessing80(null);
        ReductionFilter80 rd = new ReductionFilter80(null);
        ImagePacket80 packet = new ImagePacket80();
        ImageSignatureFilter sf;

        public SignatureFilterTests()
        {
            sf = new ImageSignatureFilter(null, ipp, new ImageProcessing80(), rd, packet);
            // Every test in this class uses signature filter 16.
            sf.setSignatureFilter(16);
        }

        /// <summary>
        /// Fails the test unless the signature's status is 1. The attributes are joined into one
        /// string so that two whole signatures compare in a single Assert.
        /// </summary>
        static string Attributes(ImageSignature80 s)
        {
            Assert.Equal(1, s.getStatus());
            return string.Join(",", Enumerable.Range(0, s.getNumberOfAttributes()).Select(s.getSignatureAttributes));
        }

        [Fact]
        public void SignaturesOfTwoImagesDifferAndRepeat()
        {
            string path = TestData.NewFolder() + "square.png";
            TestData.Shapes(200, 200, new Rectangle(50, 50, 100, 100)).Save(path);
            ImageSignature80 a = sf.getSignature(path);
            Assert.Equal(350, a.getNumberOfAttributes());
            Assert.Equal("square", a.getID());
            Assert.Equal("square.png", a.getImageName());
            // The path is split after its last separator, and folder plus name give the path back.
            Assert.Equal(path, a.getImagePath() + a.getImageName());
            // the shared packet holds the grid for NeuralNet80: the square is 50 x 50 of 100 x 100 cells
            Assert.Equal(100, packet.normalizationW);
            Assert.Equal(2500, packet.normalizationS);
            // imageOriginal keeps the unreduced 200-pixel width.
            Assert.Equal(200, packet.imageOriginal.Width);

            ImageSignature80 b = sf.getSignature(TestData.Shapes(200, 200, new Rectangle(0, 0, 200, 60)));
            Assert.Equal(350, b.getNumberOfAttributes());
            Assert.NotEqual(Attributes(a), Attributes(b));
            // Signing the first file again gives the same attributes, so nothing left over from
            // signing b changes the result.
            Assert.Equal(Attributes(a), Attributes(sf.getSignature(path)));
        }

        [Fact]
        public void PreProcessingCutsMasksSkipsAndResizes()
        {
            Rectangle centre = new Rectangle(60, 60, 80, 80), corner = new Rectangle(2, 2, 10, 10);
            Bitmap marked = TestData.Shapes(200, 200, centre, corner), plain = TestData.Shapes(200, 200, centre);
            // Baseline: with no pre-processing the corner mark changes the signature, so the equal
            // results below come from each setting.
            Assert.NotEqual(Attributes(sf.getSignature(plain)), Attributes(sf.getSignature(marked)));

            ipp.setBorderCut(10); // the corner mark lies in the cut border
            Assert.Equal(Attributes(sf.getSignature(plain)), Attributes(sf.getSignature(marked)));
            // A cut of 10 on each side gives 200 - 2 * 10 = 160.
            Assert.Equal(160, ipp.imagePreProcess(marked).Width);
            // Reset so the mask checks see the whole image again.
            ipp.setBorderCut(0);

            ipp.setMaskW(20);
            ipp.setMaskH(20);
            ipp.setMaskType(1); // blank the corner
            Assert.Equal(Attributes(sf.getSignature(plain)), Attributes(sf.getSignature(marked)));
            ipp.setMaskType(0); // keep only the corner
            // Compared with a 20 x 20 image that holds only the mark, the size of the mask.
            Assert.Equal(Attributes(sf.getSignature(TestData.Shapes(20, 20, corner))), Attributes(sf.getSignature(marked)));
            ipp.setMaskW(0);

            ipp.setSkipEmptySpaceType(6); // all four sides: only the centre square is left
            Bitmap p = ipp.imagePreProcess(plain);
            Assert.Equal(new Size(80, 80), p.Size);
            // The crop is tight to the ink: its first pixel is black.
            Assert.Equal(0, p.GetPixel(0, 0).R);
            ipp.setSkipEmptySpaceType(1); // left only
            // The square starts at x 60, so 200 - 60 = 140 wide; the height is untouched.
            Assert.Equal(new Size(140, 200), ipp.imagePreProcess(plain).Size);
            ipp.setFixedPixelSizeW(50);
            ipp.setFixedPixelSizeH(40);
            // The fixed size is applied after the skip and ignores the aspect ratio.
            Assert.Equal(new Size(50, 40), ipp.imagePreProcess(plain).Size);
        }

        [Fact]
        public void ReductionGivesTheInkCellsOfTheGrid()
        {
            // 2 x 1 pixels a cell: the rectangle is cells 0..49 x 0..49, the speck half of cell (99, 99)
            Bitmap b = TestData.Shapes(200, 100, new Rectangle(0, 0, 100, 50), new Rectangle(198, 99, 1, 1));
            Assert.True(rd.reduce(b, packet));
            // 50 x 50 = 2500 rectangle cells plus the speck's one cell.
            Assert.Equal(2501, packet.normalizationS);
            // Cell (x, y) is at y * 100 + x. A full cell holds 57, an empty one 48 and the
            // half-covered speck cell 53.
            Assert.Equal(57, packet.normalization[49 * 100 + 49]);
            Assert.Equal(48, packet.normalization[50]);
            Assert.Equal(48, packet.normalization[50 * 100]);
            Assert.Equal(53, packet.normalization[99 * 100 + 99]);
            // normalizationX counts ink cells per column: column 0 has the rectangle's 50 rows,
            // column 99 only the speck.
            Assert.Equal(50, packet.normalizationX[0]);
            Assert.Equal(1, packet.normalizationX[99]);
            Assert.Equal(50, packet.normalizationY[49]);

            rd.setReductionFilter(5); // more than half the pixels of a cell: the speck goes
            Assert.True(rd.reduce(b, packet));
            Assert.Equal(2500, packet.normalizationS);
            rd.setReductionFilter(0);
            rd.setSizeCut(2); // pieces of one cell go
            Assert.True(rd.reduce(b, packet));
            Assert.Equal(2500, packet.normalizationS);
            rd.setSizeCut(0);
            rd.setSegmentCut(51); // row runs of 50 cells go
            Assert.True(rd.reduce(b, packet));
            // Every row run of the rectangle is 50 cells long, so nothing is left.
            Assert.Equal(0, packet.normalizationS);
            rd.setSegmentCut(0);

            rd.setLookAtXLength(50); // the window is the rectangle
            rd.setLookAtYLength(50);
            rd.setNeuralNetWAndH(10);
            Assert.True(rd.reduce(b, packet));
            Assert.Equal(10, packet.normalizationH);
            // The 50 x 50 window is all ink, so all 10 x 10 = 100 cells of the smaller grid are
            // inked.
            Assert.Equal(100, packet.normalizationS);
            rd.setLookAtX(50); // the window right of it holds no ink
            Assert.True(rd.reduce(b, packet));
            Assert.Equal(0, packet.normalizationS);
            rd.setLookAtX(60); // a window past the image's edge ends at it
            Assert.True(rd.reduce(b, packet));
            Assert.Equal(0, packet.normalizationS);

            rd.setBorderCut(1); // a cut of 2 x 1 pixels leaves the speck out
            rd.setLookAtXLength(0);
            Assert.True(rd.reduce(TestData.Shapes(200, 100, new Rectangle(198, 99, 1, 1)), packet));
            Assert.Equal(0, packet.normalizationS);
        }

        [Fact]
        public void AttributesOfAHalfInkedGrid()
        {
            packet.normalizationW = packet.normalizationH = 10000; // the number of cells, as getSignature sets them
            // Index i is row i / 100 and column i % 100, so columns 0..49 hold 49 and the right
            // half holds 48.
            packet.normalization = Enumerable.Range(0, 10000).Select(i => i % 100 < 50 ? 49 : 48).ToArray();
            Attributor at = new Attributor(null, packet);
            // getAttributes is read only after initialization() returns true.
            Assert.True(at.initialization());
            Assert.Equal(5, at.getAttributes(10)); // x 5..95, y 5..55: half inked at level 1 of 9 (11), from the Haar sums
            Assert.Equal(11, at.getAttributes(0));
            Assert.Equal(0, at.getAttributes(42));
            Assert.Equal(-6, at.getAttributes(57));
            Assert.Equal(50, at.getAttributes(100)); // black and white colour bins of the grid
            Assert.Equal(50, at.getAttributes(163));
            Assert.Equal(-1, at.getAttributes(164));
            Assert.Equal(50, at.getAttributes(399));
            Assert.Equal(100, at.getAttributes(449));
            Assert.Equal(0, at.getAttributes(450));
            Assert.Equal(50, at.getAttributes(500));
            Assert.Equal(100, at.getAttributes(501));
            Assert.Equal(50, at.getAttributes(502));
            Assert.Equal(-1, at.getAttributes(600));
        }

        [Fact]
        public void UnreadablePathGivesNegativeStatus()
        {
            string dir = TestData.NewFolder();
            // A .png name with text content fails like a missing file.
            File.WriteAllText(dir + "bad.png", "not an image");
            Assert.True(sf.getSignature(dir + "bad.png").getStatus() < 0);
            Assert.True(sf.getSignature(dir + "missing.png").getStatus() < 0);
        }
    }
}
