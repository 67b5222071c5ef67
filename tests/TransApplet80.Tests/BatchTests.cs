/*
 * Tests Batch80's save, open and load round trip, its text parsing and its execution codes.
 * NewBatch wires one full set of engines over a data folder. Library writes three shape images and
 * signs them with the batch's own signature filter into a1.txt. The tests check that every
 * parameter field and engine setting comes back after save and load, and that a missing End line
 * is accepted. They also check that bad values give messages and false, and that runs fill
 * results, the display and batchlog60.txt.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Peldador.TransApplet80.Batch80;
using Peldador.TransApplet80.BatchRun;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.NeuralFilterSorted80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.TransAppletParameters;
using Peldador.TransApplet80.UnsupervisedFilter80;
using Xunit;
using ImagePacket80 = Peldador.TransApplet80.ImagePacket80.ImagePacket80;
using ImagePreProcessing80 = Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80;
using ImageProcessing80 = Peldador.TransApplet80.ImageProcessing80.ImageProcessing80;
using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;
using NeuralNet80 = Peldador.TransApplet80.NeuralNet80.NeuralNet80;
using ReductionFilter80 = Peldador.TransApplet80.ReductionFilter80.ReductionFilter80;

namespace TransApplet80.Tests
{
    public class BatchTests
    {
        // Batch80 over fresh engines, made as ImageFinder80 makes them, on data folder d
        internal static Batch80 NewBatch(RichTextBox box, string d)
        {
            // One packet goes to both the signature filter and the net. The same ipp, ip and rd go
            // both to the signature filter and to Batch80, so these engines work on shared
            // instances.
            ImagePacket80 packet = new ImagePacket80();
            ImagePreProcessing80 ipp = new ImagePreProcessing80(box);
            ImageProcessing80 ip = new ImageProcessing80();
            ReductionFilter80 rd = new ReductionFilter80(box);
            ImageSignatureFilter sf = new ImageSignatureFilter(box, ipp, ip, rd, packet);
            BioFilter bf = new BioFilter(sf, box);
            NeuralFilter nf = new NeuralFilter(sf, bf, box);
            Batch80 b = new Batch80(box, new ImageSignature80(), new Results_1N(box), ipp, ip, rd, sf, new UnsupervisedFilter(sf, box),
                bf, nf, new NeuralFilterSorted(sf, bf, box), new NeuralNet80(box, packet, rd, sf, bf, nf), new TranaAppletParameters());
            // setFilePath must succeed before the batch's files (a1File, b1File, the log) are
            // used; d ends in a separator, since files are named as d + name.
            Assert.True(b.setFilePath(d));
            return b;
        }

        // a1.txt of three images img0-img2.png in d, signed with the batch's engines
        static void Library(Batch80 b, string d)
        {
            // Three rectangles of different place and shape, so the three signatures differ.
            Rectangle[] shapes = { new Rectangle(5, 5, 30, 30), new Rectangle(50, 40, 40, 50), new Rectangle(10, 60, 80, 20) };
            ImageSignature80[] sigs = shapes.Select((r, i) =>
            {
                TestData.Shapes(100, 100, r).Save(d + "img" + i + ".png", ImageFormat.Png);
                // The images are signed with sf70, the batch's own signature filter, so the
                // library matches what its runs compute for a key.
                return b.sf70.getSignature(d + "img" + i + ".png");
            }).ToArray();
            TestData.Library(b.a1File, sigs);
        }

        [Fact]
        public void SavedBatchLoadsBackTheSameParametersIntoTheEngines()
        {
            string d = TestData.NewFolder();
            Batch80 a = NewBatch(new RichTextBox(), d);
            // These settings go straight onto the engines, while the fields below go onto the
            // object getParameter returns; both kinds must come back after save and load.
            a.ipp70.setBorderCut(5); a.ip70.setEdgeFilter(3); a.ip70.setThresholdFilter(2); a.rd70.setLookAtX(10);
            a.us70.setBlurring(7); a.bf70.setThreshold(55); a.nf70.setNeuralFilterSize(3);
            TranaAppletParameters p = a.getParameter();
            // p is expected to be the object the batch saves, since these edits must reappear in q
            // after a fresh batch loads the saved file.
            p.keyImage_absolutePath = d + "key.png"; p.searchSource_Type = "2";
            p.SmallSegment_NX = 7; p.neuralNetFilter_Parameter10 = 9; p.Additional_StringParameter19 = "x y";
            a.setExecutionCode(2003);
            Assert.True(a.save(1));

            RichTextBox box = new RichTextBox();
            Batch80 b = NewBatch(box, d);
            // A fresh batch over the same folder: open(1) reads batch 1 back, and load parses it
            // into the parameters and the engines.
            Assert.True(b.open(1) && b.load(), box.Text);
            TranaAppletParameters q = b.getParameter();
            // Every public field is compared with Equals, except fields of type Results_1N.
            foreach (FieldInfo f in typeof(TranaAppletParameters).GetFields().Where(f => f.FieldType != typeof(Results_1N)))
                Assert.True(Equals(f.GetValue(p), f.GetValue(q)), f.Name);
            Assert.Equal(new[] { 5, 3, 10, 7, 55, 3 }, new[] { b.ipp70.getBorderCut(), b.ip70.getEdgeFilter(), b.rd70.getLookAtX(),
                b.us70.getBlurring(), b.bf70.getThreshold(), b.nf70.getNeuralFilterSize() });
        }

        [Fact]
        public void BatchTextEndingInItsLastValueLoads()
        {
            RichTextBox box = new RichTextBox();
            Batch80 b = NewBatch(box, TestData.NewFolder());
            Assert.True(b.loadExample());
            // The text is cut just before its last "0\n\nEnd", so the final prompt's value becomes
            // "last" and the text ends there; it is tried without and with a trailing newline.
            string text = box.Text.Substring(0, box.Text.LastIndexOf("0\n\nEnd")) + "last"; // no End line
            foreach (string t in new[] { text, text + "\n" })
            {
                b.setText(t);
                Assert.True(b.loadLite(), box.Text);
                Assert.Equal("last", b.getParameter().Additional_StringParameter19);
            }
        }

        [Fact]
        public void BioFileSetupHandsTheOpenedReaderBack()
        {
            string file = TestData.NewFolder() + "bio.txt";
            File.WriteAllText(file, "1\n");
            // The type is internal, so it is reached by name through reflection.
            System.Type t = typeof(Batch80).Assembly.GetType("Peldador.TransApplet80.Batch80.abmBioLayerBioFile"); // internal
            // setup's first parameter is passed by reference: after Invoke, args[0] holds the
            // reader that setup opened, which the test then reads and disposes.
            object[] args = { null, file };
            Assert.True((bool)t.GetMethod("setup").Invoke(System.Activator.CreateInstance(t, new RichTextBox()), args));
            using (StreamReader r = (StreamReader)args[0]) Assert.Equal("1", r.ReadLine());
        }

        [Fact]
        public void Code1001PutsTheKeysOwnImageFirst()
        {
            string d = TestData.NewFolder();
            RichTextBox box = new RichTextBox();
            Batch80 b = NewBatch(box, d);
            Assert.True(b.loadExample());
            // The key img1.png is only written by Library after load, so load accepts a key file
            // that does not exist yet.
            b.setText(box.Text.Replace("ExecutionCode=0", "ExecutionCode=1001").Replace("keyFileName=None", "keyFileName=" + d + "img1.png"));
            Assert.True(b.load(), box.Text);
            Library(b, d);
            Assert.True(b.run(), box.Text);
            // All three library images come back, with the key's own image first.
            Assert.Equal(3, b.results_1N.getNumberOfMatches());
            Assert.Equal("img1", b.results_1N.getImageID(0));
            Assert.Contains("img1\timg1.png", box.Text);
        }

        [Fact]
        public void Code1002WritesB1AndBatchRunLogsEachRun()
        {
            string d = TestData.NewFolder();
            RichTextBox box = new RichTextBox();
            Batch80 b = NewBatch(box, d);
            Library(b, d);
            // BatchRun.run(1002) runs the code through the batch; the log then names the code, its
            // title, the b1.txt output with True, and ends with Done.
            Assert.True(new BatchRun(b).run(1002), box.Text);
            Assert.True(File.Exists(d + "b1.txt"));
            string log = File.ReadAllText(d + "batchlog60.txt");
            Assert.Contains("ExecutionCode=1002\tUnsupervised Matching N:N", log);
            Assert.Contains("Output: " + d + "b1.txt True", log);
            Assert.EndsWith("Done", log.Trim());
            // An unknown code makes run return false with a message, and Failed is still written
            // as the log's last entry.
            b.setExecutionCode(999);
            Assert.False(b.run());
            Assert.Contains("Unknown ExecutionCode: 999", box.Text);
            Assert.EndsWith("Failed", File.ReadAllText(d + "batchlog60.txt").Trim());
        }

        [Fact]
        public void WrongValueGivesTheMessageAndLoadFalse()
        {
            RichTextBox box = new RichTextBox();
            Batch80 b = NewBatch(box, TestData.NewFolder());
            Assert.True(b.loadExample());
            string text = box.Text.Replace("ExecutionCode=0", "ExecutionCode=1001");
            // EdgeFilter 25 is rejected on load, and the message calls it the 1th filter.
            b.setText(text.Replace("\tEdgeFilter=2", "\tEdgeFilter=25"));
            Assert.False(b.load());
            Assert.Contains("Image Processing Filter: 1th filter is out of range!", box.Text);
            // MaskType -1 is rejected as neither integer nor file, by loadLite as well as by load.
            b.setText(text.Replace("MaskType=0", "MaskType=-1"));
            Assert.False(b.loadLite());
            Assert.Contains("Data Error: Integer or file expected! MaskType", box.Text);
            // Neither failed load takes the text's code 1001; the execution code stays 0.
            Assert.Equal(0, b.getExecutionCode());
            // No batch 3 was saved in this fresh folder, so open(3) fails.
            Assert.False(b.open(3));
        }
    }
}
