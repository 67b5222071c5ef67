/*
 * Exposes a public front end for training and running an image matcher, and forwards every
 * setting, training, matching and save/load call to one BioFilterLayer built in the constructor.
 * The layer's matching engine and training object hold the real state. Matching comes in three
 * shapes: a single pair of images or signatures (1:1), one key against a library file (1:N), and
 * whole files against each other (N:M), which reports only success or failure. Bitmap and path
 * inputs need an ImageSignatureFilter to turn images into signatures; without one, the 1:1 image
 * overloads return null. All messages go to a MessageWindow bound to the given RichTextBox.
 */
namespace Peldador.TransApplet80.BioFilter80
{
    using System.Drawing;

    using System.Windows.Forms;

    using Peldador.TransApplet80.Helper80;
    using Peldador.TransApplet80.ImageLibrary80;
    using Peldador.TransApplet80.MatchingEngineBF80;
    using Peldador.TransApplet80.MatchingEngineTrainingBF80;
    using Peldador.TransApplet80.ImageSignatureFilter80;

    using Peldador.TransApplet80.ImageSignature80;
    using Peldador.TransApplet80.Results_1N80;

    public class BioFilter : I_BioFilter
    {
        /// <summary>
        /// The same text box is handed to every helper the layer builds, so all components write
        /// their messages into one place.
        /// </summary>
        internal RichTextBox display;
        internal MessageWindow msg;

        public ImageSignatureFilter signatureFilter;
        internal BioFilterLayer nfLayer;

        /// <summary>
        /// When true, each traced entry point first writes its own signature to the message window.
        /// It defaults to false.
        /// </summary>
        internal bool canPrint;
        /// <summary>
        /// setIsWindowsVersion copies this value into the message window, so the two agree only
        /// when changed through that method.
        /// </summary>
        internal bool isWindowsVersion = true;

        /// <summary>
        /// display must be assigned before the layer is created, because the BioFilterLayerData
        /// constructor reads a.display to build its library, engine, training object and helper.
        /// </summary>
        public BioFilter(ImageSignatureFilter signatureFilter1, RichTextBox display1)
        {   
            signatureFilter = signatureFilter1;
            display = display1;
            msg = new MessageWindow(display);
            nfLayer = new BioFilterLayer(this);
        }

        /// <summary>
        /// Without a signature filter, signature and file-based matching still work. The Bitmap and
        /// path overloads of findMatch11 return null. The Bitmap and path findMatch1N calls fail
        /// inside the layer and return an empty result.
        /// </summary>
        public BioFilter(RichTextBox display1)
        {
            signatureFilter = null;
            display = display1;
            msg = new MessageWindow(display);
            nfLayer = new BioFilterLayer(this);
        }

        public void setIsWindowsVersion(bool b) { isWindowsVersion = b; msg.IsWindowsVersion = b; }
        public void setPrintConsoleMessage(bool b) { msg.PrintConsoleMessage = b; }
        
        //BioFilter parameter setting
        
        public int getBioFilter()
        {
            // BioFilter, mode and fault-scale settings live on the training object, and these
            // pairs pass values through with no checks here.
            return nfLayer.bfTraining.getBioFilter();
        }
        
        public void setBioFilter(int x)
        {
            nfLayer.bfTraining.setBioFilter(x);
        }
        

        //BioFilter Mode setting:
        public void setBioFilterMode (int x)
        {
            nfLayer.bfTraining.setBioFilterMode (x);
        }
        public int getBioFilterMode ()
        {
            return nfLayer.bfTraining.getBioFilterMode();
        }
         
        
        
        public bool test()
        {    
            return nfLayer.test();
        }


        public void setBioFilterFaultScale (int x)
        {
            nfLayer.bfTraining.setBioFilterFaultScale (x);
        }
        public int getBioFilterFaultScale ()
        {
            return nfLayer.bfTraining.getBioFilterFaultScale();
        }



       



        /// <summary>
        /// Output type, threshold, sensitivity, blurring and relative score live on the matching
        /// engine instead, and are likewise forwarded unchecked.
        /// </summary>
        public void setBioOutputType (int x)
        {
            nfLayer.me.setNeuralOutputType(x);
        }

        public int getBioOutputType()
        {
            return nfLayer.me.getNeuralOutputType();
        }
        public void setThreshold(int x)
        {
            nfLayer.me.setThreshold(x);
        }
        public int getThreshold()
        {
            return nfLayer.me.getThreshold();
        }

        public void setSensitivity(int x)
        {
            nfLayer.me.setSensitivity(x);
        }
        public int getSensitivity()
        {
            return nfLayer.me.getSensitivity();
        }
        public void setBlurring(int x)
        {
            nfLayer.me.setBlurring(x);
        }
        public int getBlurring()
        {
            return nfLayer.me.getBlurring();
        }

        public void setUseRelativeScore(int x)
        {
            nfLayer.me.setUseRelativeScore(x);
        }

        public int getUseRelativeScore()
        {
            return nfLayer.me.getUseRelativeScore();
        }
        
        
        /// <summary>
        /// The show-file and show-score flags are kept on the layer, which replaces values other
        /// than 0 or 1.
        /// </summary>
        public void setBioFilterShowFile (int x)
        {
            nfLayer.setBioFilterShowFile (x);
        }

        public int getBioFilterShowFile()
        {
            return nfLayer.getBioFilterShowFile ();
        }

        public void setBioFilterShowScore(int x)
        {
            nfLayer.setBioFilterShowScore (x);
        }

        public int getBioFilterShowScore()
        {
            return nfLayer.getBioFilterShowScore();
        }

        // Outer: outer interface
        // nfLayer.me: Matching Engine
        // nfLayer.bfTraining: BFTraining

        public bool training (string a1_txt, string match_txt)
        {
            if (canPrint) { setText("training ( string a1_txt, string match_txt)"); }

            // The outcome is recorded through setIsTrained whether it is true or false, and is
            // then returned.
            bool a = nfLayer.training(a1_txt, match_txt);
            setIsTrained (a);
            return a;					
		}

        /// <summary>
        /// This overload is not part of I_BioFilter, and it writes the same trace text as the
        /// two-argument form.
        /// </summary>
        public bool training(string a1_txt, string match_txt, int tCode)
        {
            if (canPrint) { setText("training ( string a1_txt, string match_txt)"); }

            bool a = nfLayer.training(a1_txt, match_txt, tCode);
            setIsTrained(a);
            return a;
        }


        /// <summary>
        /// Returns the layer's own training object, not a copy, so changes made through it affect
        /// later matching.
        /// </summary>
        public MatchingEngineTrainingBF80 getBT()
        {
         
            return nfLayer.getBT();
        }
       
        public bool isTrained()
        {
            return nfLayer.bfTraining.isTrained();
        }

        /// <summary>
        /// A pair of signatures goes straight to the engine, so this overload works without a
        /// signature filter.
        /// </summary>
        public Results_1N findMatch11(ImageSignature80 sig1, ImageSignature80 sig2)
        {
            if (canPrint) { setText("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)"); }
            return nfLayer.findMatch11(sig1, sig2);
        }
        //standard method for finding the match score of a pair of images.
        public Results_1N findMatch11(Bitmap left, Bitmap right)
        {
            if (canPrint) { setText("findMatch11 (Bitmap left, Bitmap right)"); }
            // With no filter the bitmaps cannot become signatures, so null is returned instead of
            // an empty Results_1N; callers must handle both.
            if (signatureFilter == null) { return null; }
            return nfLayer.findMatch11(left, right);
        }

        public Results_1N findMatch11(string path1, string path2)
        {
            if (canPrint) { setText("findMatch11 (string path1, string path2)"); }
            if (signatureFilter == null) { return null; }
            return nfLayer.findMatch11(path1, path2);
        }

        /// <summary>
        /// The 1:N overloads have no null-filter guard and rely on the layer's catch blocks
        /// instead.
        /// </summary>
        public Results_1N findMatch1N(ImageSignature80 sig, string a1File, string b1File)
        {
            return nfLayer.findMatch1N(sig, a1File, b1File);
        }

		public Results_1N findMatch1N (string keyPath, string a1File, string b1File)
		{
            return nfLayer.findMatch1N (keyPath, a1File, b1File);
        }

        public Results_1N findMatch1N(Bitmap keyImage, string a1File, string b1File)
        {
            return nfLayer.findMatch1N(keyImage, a1File, b1File);
        }

		/// <summary>
		/// N:N is N:M with the same file passed as both the first and second arguments.
		/// </summary>
		public bool findMatchNN(string a1File, string b1File)
		{
		    return findMatchNM(a1File, a1File, b1File);
		}

        public bool findMatchNM(string a1File, string a2File, string b1File)
		{
            if (canPrint) { setText("findMatchNM (string a1File, string a2File, string b1File)"); }
            return nfLayer.findMatchNM(a1File, a2File, b1File);
		}		
        
       

        
        //New Parameter Setting Methods
        public bool setParameterM(int M)
        {
            // Each parameter setter returns the training object's answer on whether it accepted
            // the value.
            return nfLayer.bfTraining.setParameterM(M);
        }
        
        public bool setParameterRadius (int [] bound)
        {
            return nfLayer.bfTraining.setParameterRadius(bound);
	    }

        public bool setParameterRelativeRadius (int [] bound_percent)
        {
            return nfLayer.bfTraining.setParameterRelativeRadius(bound_percent);
        }
		
		public bool setParameterType (int [] bound_type)
        {
            return nfLayer.bfTraining.setParameterType(bound_type);
        }

        public bool setIsTrained(bool trainFlag)
        {
            return nfLayer.bfTraining.setIsTrained(trainFlag);
        }

        internal void appendText(string s) { msg.appendText (s); }
        internal void setText(string s) { msg.setText(s);  }



        /// <summary>
        /// The type is stored on the layer, which clamps it to 0 or 1.
        /// </summary>
        public int getSignatureType()
        {
            return nfLayer.getSignatureType();
        }

        public void setSignatureType(int x)
        {
            nfLayer.setSignatureType(x);
            // The filter receives the raw x, while the library and engine receive the clamped
            // value set by the layer.
            if (signatureFilter != null) { signatureFilter.setSignatureType(x); }
        }

        /// <summary>
        /// Save and load go to the matching engine, not the training object, with iCode passed on
        /// unchanged.
        /// </summary>
        public bool saveNFTraining (string filename, int iCode)
        {
             return nfLayer.me.saveNFTraining(filename, iCode);
        }

        public bool loadNFTraining(string filename, int iCode)
        {
            return nfLayer.me.loadNFTraining(filename, iCode);
        }

    }
}
