/*
 * Checks that findTagNM returns false when the filter is untrained or the key library is missing,
 * and writes no b1.txt in that case; after findMatchNN has loaded a2.txt as the library, it tags k
 * with its partner p.
 */
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Xunit;

namespace TransApplet80.Tests
{
    public class NeuralFilterTagTests
    {
        [Fact]
        public void FindTagNMGivesFalseWhenTheTagRunFails()
        {
            string d = NeuralFilterTests.Files();
            RichTextBox box = new RichTextBox();
            Assert.False(new NeuralFilter(new BioFilter(box), box).findTagNM(d + "a1.txt", d + "b1.txt"));
            NeuralFilter nf = NeuralFilterTests.Trained(d, box);
            // The tag run needs the search library loaded, which here comes only from the
            // findMatchNN call below.
            Assert.False(nf.findTagNM(d + "missing.txt", d + "b1.txt"));
            Assert.False(File.Exists(d + "b1.txt"));
            Assert.True(nf.findMatchNN(d + "a2.txt", d + "c1.txt")); // the library a2.txt is loaded
            Assert.True(nf.findTagNM(d + "a1.txt", d + "b1.txt"));
            Assert.Contains("\np\tk.jpg\t", File.ReadAllText(d + "b1.txt")); // k tagged with its trained partner p
        }
    }
}
