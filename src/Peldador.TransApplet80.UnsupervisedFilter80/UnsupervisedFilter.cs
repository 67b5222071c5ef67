using System.Windows.Forms;
using System.Drawing;

using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.MatchingEngineUS80;

namespace Peldador.TransApplet80.UnsupervisedFilter80
{
    /// <summary>
    /// This class is a set of unsupervised filters that determines if a given pair of images match.
    /// 
    /// Note:  findMatch11 (Similar to a 'Same' function:  This assumed that, both the left and the right image are in the memory!)
    ///         findMatch1N (Similar to a '1 to n' function:  This assumes that the signature for the left item is pre-computed!)
    /// 
    /// </summary>
    public class UnsupervisedFilter : I_UnsupervisedFilter
    {
        internal RichTextBox display;
        internal MessageWindow msg;

        //This is used for computating the feature signature
        public ImageSignatureFilter signatureFilter;
        internal UnsupervisedFilterLayer nfLayer;
        /// <summary>
        /// Defaults to false, so findMatch11 and findMatchNM write their trace line to the display
        /// only after something in this assembly sets it.
        /// </summary>
        internal bool canPrint=false;

        /// <summary>
        /// Initialization of the class given the signature filter for computing feature vectors.
        /// This should be called after the signatureFilter is instantiated!
        /// </summary>
        /// <param name="signatureFilter1"></param>
        /// <param name="display1"></param>
        public UnsupervisedFilter(ImageSignatureFilter signatureFilter1, RichTextBox display1)
        {
            signatureFilter = signatureFilter1;
            display = display1;
            msg = new MessageWindow(display);
            // The layer gets a reference back to this filter, so it is created after
            // signatureFilter, display and msg are assigned.
            nfLayer = new UnsupervisedFilterLayer(this);

        }

        /// <summary>
        /// Initiallization without knowing the signature Filter!
        /// </summary>
        /// <param name="display1"></param>
        public UnsupervisedFilter(RichTextBox display1)
        {
            // While this is null, the bitmap and path forms of findMatch11 return null and
            // setSignatureType updates only the layer. The field is public, so a filter can be
            // assigned later.
            signatureFilter = null;
            display = display1;
            msg = new MessageWindow(display);
            nfLayer = new UnsupervisedFilterLayer(this);
        }

        /// <summary>
        /// The filter settings live in the layer, and these accessors only forward to it. Nothing
        /// is cached here, so a get always reads the layer's current value.
        /// </summary>
        public int getUnsupervisedFilter() { return nfLayer.unsupervisedFilter; }
        public void setUnsupervisedFilter(int x) { nfLayer.unsupervisedFilter = x; }

        /// <summary>
        /// Set the unsupervised filter mode.
        /// </summary>
        /// <param name="x"></param>
        public void setUnsupervisedFilterMode(int x) { nfLayer.unsupervisedFilterMode = x; }
        public int getUnsupervisedFilterMode() { return nfLayer.unsupervisedFilterMode; }

        /// <summary>
        /// Set the fault scale for unsupervised matching.
        /// </summary>
        /// <param name="x"></param>
        public void setUnsupervisedFilterFaultScale(int x) { nfLayer.me.setUnserpervisedScale(x); }
        public int getUnsupervisedFilterFaultScale() { return nfLayer.me.getUnserpervisedScale(); }

        /// <summary>
        /// //Set Threshold  for unsupervised matching.
        /// </summary>
        /// <param name="x"></param>
        public void setThreshold(int x) { nfLayer.me.setThreshold(x); }
        public int getThreshold() { return nfLayer.me.getThreshold(); }

        /// <summary>
        /// //Set sensitivity for unsupervised matching.
        /// </summary>
        /// <param name="x"></param>
        public void setSensitivity(int x) { nfLayer.me.setSensitivity(x); }
        public int getSensitivity() { return nfLayer.me.getSensitivity(); }

        /// <summary>
        /// //Set blurring for unsupervised matching.
        /// </summary>
        /// <param name="x"></param>
        public void setBlurring(int x) { nfLayer.me.setBlurring(x); }
        public int getBlurring() { return nfLayer.me.getBlurring(); }

        /// <summary>
        /// Set whether the matching engine uses relative scores.
        /// </summary>
        /// <param name="x"></param>
        public void setUseRelativeScore(int x) { nfLayer.me.setUseRelativeScore(x); }
        public int getUseRelativeScore() { return nfLayer.me.getUseRelativeScore(); }

        /// <summary>
        /// Determine wether to print to a file.
        /// </summary>
        /// <param name="x"></param>
        public void setUnsupervisedFilterShowFile(int x) { nfLayer.setUnsupervisedFilterShowFile(x); }
        public int getUnsupervisedFilterShowFile() { return nfLayer.getUnsupervisedFilterShowFile(); }

        /// <summary>
        /// Determine wether to print the score part to the screen or file.
        /// </summary>
        /// <param name="x"></param>
        public void setUnsupervisedFilterShowScore(int x) { nfLayer.setUnsupervisedFilterShowScore(x); }
        public int getUnsupervisedFilterShowScore() { return nfLayer.getUnsupervisedFilterShowScore(); }

        /// <summary>
        /// This should be the most commonly used interface!  Best for matching two images in memory!
        /// 
        /// findMatch11 (Similar to a 'Same' function:  This assumed that, both the left and the right items are in the memory!)
        /// </summary>
        /// <param name="sig1"></param>
        /// <param name="sig2"></param>
        /// <returns></returns>
        public Results_1N findMatch11(ImageSignature80.ImageSignature80 sig1, ImageSignature80.ImageSignature80 sig2)
        {
            // There is no signatureFilter check here, because both signatures are already computed
            // and go straight to the layer.
            if (canPrint)
            {
                setText("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)");

            }
            return nfLayer.findMatch11(sig1, sig2);
        }


        /// <summary>
        /// This function requires that the ImageSignatureFilter is previously constructed.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public Results_1N findMatch11(Bitmap left, Bitmap right)
        {
            if (canPrint)
            {
                setText("findMatch11 (Bitmap left, Bitmap right)");

            }
            // Without a signature filter, the bitmaps cannot be turned into signatures, so null is
            // returned instead of throwing. Callers must check for null.
            if (signatureFilter == null)
            {
                return null;
            }
            else
            {
                return nfLayer.findMatch11(left, right);
            }
        }


        /// <summary>
        /// This function requires that the ImageSignatureFilter is previously constructed.
        /// </summary>
        /// <param name="path1"></param>
        /// <param name="path2"></param>
        /// <returns></returns>
        public Results_1N findMatch11(string path1, string path2)
        {
            if (canPrint)
            {
                setText("findMatch11 (string path1, string path2)");
            }
            // Same rule as the bitmap overload: without a signature filter the paths cannot be
            // turned into signatures, and the result is null.
            if (signatureFilter == null)
            {
                return null;
            }
            else
            {
                return nfLayer.findMatch11(path1, path2);
            }

        }

        /// <summary>
        /// Find 1 to N match with a given signature.
        /// </summary>
        /// <param name="sig"></param>
        /// <param name="a1File"></param>
        /// <param name="b1File"></param>
        /// <returns></returns>
        public Results_1N findMatch1N(ImageSignature80.ImageSignature80 sig, string a1File, string b1File)
        {
            // Unlike findMatch11, the findMatch1N overloads neither check signatureFilter nor
            // print a trace line. Every form is handed to the layer as it is.
            return nfLayer.findMatch1N(sig, a1File, b1File);
        }

        /// <summary>
        /// Find 1 to N match with a given key image path.
        /// </summary>
        /// <param name="keyPath"></param>
        /// <param name="a1File"></param>
        /// <param name="b1File"></param>
        /// <returns></returns>
        public Results_1N findMatch1N(string keyPath, string a1File, string b1File)
        {
            return nfLayer.findMatch1N(keyPath, a1File, b1File);
        }

        /// <summary>
        /// Find 1 to N match with a given key image.
        /// </summary>
        /// <param name="keyImage"></param>
        /// <param name="a1File"></param>
        /// <param name="b1File"></param>
        /// <returns></returns>
        public Results_1N findMatch1N(Bitmap keyImage, string a1File, string b1File)
        {
            return nfLayer.findMatch1N(keyImage, a1File, b1File);
        }

        /// <summary>
        /// A default same file compare (N to N).
        /// </summary>
        /// <param name="a1File"></param>
        /// <param name="b1File"></param>
        public bool findMatchNN(string a1File, string b1File)
        {
            // a1File is passed as both the first and the second file, so N to N is the N to M
            // match of a file against itself.
            return findMatchNM(a1File, a1File, b1File);
        }

        /// <summary>
        /// This subroutine finds the matching between two signature files.
        /// 
        /// findMatchNM (Similar to a 'N-to-M' function:  This assumes that the input signature files are prepared in the filter!)
        /// </summary>
        /// <param name="a1File"></param>
        /// <param name="a2File"></param>
        /// <param name="b1File"></param>
        public bool findMatchNM(string a1File, string a2File, string b1File)
        {
            if (canPrint)
            {
                setText("findMatchNM (string a1File, string a2File, string b1File)");
            }
            // The layer's result is returned unchanged.
            return nfLayer.findMatchNM(a1File, a2File, b1File);
        }

        /// <summary>
        /// Both helpers write through msg, which wraps the RichTextBox given to the constructor.
        /// </summary>
        internal void appendText(string s)
        {//This method printes to the screen...
            msg.appendText(s);
        }
        internal void setText(string s)
        {//This method printes to the screen...
            msg.setText(s);
        }

        public int getSignatureType() { return nfLayer.getSignatureType(); }
        /// <summary>
        /// The layer is updated first, then the signature filter if one is set, so both use the
        /// same type. With no filter, only the layer changes, and a filter assigned later keeps
        /// whatever type it already has.
        /// </summary>
        public void setSignatureType(int x) { nfLayer.setSignatureType(x);
                                              if (signatureFilter != null)
                                              {
                                                  signatureFilter.setSignatureType(x);
                                              }
                                            }
    }
}
