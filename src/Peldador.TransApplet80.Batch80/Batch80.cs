/*
 * Wraps a BatchLayer behind the I_Batch interface and forwards save, open, load, run and parameter
 * queries to it. Both constructors set the data file paths under the application's startup folder
 * and build the message helper and input reader on the given RichTextBox. They then store the
 * supplied processing components, create the BatchLayer with this instance, hand it the parameters
 * and let its abmta allocate its arrays. Messages and caught exceptions go to the RichTextBox
 * through h70. setFilePath can later move every data file path to another folder.
 */
namespace Peldador.TransApplet80.Batch80
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Peldador.TransApplet80.Helper80;
    using Peldador.TransApplet80.Input80;
    using Peldador.TransApplet80.NeuralFilter80;
    using Peldador.TransApplet80.ImageSignature80;
    using Peldador.TransApplet80.Results_1N80;
    using Peldador.TransApplet80.TransAppletParameters;
    using Peldador.TransApplet80.ImagePreProcessing80;
    using Peldador.TransApplet80.ImageProcessing80;
    using Peldador.TransApplet80.ReductionFilter80;
    using Peldador.TransApplet80.ImageSignatureFilter80;
    using Peldador.TransApplet80.UnsupervisedFilter80;
    using Peldador.TransApplet80.BioFilter80;
    using Peldador.TransApplet80.NeuralNet80;
    using Peldador.TransApplet80.NeuralNetTwo80;
    using Peldador.TransApplet80.NeuralFilterSorted80;

    public class Batch80 : I_Batch
    {
        /// <summary>
        /// Message sink for the RichTextBox; appendText and setText go through it, so it must exist
        /// before either is used.
        /// </summary>
        public Helper80 h70;
        public Input80 input;
        public ImageSignature80 imageSignature;
        public Results_1N results_1N;
        public ImagePreProcessing80 ipp70;
        public ImageProcessing80 ip70;
        public ReductionFilter80 rd70;
        public ImageSignatureFilter sf70;
        public UnsupervisedFilter us70;
        public BioFilter bf70;
        public NeuralFilter nf70;
        public NeuralNet80 nn70;
        public NeuralNetTwo80 nn70_2;
        public NeuralFilterSorted nfsorted80;
        /// <summary>
        /// Built by the constructors from this instance; every forwarding method below depends on
        /// it, though only save and save2011 check it for null.
        /// </summary>
        internal BatchLayer abmblayer;
        public BatchLayer getMylayer()
        {
            return this.abmblayer;
        }
        /// <summary>
        /// Data folder, always ending in a separator; the a1 to a5, b1 and c1 paths are rebuilt
        /// from it by setFilePath so they stay in the same folder.
        /// </summary>
        public string softwareDir;
        /// <summary>
        /// Startup folder without the data subfolder; setFilePath does not change it.
        /// </summary>
        public string softwareDir1;
        public string a1File;
        public string a2File;
        public string a3File;
        public string a4File;
        public string a5File;
        public string b1File;
        public string c1File;

        /// <summary>
        /// Same as the next constructor except that nfsorted80 is left unset.
        /// </summary>
        public Batch80(RichTextBox display3a, ImageSignature80 imageSignaturea, Results_1N results_1Na, ImagePreProcessing80 ipp70a, 
            ImageProcessing80 ip70a, ReductionFilter80 rd70a, ImageSignatureFilter sf70a, UnsupervisedFilter us70a, 
            BioFilter bf70a, NeuralFilter nf70a, NeuralNet80 nn70a, TranaAppletParameters tranAppletPara1)
        {
            // The paths are joined with a literal backslash here, while setFilePath uses
            // Path.Combine and the platform separator.
            this.softwareDir = Application.StartupPath + "\\data\\";
            this.softwareDir1 = Application.StartupPath;
            this.a1File = Application.StartupPath + "\\data\\a1.txt";
            this.a2File = Application.StartupPath + "\\data\\a2.txt";
            this.a3File = Application.StartupPath + "\\data\\a3.txt";
            this.a4File = Application.StartupPath + "\\data\\a4.txt";
            this.a5File = Application.StartupPath + "\\data\\a5.txt";
            this.b1File = Application.StartupPath + "\\data\\b1.txt";
            this.c1File = Application.StartupPath + "\\data\\c1.txt";
            // An exception while building components is written to the display instead of thrown,
            // so the object can come back with abmblayer still null.
            try
            {
                this.h70 = new Helper80(display3a);
                this.input = new Input80(display3a);
                this.imageSignature = imageSignaturea;
                this.results_1N = results_1Na;
                this.ipp70 = ipp70a;
                this.ip70 = ip70a;
                this.rd70 = rd70a;
                this.sf70 = sf70a;
                this.us70 = us70a;
                this.bf70 = bf70a;
                this.nf70 = nf70a;
                this.nn70 = nn70a;
                this.abmblayer = new BatchLayer(this);
                this.abmblayer.tranAppletPara = tranAppletPara1;
                // Runs after tranAppletPara is assigned; it fills the abmta arrays whose names and
                // values getExecutionCodeName and getExecutionCodeValue return.
                this.abmblayer.abmta.createArrays();
            }
            catch (Exception e)
            {
                this.appendText(e.ToString() + "\n");
            }
        }

        /// <summary>
        /// Takes an extra NeuralFilterSorted and stores it in nfsorted80; otherwise identical to
        /// the constructor above.
        /// </summary>
        public Batch80(RichTextBox display3a, ImageSignature80 imageSignaturea, Results_1N results_1Na, ImagePreProcessing80 ipp70a, ImageProcessing80 ip70a, ReductionFilter80 rd70a, ImageSignatureFilter sf70a, UnsupervisedFilter us70a, BioFilter bf70a, NeuralFilter nf70a, NeuralFilterSorted nfsorted80a, NeuralNet80 nn70a, TranaAppletParameters tranAppletPara1)
        {
            this.softwareDir = Application.StartupPath + "\\data\\";
            this.softwareDir1 = Application.StartupPath;
            this.a1File = Application.StartupPath + "\\data\\a1.txt";
            this.a2File = Application.StartupPath + "\\data\\a2.txt";
            this.a3File = Application.StartupPath + "\\data\\a3.txt";
            this.a4File = Application.StartupPath + "\\data\\a4.txt";
            this.a5File = Application.StartupPath + "\\data\\a5.txt";
            this.b1File = Application.StartupPath + "\\data\\b1.txt";
            this.c1File = Application.StartupPath + "\\data\\c1.txt";
            try
            {
                this.h70 = new Helper80(display3a);
                this.input = new Input80(display3a);
                this.imageSignature = imageSignaturea;
                this.results_1N = results_1Na;
                this.ipp70 = ipp70a;
                this.ip70 = ip70a;
                this.rd70 = rd70a;
                this.sf70 = sf70a;
                this.us70 = us70a;
                this.bf70 = bf70a;
                this.nf70 = nf70a;
                this.nfsorted80 = nfsorted80a;
                this.nn70 = nn70a;
                this.abmblayer = new BatchLayer(this);
                this.abmblayer.tranAppletPara = tranAppletPara1;
                this.abmblayer.abmta.createArrays();
            }
            catch (Exception e)
            {
                this.appendText(e.ToString() + "\n");
            }
        }

        /// <summary>
        /// Returns false with "Internal Error!" when construction left no layer, and turns any
        /// exception from the layer's save into a logged false.
        /// </summary>
        public bool save(int i)
        {
            if (this.abmblayer == null)
            {
                this.appendText("Internal Error!\n");
                return false;
            }
            try
            {
                return this.abmblayer.save(i);
            }
            catch (Exception e)
            {
                this.appendText(e.ToString() + "\n");
                return false;
            }
        }

        /// <summary>
        /// Same guard and error handling as save, calling the layer's save2011 instead.
        /// </summary>
        public bool save2011(int i)
        {
            if (this.abmblayer == null)
            {
                this.appendText("Internal Error!\n");
                return false;
            }
            try
            {
                return this.abmblayer.save2011(i);
            }
            catch (Exception e)
            {
                this.appendText(e.ToString() + "\n");
                return false;
            }
        }

        /// <summary>
        /// Returns true in every case, whatever state the layer is in.
        /// </summary>
        public bool getExecutionCodeStatus()
        {
            return true;
        }

        /// <summary>
        /// An exception is reported twice, in the display and in a message box, and the method then
        /// returns false.
        /// </summary>
        public bool open(int i)
        {
            try
            {
                return this.abmblayer.open(i);
            }
            catch (Exception e)
            {
                this.appendText(e.ToString() + "\n");
                MessageBox.Show(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// load, loadLite and run catch nothing here, so exceptions from the layer reach the
        /// caller.
        /// </summary>
        public bool load()
        {
            return this.abmblayer.load();
        }

        public bool loadLite()
        {
            return this.abmblayer.loadLite();
        }

        public bool run()
        {
            return this.abmblayer.run();
        }

        public TranaAppletParameters getParameter()
        {
            return this.abmblayer.tranAppletPara;
        }

        /// <summary>
        /// Loads example number x by calling open with the same number.
        /// </summary>
        public bool example(int x)
        {
            return this.open(x);
        }

        public void setExecutionCode(int x)
        {
            this.abmblayer.setExecutionCode(x);
        }

        public int getExecutionCode()
        {
            return this.abmblayer.tranAppletPara.executionCode;
        }

        /// <summary>
        /// Returns false and leaves every path unchanged when the trimmed folder does not exist.
        /// Example: " C:\d " is trimmed to "C:\d", gets a separator to become "C:\d\", and a1File
        /// becomes "C:\d\a1.txt".
        /// </summary>
        public bool setFilePath(string s)
        {
            string s1 = s.Trim();
            if (!Directory.Exists(s1))
            {
                return false;
            }
            this.softwareDir = s1;
            if (!this.softwareDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                this.softwareDir = this.softwareDir + Path.DirectorySeparatorChar;
            }
            this.a1File = Path.Combine(this.softwareDir, "a1.txt");
            this.a2File = Path.Combine(this.softwareDir, "a2.txt");
            this.a3File = Path.Combine(this.softwareDir, "a3.txt");
            this.a4File = Path.Combine(this.softwareDir, "a4.txt");
            this.a5File = Path.Combine(this.softwareDir, "a5.txt");
            this.b1File = Path.Combine(this.softwareDir, "b1.txt");
            this.c1File = Path.Combine(this.softwareDir, "c1.txt");
            this.appendText("New software data folder is: " + this.softwareDir + "\n");
            return true;
        }

        public string getFilePath()
        {
            return this.softwareDir;
        }

        /// <summary>
        /// Returns the abmta array itself rather than a copy, so changes made by the caller are
        /// seen by the layer.
        /// </summary>
        public string[] getExecutionCodeName()
        {
            return this.abmblayer.abmta.executionCodeName;
        }

        public int[] getExecutionCodeValue()
        {
            return this.abmblayer.abmta.executionCodeValue;
        }

        public string getInfomation()
        {
            return "Peldador.TransApplet";
        }

        public string toString()
        {
            return "http://www.imaging-vendor.example";
        }

        public void appendText(string s)
        {
            this.h70.appendText(s);
        }

        public void setText(string s)
        {
            this.h70.setText(s);
        }

        /// <summary>
        /// Unlike open, this takes no index and passes straight to the layer without catching
        /// exceptions.
        /// </summary>
        public bool loadExample()
        {
            return this.abmblayer.loadExample();
        }
    }
}
