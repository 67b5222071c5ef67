/*
 * Checks the text and list classes around signatures. It covers signature lines read back through
 * StringToSignature, Results_1N sorting and its ToStrings text, and SignatureFile loading a
 * library file. It also covers Input80 listing images from folders and segment files, and
 * GUI_Results and GUI_Key putting images into a PictureBox. File tests write into a fresh
 * temporary folder from TestData.NewFolder, so tests do not see each other's files.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.GUI;
using Peldador.TransApplet80.Input80;
using Peldador.TransApplet80.InputList80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.SignatureFile;
using Peldador.TransApplet80.StringToSignature80;
using Xunit;
using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

namespace TransApplet80.Tests
{
    public class SignatureAndImageListTests
    {
        /// <summary>
        /// Ten keywords k0 to k9 are set, so a type 1 line carries keys that a type 0 reading must
        /// drop.
        /// </summary>
        static ImageSignature80 Signature(int type, params int[] attributes)
        {
            ImageSignature80 s = TestData.Sig("cat", attributes);
            s.setSignatureType(type);
            for (int i = 0; i < 10; i++) s.setKeyWords(i, "k" + i);
            return s;
        }

        [Fact]
        public void SignatureLineReadsBackWithAndWithoutKeys()
        {
            ImageSignature80 s = Signature(1, 5, 0, 99);
            // Every signature here has three attributes, and the reader is built with 3.
            StringToSignature reader = new StringToSignature(3);
            reader.setSignatureType(1);
            ImageSignature80 t = reader.createSignature(s.toString());
            Assert.Equal(1, t.getStatus());
            // A type 1 line reads back to the same text, and the width "30" comes from
            // TestData.Sig.
            Assert.Equal(s.toString(), t.toString());
            Assert.Equal("30", t.getImageW());

            ImageSignature80 s0 = Signature(0, 7, 8, 9);
            reader.setSignatureType(0);
            // A type 0 reader given the full line gives the toStringType0 text.
            Assert.Equal(s0.toStringType0(), reader.createSignature(s0.toString()).toString());

            // A line with too few fields gives status -1.
            Assert.Equal(-1, reader.createSignature("1\t2").getStatus());
        }

        [Fact]
        public void ResultsSortByScoreWithAllColumnsAndPrint()
        {
            Results_1N r = new Results_1N();
            string[] ids = { "a", "b", "c" }, scores = { "10", "300", "25" };
            for (int i = 0; i < 3; i++)
            {
                r.addImageID(ids[i]); r.addImageName(ids[i] + ".jpg"); r.addImagePath("/p/");
                r.addScore(scores[i]); r.addX("" + i); r.addY("0"); r.addW("5"); r.addH("5");
            }
            // With no keys added, getKey0 is null, while getKey3(1) returns an empty string.
            Assert.Null(r.getKey0());
            Assert.Equal("", r.getKey3(1));
            // Rows come back in descending score order: 300, 25, 10. The X column moves with its
            // row, which shows that every column is sorted together.
            Results_1N sorted = r.sortWithKeys();
            Assert.Equal(new[] { "b", "c", "a" }, sorted.getImageID());
            Assert.Equal(new[] { "1", "2", "0" }, sorted.getX());
            Assert.Equal(3, sorted.getN());
            // The printed text lists the names in the sorted order.
            string text = new ToStrings(sorted).toString();
            Assert.True(text.IndexOf("b.jpg") < text.IndexOf("c.jpg") && text.IndexOf("c.jpg") < text.IndexOf("a.jpg"));
            r.clear();
            Assert.False(r.getStatus());
        }

        [Fact]
        public void KeyedTextFileOfResultsWithoutKeysIsThePlainTextFile()
        {
            Results_1N r = new Results_1N();
            r.addImageID("a"); r.addImageName("a.jpg"); r.addImagePath("/p/"); r.addScore("9"); r.addX("1"); r.addY("2"); r.addW("3"); r.addH("4");
            ToStrings t = new ToStrings(r);
            // The header and the row are tab-separated and end in CRLF. With no keys, the keyed
            // text is the plain text.
            Assert.Equal("ID\tName\tPath\tScore\tX\tY\tW\tH\r\na\ta.jpg\t/p/\t9\t1\t2\t3\t4\r\n", t.toStringWithKeyTextFile());
            Assert.Equal("Null Keys\n", t.getMessage()); // no display: the kept message
        }

        [Fact]
        public void SignatureFileReadsALibraryFile()
        {
            string f = TestData.NewFolder() + "a1.txt";
            // The file holds the count 2, then 10, which is the three attributes plus 7 as in
            // TestData.Library, then one toString line per record.
            File.WriteAllText(f, "2\n10\n" + Signature(0, 1, 2, 3).toString() + "\n" + Signature(0, 4, 5, 6).toString() + "\n");
            SignatureFile sf = new SignatureFile(new RichTextBox());
            Assert.True(sf.readSignatureFile(f));
            var list = sf.getresults();
            Assert.Equal(2, list.getN());
            list.Reset();
            // After Reset, one Advance lands on the second record, whose attribute 1 is 5 (from 4,
            // 5, 6).
            list.Advance();
            Assert.Equal(5, list.CurrentItem().getSignatureAttributes(1));
            Assert.Equal("cat.jpg", list.CurrentItem().getImageName());
        }

        [Fact]
        public void Input80ListsFoldersSubfoldersAndSegmentFiles()
        {
            string folder = TestData.NewFolder();
            Directory.CreateDirectory(folder + "sub");
            new Bitmap(4, 4).Save(folder + "b.png");
            new Bitmap(4, 4).Save(folder + "a.jpg");
            new Bitmap(4, 4).Save(folder + "sub" + Path.DirectorySeparatorChar + "c.bmp");
            File.WriteAllText(folder + "notes.txt", "x");
            RichTextBox display = new RichTextBox();
            Input80 input = new Input80(display);

            // Only images directly in the folder are listed, sorted by name, so a.jpg comes before
            // b.png even though b.png was saved first. The subfolder and notes.txt are left out.
            Assert.Equal(new[] { folder + "a.jpg", folder + "b.png" }, input.getDirList(folder));
            // The ID is the file name without its extension, and the path is the folder.
            Assert.Equal(new[] { "a", "b" }, input.getID());
            Assert.Equal(folder, input.getPath()[0]);
            // The key lists stay null until a key file has been read.
            Assert.Null(input.getkey0_key());
            // The count of 3 includes c.bmp in the subfolder along with the two top-level images.
            Assert.Equal(3, input.getSubDirList(folder).Length);

            // A segment line is a path followed by x, y, w and h, separated by tabs.
            File.WriteAllText(folder + "seg.txt", folder + "a.jpg\t1\t2\t3\t4\n");
            Assert.Equal(new[] { folder + "a.jpg" }, input.getFileSegmentList(folder + "seg.txt"));
            Assert.Equal(new[] { "3" }, input.getW());

            // A key line adds ten keys after the box, and the last one lands in key9.
            File.WriteAllText(folder + "key.txt", folder + "b.png\t0\t0\t4\t4\tk0\tk1\tk2\tk3\tk4\tk5\tk6\tk7\tk8\tk9\n");
            input.getFileSegmentKeyList(folder + "key.txt");
            Assert.Equal(new[] { "k9" }, input.getkey9_key());
            Assert.Equal(new[] { "b" }, input.getID_key());

            // A missing folder, an empty folder and a missing list file all give null. The last
            // two leave messages in the display.
            Assert.Null(input.getDirList(folder + "sub" + Path.DirectorySeparatorChar + "empty"));
            Directory.CreateDirectory(folder + "empty");
            Assert.Null(input.getDirList(folder + "empty"));
            Assert.Contains("No images in folder", display.Text);
            Assert.Null(input.getFileList(folder + "none.txt"));
            Assert.Contains("Cannot find file", display.Text);
        }

        [Fact]
        public void GuiResultsLoadsRelativePathsFromTheSoftwareFolder()
        {
            string folder = TestData.NewFolder();
            Directory.CreateDirectory(folder + "img");
            // The image is saved in an img subfolder. The result path "./img/" is then resolved
            // against the folder, which is passed without its trailing separator. The width of 17
            // shows which bitmap was loaded.
            new Bitmap(17, 5).Save(folder + "img" + Path.DirectorySeparatorChar + "r.png");
            Results_1N r = new Results_1N();
            r.addImageID("r"); r.addImageName("r.png"); r.addImagePath("./img/"); r.addScore("9");
            PictureBox box = new PictureBox();
            GUI_Results results = new GUI_Results(box, new Peldador.TransApplet80.Helper80.Helper80(new RichTextBox()));
            Assert.True(results.outputResults(r, folder.TrimEnd(Path.DirectorySeparatorChar)));
            Assert.True(results.Button_First(true), results.getMessage());
            Assert.Equal(17, box.Image.Width);
        }

        [Fact]
        public void GuiKeyBrowsesImagesInThePictureBox()
        {
            string folder = TestData.NewFolder();
            int[] widths = { 11, 12, 13 };
            for (int i = 0; i < 3; i++) new Bitmap(widths[i], 5).Save(folder + "i" + i + ".png");
            Input80 input = new Input80(new RichTextBox());
            InputList list = new InputList();
            // The InputList is filled from the Input80 getters after getDirList has read the
            // folder.
            list.imageAbsoultePath = input.getDirList(folder);
            list.imageID = input.getID(); list.imageName = input.getName(); list.imagePath = input.getPath();
            list.imageX = input.getX(); list.imageY = input.getY(); list.imageW = input.getW(); list.imageH = input.getH();

            PictureBox box = new PictureBox();
            RichTextBox display = new RichTextBox();
            GUI_Key key = new GUI_Key(box, new Peldador.TransApplet80.Helper80.Helper80(display));
            // setInput and setLists both come before Button_First.
            Assert.True(key.setInput(list));
            key.setLists();
            Assert.True(key.Button_First(true));
            Assert.Equal(11, box.Image.Width);
            Assert.True(key.Button_Next());
            Assert.True(key.Button_Next());
            // Three Next calls from i0 pass i1 and reach i2. The third call still returns true and
            // stays on the last image.
            Assert.True(key.Button_Next());
            Assert.Equal(13, box.Image.Width);
            Assert.Equal("i2", key.getCurrentID());
            Assert.True(key.Button_Previous());
            Assert.Equal(12, box.Image.Width);
            // Each shown image writes its name to the display.
            Assert.Contains("Name: i1.png", display.Text);
        }
    }
}
