/*
 * Runs Batch80 end to end from the example batch text. The constructor loads the example into the
 * RichTextBox, and Load rewrites the execution code and chosen prompts in a copy of that text
 * before loading it. Run then executes the batch and returns the 1:N rows as text for code 4001,
 * or the contents of c1.txt for 4002. One batch serves the whole test, so engines trained in one
 * run are still there in the next.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.Batch80;
using Peldador.TransApplet80.Results_1N80;
using Xunit;

namespace TransApplet80.Tests
{
    public class BatchRunTests
    {
        RichTextBox box = new RichTextBox();
        string d = TestData.NewFolder();
        Batch80 b;
        string text;

        // Batch80 as the start makes it, holding the example batch text
        public BatchRunTests()
        {
            b = BatchTests.NewBatch(box, d);
            Assert.True(b.loadExample());
            text = box.Text;
        }

        // loads the batch text with the code and each prompt given (an example value of 0) set to the value after it
        bool Load(int code, params string[] values)
        {
            string t = text.Replace("ExecutionCode=0", "ExecutionCode=" + code);
            // Only prompts whose example value is exactly 0, written as tab, name, "=0", newline,
            // are replaced; a prompt with any other example value is left as it is, with no error.
            for (int i = 0; i < values.Length; i += 2) t = t.Replace("\t" + values[i] + "=0\n", "\t" + values[i] + "=" + values[i + 1] + "\n");
            b.setText(t);
            return b.load();
        }

        // each result a run gives: the 1:N rows of 4001, c1.txt of 4002
        string Run(int code, params string[] values)
        {
            // The box text is the failure message, so a failed load or run shows what the batch
            // reported.
            Assert.True(Load(code, values) && b.run(), box.Text);
            return code == 4001 ? new ToStrings(b.results_1N).toString() : File.ReadAllText(b.c1File);
        }

        [Fact]
        public void NeuralNetRunsAfterASegmentRunTrainTheWholeKey()
        {
            // The search folder path ends in a separator, and the key image is copied into it as
            // well, so the key is also one of the searched images.
            string s = Path.Combine(d, "search") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(s);
            Rectangle bar = new Rectangle(120, 150, 60, 6);
            TestData.Shapes(200, 200, new Rectangle(40, 60, 20, 20), bar).Save(d + "key.png");
            File.Copy(d + "key.png", s + "key.png");
            TestData.Shapes(200, 200, new Rectangle(120, 40, 20, 20), bar).Save(s + "a.png");
            TestData.Shapes(200, 200, new Rectangle(10, 10, 20, 20)).Save(s + "b.png");
            text = text.Replace("keyFileName=None", "keyFileName=" + d + "key.png").Replace("searchSource=None", "searchSource=" + s);
            // Both outputs are taken with the example's key segment of W = H = 0, that is, with
            // the whole key image.
            string whole = Run(4001), c1 = Run(4002);
            // trained on the square's segment, then with W = H = 0 again
            Assert.NotEqual(whole, Run(4001, "keysegmentX", "30", "keysegmentY", "50", "keysegmentW", "40", "keysegmentH", "40"));
            Assert.Equal(whole, Run(4001));
            // A segment-trained 4001 run comes just before the 4002 run below, which must still
            // give the whole-key c1.txt, so 4002 does not keep the segment.
            Run(4001, "keysegmentX", "30", "keysegmentY", "50", "keysegmentW", "40", "keysegmentH", "40");
            Assert.Equal(c1, Run(4002));
        }

        [Fact]
        public void FailedNNAndNMGiveTheMessageFalseAndFailed()
        {
            // b1.txt already exists before these runs, so the false results below are given with
            // an output file in place.
            File.WriteAllText(b.b1File, "b1 of an earlier run\n");
            foreach (int code in new[] { 1002, 2002, 3002, 3003 }) // no a1.txt; BioFilter and NeuralFilter untrained
            {
                box.Clear();
                b.setExecutionCode(code);
                Assert.False(b.run());
                // Code 1002 fails on loading the absent library; the 2000 and 3000 codes fail on
                // the untrained BioFilter and NeuralFilter.
                Assert.Contains(code < 2000 ? "Load library fails!" : "not trained, no match!", box.Text);
                // Each failed run ends batchlog60.txt with Failed.
                Assert.EndsWith("Failed", File.ReadAllText(d + "batchlog60.txt").Trim());
            }
            Assert.False(b.nfsorted80.findMatchNN(b.a1File, b.b1File));
            Assert.False(b.nfsorted80.findMatchNM(b.a1File, b.a2File, b.b1File));
        }

        [Fact]
        public void LookAtWindowMustEndInsideTheGridOnEachAxis()
        {
            // On the X axis, 10 + 80 ends at 89, inside [0, 99]. On the second call, 90 + 90 runs
            // past 99 on X while Y 5 + 5 stays inside, and that one axis alone makes load return
            // false.
            Assert.True(Load(1001, "lookAtX", "10", "lookAtY", "10", "lookAtXLength", "80", "lookAtYLength", "80"), box.Text);
            Assert.False(Load(1001, "lookAtX", "90", "lookAtY", "5", "lookAtXLength", "90", "lookAtYLength", "5"));
            Assert.Contains("Reduction Filter: lookAt area is outside [0,0; 99,99]!", box.Text);
        }
    }
}
