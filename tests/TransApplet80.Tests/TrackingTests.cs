/*
 * Checks Counting80 and TrackingAuto80 on bitmaps of black rectangles, both set up with the same
 * threshold filter from Light128. Counting reports each object's area, centre and perimeter,
 * sorted by area. Tracking adds one row per image that has objects to OutputTracking80, built from
 * that image's largest object.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Peldador.TransApplet80.Counting80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.OutputTracking80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.TrackingAuto80;
using Xunit;

namespace TransApplet80.Tests
{
    public class TrackingTests
    {
        static ImageProcessing80 Light128()
        {
            ImageProcessing80 ip = new ImageProcessing80();
            ip.setThresholdFilter(5);
            return ip;
        }

        [Fact]
        public void CountingGivesTheObjectsLargestFirst()
        {
            Counting80 ct = new Counting80(new RichTextBox(), Light128(), new ReductionFilter80(null));
            // the small square comes first in the image, the rectangle touches the right border
            Assert.True(ct.setInput(TestData.Shapes(100, 80, new Rectangle(10, 10, 10, 10), new Rectangle(60, 30, 40, 30))));
            Assert.Equal(2, ct.getCount());
            // The 40 by 30 rectangle (area 1200) comes first even though the 10 by 10 square (area
            // 100) comes earlier in the image. Its centre x is 60 + 39 / 2 = 79 and its centre y
            // is 30 + 29 / 2 = 44. Its perimeter counts border pixels: 2 * (40 + 30) - 4 = 136.
            Assert.Equal(new[] { 1200, 100 }, ct.getArea());
            Assert.Equal(new[] { 79, 14 }, ct.getX());
            Assert.Equal(new[] { 44, 14 }, ct.getY());
            Assert.Equal(new[] { 136, 36 }, ct.getPerimeter());
            Assert.Equal(100, ct.getNormalizedW());
            // squares touching only at a corner are two objects
            Assert.True(ct.setInput(TestData.Shapes(40, 40, new Rectangle(0, 0, 10, 10), new Rectangle(10, 10, 5, 5))));
            // Diagonal neighbours are not joined, so the squares give two areas, 100 and 25.
            Assert.Equal(new[] { 100, 25 }, ct.getArea());
        }

        [Fact]
        public void TrackingRunAddsOneRowAnImageWithObjects()
        {
            string folder = TestData.NewFolder();
            TestData.Shapes(60, 50, new Rectangle(10, 10, 20, 10), new Rectangle(40, 40, 5, 5)).Save(folder + "a.png", ImageFormat.Png);
            TestData.Shapes(60, 50).Save(folder + "empty.png", ImageFormat.Png);
            TestData.Shapes(70, 40, new Rectangle(0, 0, 4, 4)).Save(folder + "b.png", ImageFormat.Png);
            OutputTracking80 ott = new OutputTracking80();
            TrackingAuto80 t = new TrackingAuto80(Light128(), new ReductionFilter80(null), ott, new RichTextBox());
            t.setList(new[] { folder + "a.png", folder + "empty.png", folder + "b.png" });
            Assert.True(t.run());
            // Four rows after two runs would mean the table was kept, so two rows show it was
            // cleared. empty.png adds no row.
            Assert.True(t.run()); // a second run starts from an empty table
            Assert.Equal(new[] { "a.png", "b.png" }, ott.getName());
            Assert.Equal(new[] { folder, folder }, ott.getPath());
            Assert.Equal(new[] { "200", "16" }, ott.getArea());
            // The 20 by 10 object has area 200, centre x 10 + 19 / 2 = 19 and perimeter 2 * (20 +
            // 10) - 4 = 56. The 4 by 4 object gives 16, 0 + 3 / 2 = 1 and 12.
            Assert.Equal(new[] { "19", "1" }, ott.getCenter_x());
            Assert.Equal(new[] { "56", "12" }, ott.getLength());
            Assert.Equal(new[] { "60", "70" }, ott.getWidth());
            Assert.Equal(new[] { "100", "100" }, ott.getWNormalized());
        }
    }
}
