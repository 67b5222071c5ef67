/*
 * Builds one chain of image engines that share a single display box, packet, preprocessing,
 * processing and reduction filter, hands them all to a Batch80 pointed at the data folder, and
 * wires a menu to them. Sign, train and run each call batch.load() first, while save calls
 * loadLite(). The Key, Search and Results menus drive three browsers: Key shows in the left
 * picture box, while Search and Results share the right one. A batch number above zero opens and
 * runs that batch once the window is shown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.Batch80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.GUI;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.InputList80;
using Peldador.TransApplet80.InputModule80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.NeuralFilterSorted80;
using Peldador.TransApplet80.TransAppletParameters;
using Peldador.TransApplet80.UnsupervisedFilter80;

namespace ImageFinder80
{
    // ImageFinder 8.0: the start program of TransApplet 80. It makes the engines on its display, the batch
    // system over them (Batch80 on the data folder), and browsers for the key, search and result images.
    public class MainForm : Form
    {
        internal RichTextBox display;
        internal PictureBox pictureBox1, pictureBox2;
        /// <summary>
        /// Writes to the display and supplies the file-name helpers that keyList uses.
        /// </summary>
        internal Peldador.TransApplet80.Helper80.Helper80 h80;
        internal Batch80 batch;
        internal GUI_Key guiKey;
        internal GUI_Search guiSearch;
        internal GUI_Results guiResults;

        // dataFolder: the batch files, a1-a5.txt, b1/c1.txt and the log (default: data beside the program);
        // batchNumber > 0: that batch file is opened, loaded and run once the window shows
        public MainForm(string dataFolder, int batchNumber)
        {
            Text = "ImageFinder 8.0";
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            ClientSize = new Size(1000, 600);

            pictureBox1 = new PictureBox();
            pictureBox1.Dock = DockStyle.Left;
            pictureBox1.Width = 300;
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox2 = new PictureBox();
            pictureBox2.Dock = DockStyle.Left;
            pictureBox2.Width = 300;
            pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            display = new RichTextBox();
            display.Dock = DockStyle.Fill;
            // The fill control is added first and the left-docked boxes after it, because docking
            // lays out the last-added control first. So pictureBox1 sits at the far left,
            // pictureBox2 beside it, and the display fills the remaining 400 of the 1000 pixels.
            Controls.Add(display);
            Controls.Add(pictureBox2);
            Controls.Add(pictureBox1);

            h80 = new Peldador.TransApplet80.Helper80.Helper80(display);
            h80.setText("[ImageFinder 8.0]\n");

            // These instances are passed both to the signature filter and to the batch, and the
            // packet also goes to the neural net, so every engine works on the same objects.
            Peldador.TransApplet80.ImagePacket80.ImagePacket80 packet = new Peldador.TransApplet80.ImagePacket80.ImagePacket80();
            Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80 ipp = new Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80(display);
            Peldador.TransApplet80.ImageProcessing80.ImageProcessing80 ip = new Peldador.TransApplet80.ImageProcessing80.ImageProcessing80();
            Peldador.TransApplet80.ReductionFilter80.ReductionFilter80 rd = new Peldador.TransApplet80.ReductionFilter80.ReductionFilter80(display);
            ImageSignatureFilter sf = new ImageSignatureFilter(display, ipp, ip, rd, packet);
            BioFilter bf = new BioFilter(sf, display);
            NeuralFilter nf = new NeuralFilter(sf, bf, display);
            batch = new Batch80(display, new Peldador.TransApplet80.ImageSignature80.ImageSignature80(), new Peldador.TransApplet80.Results_1N80.Results_1N(display),
                ipp, ip, rd, sf, new UnsupervisedFilter(sf, display), bf, nf, new NeuralFilterSorted(sf, bf, display),
                new Peldador.TransApplet80.NeuralNet80.NeuralNet80(display, packet, rd, sf, bf, nf), new TranaAppletParameters());
            // A null folder falls back to "data" beside the program; CreateDirectory leaves an
            // existing folder as it is.
            string folder = dataFolder ?? Path.Combine(Application.StartupPath, "data");
            Directory.CreateDirectory(folder);
            batch.setFilePath(folder);

            guiKey = new GUI_Key(pictureBox1, h80);
            guiSearch = new GUI_Search(pictureBox2, h80);
            guiResults = new GUI_Results(pictureBox2, h80);

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem b = new ToolStripMenuItem("Batch");
            for (int i = 1; i <= 5; i++)
            {
                // A for loop has one shared variable, so capturing i directly would make every
                // item use 6 once the loop ends; n gives each lambda its own value.
                int n = i;
                b.DropDownItems.Add("Open " + n, null, (s, e) => batch.open(n));
            }
            for (int i = 1; i <= 5; i++)
            {
                int n = i;
                // Saving happens only when loadLite succeeds, so a failed light load writes
                // nothing.
                b.DropDownItems.Add("Save " + n, null, (s, e) => { if (batch.loadLite()) batch.save2011(n); });
            }
            for (int i = 1; i <= 4; i++)
            {
                int n = i;
                b.DropDownItems.Add("Sign a" + n, null, (s, e) => sign(n));
            }
            b.DropDownItems.Add("Train", null, (s, e) => train());
            b.DropDownItems.Add("Example", null, (s, e) => batch.loadExample());
            b.DropDownItems.Add("Run", null, (s, e) => runBatch());
            menu.Items.Add(b);
            // First rebuilds the input list before resetting the browser; if setInput fails,
            // first() is skipped and the false result makes show() print the browser's message.
            menu.Items.Add(browser("Key", guiKey, () => guiKey.setInput(keyList()) && first(guiKey), guiKey.Button_Next, guiKey.Button_Previous));
            menu.Items.Add(browser("Search", guiSearch, () => guiSearch.setInput(searchList()) && first(guiSearch), guiSearch.Button_Next, guiSearch.Button_Previous));
            // Results are rebuilt from the batch's latest 1:N results each time First is chosen,
            // and this browser is passed where a GUI_Key is expected.
            menu.Items.Add(browser("Results", guiResults, () => guiResults.outputResults(batch.results_1N, batch.getFilePath()) && guiResults.Button_First(true),
                guiResults.Button_Next, guiResults.Button_Previous));
            Controls.Add(menu);
            MainMenuStrip = menu;

            // The batch runs only if opening that batch file succeeds.
            if (batchNumber > 0) Shown += (s, e) => { if (batch.open(batchNumber)) runBatch(); };
        }

        private void runBatch()
        {
            // Runs only after a successful load, so a failed load leaves the previous state unrun.
            if (batch.load()) batch.run();
        }

        // Sign a1-a4: the batch's search source, signed with the display's batch text, into a<n>.txt in the data folder
        private bool sign(int n)
        {
            InputModule m = new InputModule(display);
            ImageLibrary lib = new ImageLibrary(display);
            // Nothing is signed or written if the batch fails to load or the search source can't
            // be set.
            if (!batch.load() || !batch.getMylayer().setSearchSource(m)) return false;
            foreach (string f in m.getList().imageAbsoultePath)
            {
                Peldador.TransApplet80.ImageSignature80.ImageSignature80 sig = batch.sf70.getSignature(f);
                // An empty library takes its first signature through addFirstSignature, and every
                // later one goes through addSignature.
                if (lib.getNumberOfSigutures() == 0) lib.addFirstSignature(sig); else lib.addSignature(sig);
            }
            // The result is whatever backup reports, so a write failure makes the item return
            // false.
            return lib.backup(Path.Combine(batch.getFilePath(), "a" + n + ".txt"));
        }

        // Train: the batch's BioFilter and NeuralFilter from a1.txt and match.txt in the data folder
        private bool train()
        {
            string match = Path.Combine(batch.getFilePath(), "match.txt");
            // Short-circuiting means the neural filter is trained only if the batch loads and the
            // bio filter's training succeeds, both from a1File and match.txt.
            return batch.load() && batch.bf70.training(batch.a1File, match) && batch.nf70.training(batch.a1File, match);
        }

        /// <summary>
        /// g is used only to fetch the error message when an action returns false.
        /// </summary>
        private ToolStripMenuItem browser(string name, GUI_Key g, Func<bool> first, Func<bool> next, Func<bool> previous)
        {
            ToolStripMenuItem m = new ToolStripMenuItem(name);
            m.DropDownItems.Add("First", null, (s, e) => show(g, first));
            m.DropDownItems.Add("Next", null, (s, e) => show(g, next));
            m.DropDownItems.Add("Previous", null, (s, e) => show(g, previous));
            return m;
        }

        private void show(GUI_Key g, Func<bool> f)
        {
            // Success prints nothing; only a false result appends the browser's message.
            if (!f()) h80.appendText(g.getMessage() + "\n");
        }

        private bool first(GUI_Key g)
        {
            // setLists runs before Button_First so the first image comes from the list just set.
            g.setLists();
            return g.Button_First(true);
        }

        // the key browser: the images of the key folder, or the key file alone with its segment
        private InputList keyList()
        {
            TranaAppletParameters p = batch.getParameter();
            string k = p.keyImage_absolutePath;
            // A folder path lists every image in it, with null if setDirList fails, while any
            // other path becomes a one-image list.
            if (Directory.Exists(k))
            {
                InputModule m = new InputModule(display);
                return m.setDirList(k) ? m.getList() : null;
            }
            // The single entry takes its ID from the file name and its segment rectangle from the
            // key-image parameters.
            InputList l = new InputList();
            l.imageAbsoultePath = new[] { k };
            l.imageID = new[] { h80.getIDFromFileName(h80.getFileName(k)) };
            l.imageName = new[] { h80.getFileName(k) };
            l.imagePath = new[] { h80.getDirectory(k) };
            l.imageX = new[] { p.keyImage_segmentX };
            l.imageY = new[] { p.keyImage_segmentY };
            l.imageW = new[] { p.keyImage_segmentXlength };
            l.imageH = new[] { p.keyImage_segmentYLength };
            return l;
        }

        // the search browser: the batch's search source through InputModule
        private InputList searchList()
        {
            InputModule m = new InputModule(display);
            // Returns null when the search source can't be set.
            return batch.getMylayer().setSearchSource(m) ? m.getList() : null;
        }
    }
}
