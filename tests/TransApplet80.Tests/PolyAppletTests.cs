/*
 * Checks the PolyApplet80 net on 100 by 100 grids of '0' and '1' characters, where Grid turns
 * rectangles into runs of '1'. Every test starts from Net(), which gives each net the same
 * settings. The tests then train one pattern and check what match11, retrain, getROI or the
 * pixel-count gates return. Score parses the first score of a Results_1N as a long. Box writes a
 * box as "x,y,w,h", so a found box can be compared as a string with the rectangle that was drawn.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Results_1N80;
using Xunit;
using PolyApplet80 = Peldador.PolyApplet80.PolyApplet80;

namespace TransApplet80.Tests
{
    public class PolyAppletTests
    {
        // a 100 by 100 neural grid with the rectangles on
        static char[] Grid(params Rectangle[] rects)
        {
            // The grid is row-major with cell index y * 100 + x. A rectangle that runs past x = 99
            // spills into the next row, and one that runs past y = 99 throws on the index.
            char[] g = Enumerable.Repeat('0', 10000).ToArray();
            foreach (Rectangle r in rects)
                for (int y = r.Top; y < r.Bottom; y++)
                    for (int x = r.Left; x < r.Right; x++) g[y * 100 + x] = '1';
            return g;
        }

        // a net set up as NeuralNetInterface80Layer sets it
        static PolyApplet80 Net()
        {
            PolyApplet80 net = new PolyApplet80(new Helper80(new RichTextBox()));
            // The range 0 to W*H-1, with W and H from the net itself, spans every cell of its
            // neuron area.
            net.setSymDimension(0, net.getNeuronW() * net.getNeuronH() - 1, net.getNeuronW(), net.getNeuronH());
            // The rotation and scaling test replaces this symmetry with 6 before it trains.
            net.setSymmetry(3);
            net.setImageType(1);
            net.setBlurring(5);
            net.setSensitivity(50);
            return net;
        }

        /// <summary>
        /// Only match 0 is read, and a score that is not numeric throws in long.Parse.
        /// </summary>
        static long Score(Results_1N r) { return long.Parse(r.getScore(0)); }
        static string Box(Results_1N r, int i) { return r.getX(i) + "," + r.getY(i) + "," + r.getW(i) + "," + r.getH(i); }
        /// <summary>
        /// The Square gives "20,30,10,10", the same form Box gives for a result.
        /// </summary>
        static string Box(Rectangle r) { return r.X + "," + r.Y + "," + r.Width + "," + r.Height; }

        static readonly Rectangle Square = new Rectangle(20, 30, 10, 10);

        [Fact]
        public void TrainedPatternOutscoresAnotherAndIsFoundShifted()
        {
            PolyApplet80 net = Net();
            // Before any train, match11 scores below zero and retrain returns false.
            Assert.True(Score(net.match11(Grid(Square), 0)) < 0);
            Assert.False(net.retrain(Grid(Square)));

            Assert.True(net.train(Grid(Square)));
            Results_1N same = net.match11(Grid(Square), 0);
            // A 40 by 2 bar scores lower than the trained square itself.
            Assert.True(Score(same) > Score(net.match11(Grid(new Rectangle(10, 10, 40, 2)), 0)));
            Assert.Equal(Box(Square), Box(same, 0));

            Results_1N moved = net.match11(Grid(new Rectangle(60, 5, 10, 10)), 0);
            // The square moved to 60,5 scores exactly as it does in place, and the reported box
            // follows it.
            Assert.Equal(Score(same), Score(moved));
            Assert.Equal("60,5,10,10", Box(moved, 0));
        }

        [Fact]
        public void TwoLayerMatchWithoutACodeScoresWithTheUnsupervisedFilter()
        {
            PolyApplet80 net = Net();
            net.train(Grid(Square));
            RichTextBox box = new RichTextBox();
            var two = new Peldador.PolyApplet80.PolyAppletMatchingEngineTwoLayer80(new Helper80(box), net.GetGD());
            two.setNNSignatureFilter(new Peldador.PolyApplet80.NNSignatureGenerator80(null));
            // With a signature filter set but no unsupervised filter, match11 returns 0 and writes
            // its message to the display box.
            Assert.Equal(0, two.match11(100, Grid(Square))); // no Unsupervised Filter yet
            Assert.Contains("No Unsupervised Filter", box.Text);
            two.setNNUSFilter(new Peldador.TransApplet80.UnsupervisedFilter80.UnsupervisedFilter(new RichTextBox()));
            Assert.Equal(1000 * 1000, two.match11(100, Grid(Square))); // the same signature scores 1000, times 1000
        }

        [Fact]
        public void RetrainAddsASecondPatternAfterAMatch()
        {
            PolyApplet80 net = Net();
            Rectangle bar = new Rectangle(5, 70, 30, 3);
            net.train(Grid(Square));
            // The square-trained net gives the bar a score of exactly 0.
            Assert.Equal(0, Score(net.match11(Grid(bar), 0)));

            Assert.True(net.retrain(Grid(bar)));
            Results_1N r = net.match11(Grid(bar), 0);
            Assert.True(Score(r) > 0);
            Assert.Equal(Box(bar), Box(r, 0));
            // The first pattern still scores above zero, so retrain adds a pattern without
            // dropping the old one.
            Assert.True(Score(net.match11(Grid(Square), 0)) > 0);
        }

        [Fact]
        public void RoiOverALargerGridFindsTheBoxesAndKeepsTheTenBest()
        {
            PolyApplet80 net = Net();
            net.train(Grid(Square));
            net.setSegmentSize(1);
            // The corners 20,30 and 29,39 are the Square's first and last cells, since 20 + 10 - 1
            // = 29 and 30 + 10 - 1 = 39.
            net.setTranSmallSegment(20, 30, 29, 39, 0);

            // The grid holds a square, a 30 by 3 bar and a 4 by 15 strip, and only the square at
            // 60,40 comes back first.
            Results_1N r = net.getROI(Grid(new Rectangle(60, 40, 10, 10), new Rectangle(5, 5, 30, 3),
                new Rectangle(10, 80, 4, 15)), "dir/", "a.jpg", "a");
            Assert.True(Score(r) > 0);
            Assert.Equal("60,40,10,10", Box(r, 0));
            Assert.Equal("a.jpg", r.getImageName(0));

            // There are four columns 25 apart and three rows 30 apart, so i = 5 gives x = 5 + 1 *
            // 25 = 30 and y = 5 + 1 * 30 = 35.
            Rectangle[] copies = Enumerable.Range(0, 12).Select(i => new Rectangle(5 + i % 4 * 25, 5 + i / 4 * 30, 10, 10)).ToArray();
            r = net.getROI(Grid(copies), "dir/", "b.jpg", "b", 0);
            // Twelve copies give ten matches, and each returned box is one of the copies; which
            // ten are kept is not checked.
            Assert.Equal(10, r.getNumberOfMatches());
            for (int i = 0; i < 10; i++) Assert.Contains(Box(r, i), copies.Select(Box));
        }

        [Fact]
        public void PixelGatesRefuseInputsOutsideTheTrainedCounts()
        {
            PolyApplet80 net = Net();
            net.train(Grid(Square));
            // The gates are set from the trained data. The 10 by 10 square has 100 '1' cells: 100
            // passes the minimum and 90 fails it, while 600 passes the maximum and 700 fails it.
            net.GetGD().setMinimum();
            net.GetGD().setMaximum();
            Assert.True(net.minRequirement(100));
            Assert.False(net.minRequirement(90));
            Assert.True(net.maxRequirement(600));
            Assert.False(net.maxRequirement(700));

            // Retraining with a 20 by 20 square of 400 cells keeps 90 below the minimum and lets
            // 900 pass the maximum.
            net.retrain(Grid(new Rectangle(50, 50, 20, 20)));
            net.GetGD().setMinimum();
            net.GetGD().setMaximum();
            Assert.False(net.minRequirement(90));
            Assert.True(net.maxRequirement(900));
        }

        [Fact]
        public void RotationAndScalingSymmetriesFindTheTurnedAndScaledBar()
        {
            PolyApplet80 net = Net();
            net.setSymmetry(6);
            net.train(Grid(new Rectangle(40, 40, 20, 4)));

            // The trained 20 by 4 bar has its centre at 50,42. Turned 90 degrees around that
            // centre it becomes 4 by 20 at 48,32, and R reports "90".
            Results_1N turned = net.match11(Grid(new Rectangle(48, 32, 4, 20)), 0);
            Assert.True(Score(turned) > 0);
            Assert.Equal("48,32,4,20", Box(turned, 0));
            Assert.Equal("90", turned.getR(0));

            // The bar scaled by 1.5 about the same centre is 30 by 6 at 35,39, and R stays "0".
            Results_1N scaled = net.match11(Grid(new Rectangle(35, 39, 30, 6)), 0);
            Assert.Equal("35,39,30,6", Box(scaled, 0));
            Assert.Equal("0", scaled.getR(0));
        }
    }
}
