/*
 * Draws ink into the first four cells of a 400 by 400 white bitmap and checks the values
 * ReductionFilter80 stores in the packet.
 */
using System.Drawing;
using System.Linq;
using Xunit;
using ImagePacket80 = Peldador.TransApplet80.ImagePacket80.ImagePacket80;
using ReductionFilter80 = Peldador.TransApplet80.ReductionFilter80.ReductionFilter80;

namespace TransApplet80.Tests
{
    public class ReductionInkLevelTests
    {
        [Fact]
        public void AGridCellHoldsItsInkLevel()
        {
            // 4 x 4 pixels a cell: cell 0 all ink, cell 1 half, cell 2 one pixel of 16, cell 3 none
            Bitmap b = TestData.Shapes(400, 400, new Rectangle(0, 0, 6, 4), new Rectangle(8, 0, 1, 1));
            ImagePacket80 packet = new ImagePacket80();
            Assert.True(new ReductionFilter80(null).reduce(b, packet));
            // The values fall step by step from the full cell to the empty one.
            Assert.Equal(new[] { 57, 53, 49, 48 }, packet.normalization.Take(4));
            // normalizationS is asserted as 3.
            Assert.Equal(3, packet.normalizationS);
        }
    }
}
