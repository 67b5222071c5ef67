/*
 * Tests ImageLibrary loading, appending, deleting and backup, and ScoreEngine scoring, with type 1
 * signatures that carry ten key words. Records walks the library's list with Reset, EndOfList,
 * Advance and CurrentItem and returns each signature's text in list order.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Peldador.TransApplet80.ImageLibrary80;
using Xunit;
using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;
using ScoreEngine = Peldador.TransApplet80.ScoreEngine.ScoreEngine;

namespace TransApplet80.Tests
{
    public class ImageLibraryTests
    {
        // a type 1 signature with ten keys
        static ImageSignature80 Sig(string id, params int[] attributes)
        {
            // TestData.Sig sets the ID and attributes; here the type is set to 1 and key words are
            // added, the ID followed by 0 to 9.
            ImageSignature80 s = TestData.Sig(id, attributes);
            s.setSignatureType(1);
            for (int i = 0; i < 10; i++) s.setKeyWords(i, id + i);
            return s;
        }

        static string[] Records(ImageLibrary lib)
        {
            var y = lib.getList();
            var r = new System.Collections.Generic.List<string>();
            for (y.Reset(); !y.EndOfList(); y.Advance()) r.Add(y.CurrentItem().toString());
            return r.ToArray();
        }

        [Fact]
        public void LibraryLoadsAppendsDeletesAndBacksUp()
        {
            string d = TestData.NewFolder();
            ImageSignature80 a = Sig("a", 10, 20, 30), b = Sig("b", 40, 50, 60), c = Sig("c", 70, 80, 90);
            ImageLibrary lib = new ImageLibrary(new RichTextBox());
            lib.setSignatureType(1);
            Assert.True(lib.load(TestData.Library(d + "a1.txt", a, b)));
            Assert.Equal(2, lib.getNumberOfSigutures());
            Assert.True(lib.loadAdditionalLibrary(TestData.Library(d + "a2.txt", c)));
            Assert.Equal(new[] { a.toString(), b.toString(), c.toString() }, Records(lib));
            Assert.True(lib.deleteSignature("b"));
            Assert.True(lib.backup(d + "bk.txt"));
            // The backup starts with the count 2, one fewer after the delete, followed by 10.
            Assert.Equal(new[] { "2", "10" }, File.ReadAllLines(d + "bk.txt").Take(2));
            Assert.True(lib.load(d + "bk.txt"));
            Assert.Equal(new[] { a.toString(), c.toString() }, Records(lib));
        }

        [Fact]
        public void ScoreEngineScoresAgainstItsLibrary()
        {
            ScoreEngine se = new ScoreEngine(new RichTextBox());
            // With no library loaded, the score is -1.
            Assert.Equal(-1, se.getScore(Sig("q", 10, 20, 30)));
            Assert.True(se.loadLibrary(TestData.Library(TestData.NewFolder() + "a1.txt", Sig("a", 10, 20, 30), Sig("b", 100, 100, 100))));
            // A signature 1 off a on one attribute scores 85, one 12 off b on one attribute scores
            // 70, and one far from both scores 0.
            Assert.Equal(85, se.getScore(Sig("q", 10, 20, 31)));
            Assert.Equal(70, se.getScore(Sig("q", 112, 100, 100)));
            Assert.Equal(0, se.getScore(Sig("q", 300, 1, 1)));
        }

        [Fact]
        public void ScoreEngineLibraryThatDoesNotLoadGivesFalse()
        {
            ScoreEngine se = new ScoreEngine(new RichTextBox());
            string d = TestData.NewFolder();
            Assert.False(se.loadLibrary(d + "none.txt"));
            Assert.False(se.loadLibrary(TestData.Library(d + "a1.txt", TestData.Sig("a", 10, 20, 30)))); // no keys for type 1
        }

        [Fact]
        public void BadFilesGiveTheLayerMessageAndFalse()
        {
            string d = TestData.NewFolder();
            RichTextBox box = new RichTextBox();
            ImageLibrary lib = new ImageLibrary(box);
            lib.setSignatureType(1);
            // A count line "two" that is not a number fails the whole load; below, a record with
            // too few fields fails with a message naming record 1.
            File.WriteAllText(d + "bad.txt", "two\n10\n" + Sig("a", 1, 2, 3).toString() + "\n");
            Assert.False(lib.load(d + "bad.txt"));
            Assert.Contains("Library not loaded, please check library file!", box.Text);
            File.WriteAllText(d + "short.txt", "1\n10\n1\t2\t3\t/images/\n");
            Assert.False(lib.load(d + "short.txt"));
            Assert.Contains("record 1 cannot be read", box.Text);
        }
    }
}
