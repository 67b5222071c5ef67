using Peldador.PolyApplet80;
using Xunit;

namespace TransApplet80.Tests
{
    public class SecondLayerSignatureTests
    {
        // a second-layer vector: 199 cells of '0'..'9' at the start of an array of 65000, as the two-layer engine hands them on
        static string Signature(char level)
        {
            int[] v = new int[65000];
            // Rows are 14 cells long. Only cells with both row and column index 4 or more get the
            // level, so both vectors share the same '0' cells.
            for (int i = 0; i < 199; i++) v[i] = i % 14 > 3 && i / 14 > 3 ? level : '0';
            return new NNSignatureGenerator80(null).getSignature(v, 199, 100).toString();
        }

        [Fact]
        public void VectorsWithTheSameEmptyCellsAndOtherLevelsGetOtherSignatures()
        {
            // The signature must depend on the level, not only on which cells are empty.
            Assert.NotEqual(Signature('9'), Signature('3'));
        }
    }
}
