/*
 * Checks UnsupervisedFilter scoring. It covers findMatch11 between two signatures, findMatch1N
 * against library files written by TestData.Library, findMatchNM writing a result file, and the
 * message given for a missing library. A signature matched with itself scores 1000. The fault
 * scale, sensitivity, relative score and threshold settings each change the asserted scores or
 * rows.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.UnsupervisedFilter80;
using Xunit;
using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

using static TransApplet80.Tests.TestData;

namespace TransApplet80.Tests
{
    public class UnsupervisedFilterTests
    {
        static ImageSignature80 FromImage(ImageSignatureFilter f, string id, params Rectangle[] rects)
        {
            ImageSignature80 s = f.getSignature(TestData.Shapes(100, 100, rects));
            s.setID(id); s.setImageName(id + ".png");
            return s;
        }

        [Fact]
        public void OneToOneScoresByTheToleranceRule()
        {
            UnsupervisedFilter us = new UnsupervisedFilter(new RichTextBox());
            // b differs from a by 10, 30, 0 and 50 in its four attributes.
            ImageSignature80 a = Sig("a", 100, 100, 10, 0), b = Sig("b", 110, 130, 10, 50);
            Assert.Equal("1000", us.findMatch11(a, a).getScore(0));
            Results_1N rs = us.findMatch11(a, b);
            Assert.Equal(new[] { "b", "500" }, new[] { rs.getImageID(0), rs.getScore(0) });
            us.setUnsupervisedFilterFaultScale(50);
            // Raising the fault scale to 50 lifts the score from 500 to 750. Sensitivity 100 then
            // lowers it to 250.
            Assert.Equal("750", us.findMatch11(a, b).getScore(0));
            us.setSensitivity(100);
            Assert.Equal("250", us.findMatch11(a, b).getScore(0));
            us.setSensitivity(4); us.setUnsupervisedFilterFaultScale(20);
            string lib = Library(TestData.NewFolder() + "a1.txt", b);
            Assert.Equal("500", us.findMatch1N(a, lib, "").getScore(0));
            us.setUseRelativeScore(1);
            // With a single library record, relative scoring lifts 500 to 1000.
            Assert.Equal("1000", us.findMatch1N(a, lib, "").getScore(0));
        }

        [Fact]
        public void OneToNReturnsTheMatchingImageFirstAndThresholdDropsRows()
        {
            RichTextBox box = new RichTextBox();
            ImageSignatureFilter f = new ImageSignatureFilter(box, new ImagePreProcessing80(null), new ImageProcessing80(), new ReductionFilter80(null),
                new Peldador.TransApplet80.ImagePacket80.ImagePacket80());
            Rectangle r1 = new Rectangle(5, 5, 30, 30), r2 = new Rectangle(50, 40, 40, 50), r3 = new Rectangle(10, 60, 80, 20);
            // The library holds a from r1, b from r2, and c from r1 and r3, all built through the
            // full filter chain.
            string lib = Library(TestData.NewFolder() + "a1.txt", FromImage(f, "a", r1), FromImage(f, "b", r2), FromImage(f, "c", r1, r3));
            UnsupervisedFilter us = new UnsupervisedFilter(f, box);
            Results_1N rs = us.findMatch1N(FromImage(f, "key", r2), lib, "");
            Assert.Equal(3, rs.getNumberOfMatches());
            Assert.Equal(new[] { "b", "1000" }, new[] { rs.getImageID(0), rs.getScore(0) });
            // A threshold equal to the second score leaves only b, so a row scoring exactly the
            // threshold is dropped.
            us.setThreshold(int.Parse(rs.getScore(1)));
            Assert.Equal(new[] { "b" }, us.findMatch1N(FromImage(f, "key", r2), lib, "").getImageID());
        }

        [Fact]
        public void MissingLibraryAfterALoadedOneMatchesNothing()
        {
            string d = TestData.NewFolder();
            UnsupervisedFilter us = new UnsupervisedFilter(new RichTextBox());
            Assert.Equal(1, us.findMatch1N(Sig("a", 1, 2), Library(d + "a1.txt", Sig("a", 1, 2)), "").getNumberOfMatches());
            // After one library has loaded, a missing file gives no matches at all, and none come
            // from the earlier library.
            Assert.Equal(0, us.findMatch1N(Sig("a", 1, 2), d + "none.txt", "").getNumberOfMatches());
        }

        [Fact]
        public void NToMWritesOneBlockPerKey()
        {
            string d = TestData.NewFolder();
            ImageSignature80 a = Sig("a", 10, 20, 30), b = Sig("b", 40, 50, 60), c = Sig("c", 200, 5, 90);
            UnsupervisedFilter us = new UnsupervisedFilter(new RichTextBox());
            // The key library holds a and b, and the search library holds c, b and a in a
            // different order.
            Assert.True(us.findMatchNM(Library(d + "a1.txt", a, b), Library(d + "a2.txt", c, b, a), d + "b1.txt"));
            string[] lines = File.ReadAllLines(d + "b1.txt");
            Assert.Equal(new[] { "Key\ta\ta.jpg", "Key\tb\tb.jpg" }, lines.Where(l => l.StartsWith("Key")));
            Assert.StartsWith("a\ta.jpg\t/images/\t1000\t", lines[2]);
            // Each key's own record scores 1000 two lines below its Key line.
            Assert.StartsWith("b\tb.jpg\t/images/\t1000\t", lines[lines.ToList().IndexOf("Key\tb\tb.jpg") + 2]);
        }

        [Fact]
        public void MissingLibraryGivesTheMessageAndNoResult()
        {
            string d = TestData.NewFolder();
            RichTextBox box = new RichTextBox();
            UnsupervisedFilter us = new UnsupervisedFilter(box);
            Assert.Equal(0, us.findMatch1N(Sig("a", 1, 2), d + "none.txt", "").getNumberOfMatches());
            // The message names the missing file and the failed load.
            Assert.Contains("does not exists!\nLoad library fails!", box.Text);
            us.findMatchNM(d + "none.txt", Library(d + "a2.txt", Sig("a", 1, 2)), d + "b1.txt");
            // With the key library missing, findMatchNM writes no output file.
            Assert.False(File.Exists(d + "b1.txt"));
        }
    }
}
