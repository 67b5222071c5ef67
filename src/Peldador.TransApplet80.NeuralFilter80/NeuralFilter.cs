/*
 * Exposes image matching and neural-filter training through a public facade that hands every call
 * to an internal layer object. NeuralFilter is built from a signature filter (which may be null),
 * a BioFilter and a RichTextBox, and only then creates its layer. Building the layer reads the
 * parent's display and BioFilter. The layer builds the image library, matching engine, neural
 * training and score engine, reuses the BioFilter's training object, and wires them into the
 * matching engine. Layer methods catch exceptions from these components, write the message back
 * through the parent, and return an empty Results_1N, null or false instead.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.MatchingEngine80;
using Peldador.TransApplet80.MatchingEngineTrainingBF80;
using Peldador.TransApplet80.MatchingEngineTraining80;
using Peldador.TransApplet80.ScoreEngine;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.BioFilter80;

/// <summary>
/// NeuralFilter.cs: 
/// This file contains the following classes: 
///   NeuralFilterLayerData
///   NeuralFilterLayerLow
///   NeuralFilterLayer
///   NeuralFilter
/// 
/// NeuralFilter.cs: main object for the Library.  The NeuralFilter C# class implements the I_NeuralFilter interface. It contains an ImageSignatureFilter object, a BioFilter object, and an internal NeuralFilterLayer.
/// 
/// The NeuralFilterLayer provides the main training and matching procedures of a NeuralFilter object. It contains an ImageLibrary, a MatchingEngine, a MatchingEngineTrainingBF, a MatchingEngineTraining and a ScoreEngine. A NeuralFilterLayer object is implemented in terms of the NeuralFilterLayerLow and NeuralFilterLayerData objects.
/// 
/// The NeuralFilterLayerData object contains the persistent data for the NeuralFilterLayer object.
/// It also includes a reference to the parent NeuralFilter.
/// </summary>

/// First, the NeuralFilterLayerData class.
namespace Peldador.TransApplet80.NeuralFilter80
{
    /// <summary>
    /// Holds the components shared by the layer classes and the display settings, and keeps the
    /// back reference to the owning NeuralFilter so that output can be routed to its message
    /// window.
    /// </summary>
    internal class NeuralFilterLayerData
    {
        /// <summary>
        /// Library searched by the 1-N and N-1 matches; setLibrary or a successful load in a 1-N
        /// search can change what it holds.
        /// </summary>
        internal ImageLibrary imgLib;
        internal MatchingEngine me;
        /// <summary>
        /// Taken from the parent's BioFilter rather than created here, so training through this
        /// layer also changes the BioFilter's training state.
        /// </summary>
        internal MatchingEngineTrainingBF80.MatchingEngineTrainingBF80 bfTraining;
        internal MatchingEngineTraining80.MatchingEngineTraining80 nfTraining;
        internal ScoreEngine.ScoreEngine scoreEngine;
        internal Helper80.Helper80 h80;
        /// <summary>
        /// Owning facade, used for output, for the canPrint trace flag and for its signature
        /// filter.
        /// </summary>
        internal NeuralFilter parent;
        /// <summary>
        /// Kept in the range 0 to 1 by setSignatureType and zero until that is called.
        /// </summary>
        private int signatureType;

        /// <summary>
        /// Reads parent.display and parent.bioFilter, so the parent must assign both before
        /// constructing a layer or these reads fail or pass null along.
        /// </summary>
        public NeuralFilterLayerData(NeuralFilter parent1)
        {
            parent = parent1;
            imgLib = new ImageLibrary(parent.display);
            me = new MatchingEngine(parent.display);

            bfTraining = parent.bioFilter.getBT();
            nfTraining = new MatchingEngineTraining80.MatchingEngineTraining80(parent.display);

            scoreEngine = new ScoreEngine.ScoreEngine(parent.display);
            h80 = new Peldador.TransApplet80.Helper80.Helper80(parent.display);

            // Every search in the layer goes through the matching engine, so it has to hold the
            // same library, training objects and score engine as this class before any match runs.
            me.setLibrary(imgLib);
            me.setBFTraining(bfTraining);
            me.setNFTraining(nfTraining);
            me.setScoreEngine(scoreEngine);
        }
        /// <summary>
        /// Replaces the stored library and re-registers it with the matching engine; the engine's
        /// answer is returned, so false means the engine did not accept the new library.
        /// </summary>
        internal bool setLibrary(ImageLibrary imgLib1)
        {
            imgLib = imgLib1;
            return me.setLibrary(imgLib);
        }

        /// <summary>
        /// 1 means show the output file; starts at 1 and only holds 0 or 1 after a call to the
        /// setter.
        /// </summary>
        public int iShowFile = 1;
        /// <summary>
        /// Any value other than 0 or 1 turns the flag off, for example 5 or -1 both store 0, and
        /// the resulting state is reported to the parent's display.
        /// </summary>
        public void setNeuralFilterShowFile(int x)
        {
            if (x == 0 || x == 1)
            {
                iShowFile = x;
            }
            else
            {
                iShowFile = 0;
            }
            if (iShowFile == 1)
            {
                parent.appendText("NeuralFilter:  show output file!\n");
            }
            else
            {
                parent.appendText("NeuralFilter: do not show output file!\n");
            }
        }

        public int getNeuralFilterShowFile()
        {
            return iShowFile;
        }

        /// <summary>
        /// 1 means show the score; starts at 1, same 0 or 1 rule as iShowFile.
        /// </summary>
        public int iShowScore = 1;
        /// <summary>
        /// Same clamping as setNeuralFilterShowFile: 1 stores 1, 0 or any other value stores 0,
        /// then the state is printed.
        /// </summary>
        public void setNeuralFilterShowScore(int x)
        {
            if (x == 0 || x == 1)
            {
                iShowScore = x;
            }
            else
            {
                iShowScore = 0;
            }
            if (iShowScore == 1)
            {
                parent.appendText("NeuralFilter:  show score!\n");
            }
            else
            {
                parent.appendText("NeuralFilter: do not show score!\n");
            }
        }

        public int getNeuralFilterShowScore()
        {
            return iShowScore;
        }

        public int getSignatureType()
        {
            return signatureType;
        }

        /// <summary>
        /// Clamps into 0 to 1, for example -3 becomes 0 and 7 becomes 1, then passes the clamped
        /// value to the library and the matching engine so both read signatures of the same type.
        /// </summary>
        public void setSignatureType(int x)
        {
            if (x < 0)
            {
                signatureType = 0;
            }
            else if (x > 1)
            {
                signatureType = 1;
            }
            else
            {
                signatureType = x;
            }

            // Uses the current imgLib, so after setLibrary the new library receives the type, not
            // the one replaced.
            imgLib.setSignatureType(signatureType);
            me.setSignatureType(signatureType);
        }
    } //End of NeuralFilterLayerData class
}
/// Next, the NeuralFilterLayerLow object. It is just the NeuralFilterLayerData object.

namespace Peldador.TransApplet80.NeuralFilter80
{
/// <summary>
/// Adds nothing beyond a constructor that forwards the parent to the data class.
/// </summary>
class NeuralFilterLayerLow : NeuralFilterLayerData
{
    public NeuralFilterLayerLow(NeuralFilter parent1) : base(parent1){}

} // End of NeuralFilterLayerLow class
}
/// The fancy NeuralFilterLayer builds on the above by handling exceptions.

namespace Peldador.TransApplet80.NeuralFilter80
{
/// <summary>
/// Carries the training and matching operations; each one calls the matching engine or a training
/// object and turns a failure into a logged message plus a fallback return value.
/// </summary>
internal class NeuralFilterLayer:NeuralFilterLayerLow
    {
        public NeuralFilterLayer(NeuralFilter parent1)
            : base(parent1)
        {

        }

        /// <summary>
        /// Returns true for any argument; it only writes a trace when canPrint is set.
        /// </summary>
        public bool checkMatch(string match_txt)
        {

            if (parent.canPrint) appendLine("checkMatch (string match_txt)");

            return true;
        }

        /**           * Training a file       **/
        public bool training(string a1_txt, string match_txt)
        {
            if (parent.canPrint) appendLine("training ( string a1_txt, string match_txt)");
            bool b = bfTraining.train(a1_txt, match_txt);

            if (!b)
            {
                appendLine("NeuralFilter: biotraining fails!");
            }
            // Overwrites b, so the result reflects only neural training; if BioFilter training
            // fails and neural training succeeds, true is returned and the first failure shows
            // only in the log.
            b = nfTraining.train(a1_txt, match_txt);

            if (!b)
            {
                appendLine("NeuralFilter: neuraltraining fails!");
            }
            return b;
        }

        /**           * Training 2-file       **/
        public bool training(string a1_txt, string match_txt, int tCode)
        {
            if (parent.canPrint) appendLine("training ( string a1_txt, string match_txt)");
            bool b = bfTraining.train(a1_txt, match_txt, tCode);

            if (!b)
            {
                appendLine("NeuralFilter: biotraining fails!");
            }
            b = nfTraining.train(a1_txt, match_txt, tCode);

            if (!b)
            {
                appendLine("NeuralFilter: neuraltraining fails!");
            }
            return b;
        }

        /**           * Multiple Training       **/
        public bool multipleTraining(string foldername)
        {
            bool b = bfTraining.MultipleTrain(foldername);
            if (!b)
            {
                appendLine("NeuralFilter: biotraining fails!");
            }
            b = nfTraining.MultipleTrain(foldername);
            if (!b)
            {
                appendLine("NeuralFilter: neuraltraining fails!");
            }
            return b;
        }


        /**           * Retraining       **/
        public bool retraining(string a1_txt, string match_txt)
        {
            if (parent.canPrint) appendLine("training ( string a1_txt, string match_txt)");
            bool b = bfTraining.train(a1_txt, match_txt);

            if (!b)
                appendLine("NeuralFilter: biotraining fails!");

            b = nfTraining.retrain(a1_txt, match_txt);

            if (!b)
                appendLine("NeuralFilter: neuraltraining fails!");
            return b;
        }

        /**           * ReversTraining       **/
        public bool reverseTraining(string a1_txt, string match_txt)
        {

            if (parent.canPrint) appendLine("training ( string a1_txt, string match_txt)");
            bool b = bfTraining.reverseTrain(a1_txt, match_txt);

            if (!b)
                appendLine("NeuralFilter: biotraining fails!");

            b = nfTraining.reverseTrain(a1_txt, match_txt);

            if (!b)
                appendLine("NeuralFilter: neuraltraining fails!");

            return b;
        }

        /**
       * match11:  This is a 1-1 match of two images.
       */
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch11(ImageSignature80.ImageSignature80 sig1, ImageSignature80.ImageSignature80 sig2, int code)
        {
            if (parent.canPrint) appendLine("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)");

            try
            {
                // code is passed to the matching engine unchanged.
                return me.findMatch11(sig1, sig2, code);
            }
            catch (Exception e)
            {
                appendLine("NeuralFilter Matching Engine (NeuralFilter70.NeuralFilterlayer):" + "\n" + e.ToString() + "\n");
                return new Results_1N80.Results_1N();
            }
        }


        /**
         * match11:  This is a 1-1 match of two images.
         */
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch11(ImageSignature80.ImageSignature80 sig1, ImageSignature80.ImageSignature80 sig2)
        {
            if (parent.canPrint) appendLine("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)");

            try
            {
                return me.findMatch11(sig1, sig2);
            }
            catch (Exception e)
            {
                appendLine("NeuralFilter Matching Engine (NeuralFilter70.NeuralFilterlayer):" + "\n" + e.ToString() + "\n");
                return null;
            }
        }

        /**
       * debug11:  This is a 1-1 debug match of two images.
       */
        public Peldador.TransApplet80.Results_1N80.Results_1N debug11(ImageSignature80.ImageSignature80 sig1, ImageSignature80.ImageSignature80 sig2)
        {
            if (parent.canPrint) appendLine("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)");

            try
            {
                return me.debug11(sig1, sig2);
            }
            catch (Exception e)
            {
                appendLine("NeuralFilter Matching Engine (NeuralFilter70.NeuralFilterlayer):" + "\n" + e.ToString() + "\n");
                return null;
            }
        }

        /**
         * match11:  This is a 1-1 match of two images.
         */
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch11(Bitmap left, Bitmap right)
        {
            if (parent.canPrint) appendLine("findMatch11 (Bitmap left, Bitmap right)");

            // input bitmaps given as var "left" and "right"
            // checking if the bitmaps are really got loaded
            if (left == null || right == null)
            {
                appendLine("Invalid input image paths!\n");
                return new Results_1N80.Results_1N();
            }
            else
            {
                ImageSignature80.ImageSignature80 sig1;
                ImageSignature80.ImageSignature80 sig2;

                try
                {
                    // parent.signatureFilter can be null when the parent was built without one;
                    // the public NeuralFilter overloads return null before getting here in that
                    // case.
                    sig1 = parent.signatureFilter.getSignature(left);
                    sig2 = parent.signatureFilter.getSignature(right);
                }
                catch
                {
                    appendLine("Invalid input image paths!\n");
                    return new Results_1N80.Results_1N();
                }

                return findMatch11(sig1, sig2);
            }
        }

        /**
         * match11:  This is a 1-1 match of two images.
         */
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch11(string path1, string path2)
        {
            if (parent.canPrint) appendLine("findMatch11 (string path1, string path2)");

            Bitmap left = null;
            Bitmap right = null;

            try
            {
                left = new Bitmap(path1);
                right = new Bitmap(path2);
            }
            catch
            {
                // If the second load throws, the first bitmap already exists and is released here;
                // right is still null at that point.
                if (left != null) left.Dispose();
                appendLine("Invalid input image paths!\n");
                return new Results_1N80.Results_1N();
            }

            string folder = h80.getDirectory(path2);
            string file = h80.getFileName(path2);
            string thisID = h80.getIDFromFileName(file);

            // Both bitmaps are disposed once matching returns, whatever the result.
            using (left) using (right) return findMatch11(left, right);
        }



        /**
        * findMatch1N: This is a 1-n match:  we match a signature with file a1File.
        */
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1N(ImageSignature80.ImageSignature80 sig, string a1File, string b1File)
        {
            try
            {
                if (parent.canPrint) appendLine("findMatch1N (I_SignatureGenerator sig, string a1File, string b1File)");
                // The load goes into the same imgLib used by the overloads that take no file, so
                // later calls search whatever was loaded here.
                if (!imgLib.load(a1File)) return new Results_1N80.Results_1N();
                return me.findMatch(sig);
            }
            catch (Exception e)
            {
                   appendText(e.ToString() + "\n"); 
                return new Results_1N80.Results_1N();
            }
        }

        /// <summary>
        /// Searches the library as it stands, without loading a file; an exception gives an empty
        /// result.
        /// </summary>
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1N(ImageSignature80.ImageSignature80 sig)
        {
            try
            { 
                if (parent.canPrint) appendLine("findMatch1N (I_SignatureGenerator sig, string a1File, string b1File)");
                return me.findMatch(sig);
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return new Results_1N80.Results_1N();
            }
        }


        /// <summary>
        /// Same as the signature-only search, with code passed to the engine's findMatch.
        /// </summary>
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1N(ImageSignature80.ImageSignature80 sig, int code)
        {
            try
            {
                if (parent.canPrint) appendLine("findMatch1N (I_SignatureGenerator sig, string a1File, string b1File)");
                return me.findMatch(sig,code);
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return new Results_1N80.Results_1N();
            }
        }

        /**
        * findMatch1N: This is a 1-n match: We use the signature translated from Bitmap keyImage.
        */
        private Peldador.TransApplet80.Results_1N80.Results_1N findMatch1N(Bitmap keyImage, string localDir ,string localFileName ,string ID , string a1File, string b1File)
        {
            if (parent.canPrint) appendLine("findMatch1N (Bitmap keyImage, string localDir ,string localFileName ,string ID , string a1File, string b1File)");

            // checking if the bitmap is really got loaded
            ImageSignature80.ImageSignature80 sig;
            try
            {
                // A failure to build the signature is reported as an invalid image and gives an
                // empty result.
                sig = parent.signatureFilter.getSignature(keyImage);
            }
            catch
            {
                appendText("Invalid input image!\n");
                return new Results_1N80.Results_1N();
            }

            sig.setID(ID);
            sig.setImagePath(localDir);
            sig.setImageName(localFileName);

            return findMatch1N(sig, a1File, b1File);


        }


        /**
         * findMatch1N: This is a 1-n match: We use the signature of the keyPath file.
         */

        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1N(string keyPath, string a1File, string b1File)
        {
            string localDir, localFileName, ID;

            if (parent.canPrint) appendLine("findMatch1N (string keyPath, string a1File, string b1File)");

            Bitmap keyImage = null;
            try
            {
                // An unreadable or missing file gives an empty result before any library is
                // loaded.
                keyImage = new Bitmap(keyPath);
            }
            catch
            {
                appendText("Invalid input image paths!\n");
                return new Results_1N80.Results_1N();
            }
            localDir = h80.getDirectory(keyPath);

            localFileName = h80.getFileName(keyPath);

            ID = h80.getIDFromFileName(localFileName);

            using (keyImage) return findMatch1N(keyImage, localDir, localFileName, ID, a1File, b1File);
        }

        /**
         * findMatch1N: This is a 1-n match: We use the Bitmap keyImage.
         */
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1N(Bitmap keyImage, string a1File, string b1File)
        {
            if (parent.canPrint) appendLine("findMatch1N (Bitmap keyImage, string a1File, string b1File)");

            // set ID as NA when no string input of ID available, neither folder directory nor fileName

            return findMatch1N(keyImage, "NA", "NA", "NA", a1File, b1File);
        }


        /**
        * findMatch1NSort: not supported at this level; always returns null.
        */
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1NSort(string b1File)
        {
            if (parent.canPrint) appendLine("findMatch1NSort ( string b1File)");
            return null;
        }

        /**
        * findMatch1N: This is a 1-n match: This one has a search limit.
        */
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1N(ImageSignature80.ImageSignature80 sig, string a1File, string b1File, int searchLimit)
        {
            try
            {
                if (parent.canPrint) appendLine("findMatch1N (I_SignatureGenerator sig, string a1File, string b1File)");
                if (!imgLib.load(a1File)) return new Results_1N80.Results_1N();
                
                if (imgLib.getNumberOfSigutures() > searchLimit)
                {
                    appendText("The search Limit is: " + searchLimit + "\n");
                    appendText("The number of signature is: " + imgLib.getNumberOfSigutures() + "\n");
                    appendText("You need a larger version: sales@imagematch.example! \n");
                    return null;
                }
                else
                    return me.findMatch(sig);
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return new Results_1N80.Results_1N();
            }
        }

        /**
    * findMatch1N: This is a 1-n match: This one has a search limit.
    */
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1N(ImageSignature80.ImageSignature80 sig, string a1File, string b1File, int searchLimit,int code)
        {
            try
            {
                if (parent.canPrint) appendLine("findMatch1N (I_SignatureGenerator sig, string a1File, string b1File)");
                if (!imgLib.load(a1File)) return new Results_1N80.Results_1N();

                if (imgLib.getNumberOfSigutures() > searchLimit)
                {
                    appendText("The search Limit is: " + searchLimit + "\n");
                    appendText("The number of signature is: " + imgLib.getNumberOfSigutures() + "\n");
                    appendText("You need a larger version: sales@imagematch.example! \n");
                    return null;
                }
                else
                    return me.findMatch(sig,code);
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return new Results_1N80.Results_1N();
            }
        }


        /**
         * findMatchNM: This is a N-M match, which searches each a1File image to each a2File image.
         */
        public bool findMatchNM(string a1File, string a2File, string b1File)
        {
            try
            {
                if (parent.canPrint) appendLine("findMatchNM (string a1File, string a2File, string b1File)");
                if (!me.findMatchNM(a1File, a2File, b1File)) return false;
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /**
        * findMatchNM: This is a N-M match, which searches each a1File image to each a2File image.
        */
        public bool findMatchNM(string a1File, string a2File, string b1File,int code)
        {
            try
            {
                if (parent.canPrint) appendLine("findMatchNM (string a1File, string a2File, string b1File)");
                if (!me.findMatchNM(a1File, a2File, b1File,code)) return false;
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /**
         * findMatchNM: This is a N-1 match, which searches the library for each a1File image.
         */
        public bool findMatchNM(string a1File, string b1File)
        {
            try
            {
                if (parent.canPrint) appendLine("findMatchNM (string a1File,  string b1File)");
                if (!me.findMatchNM(a1File, imgLib, b1File)) return false;
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tagging counterpart of the N-1 match over the current library; an engine false or an
        /// exception gives false.
        /// </summary>
        public bool findTagNM(string a1File, string b1File)
        {
            try
            {
                if (parent.canPrint) appendLine("findMatchNM (string a1File,  string b1File)");
                if (!me.findTagNM(a1File, imgLib, b1File)) return false;
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the engine's Results_1N for tagging against the current library, or null if the
        /// engine throws.
        /// </summary>
        public Peldador.TransApplet80.Results_1N80.Results_1N findTagResultNM(string a1File, string b1File)
        {
            try
            {
                if (parent.canPrint) appendLine("findMatchNM (string a1File,  string b1File)");
                return me.findTagResultNM(a1File, imgLib, b1File);
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return null;
            }
        }


        /// <summary>
        /// Returns the N-M result object instead of a bool, or null if the engine throws.
        /// </summary>
        public Peldador.TransApplet80.Results_1N80.Results_1N findMatch_N_To_M(string a1File, string a2File, string b1File)
        {
            try
            {
                if (parent.canPrint) appendLine("findMatchNM (string a1File, string a2File, string b1File)");
                return me.findMatch_N_To_M(a1File, a2File, b1File);
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return null;
            }
        }

        ///*=================================================================
        //Output routines */

        internal void appendText(string s)
        {
            parent.appendText(s);
        }

        /// <summary>
        /// Adds a newline so each message from the layer ends its own line in the display.
        /// </summary>
        internal void appendLine(string s)
        {
            parent.appendText(s + "\n");
        }
        internal void setText(string s)
        {
            parent.setText(s);
        }
    }  // End of NeuralFilterLayer class
}
/// And finally, we have the NeuralFilter class

namespace Peldador.TransApplet80.NeuralFilter80
{
/// <summary>
/// Public entry point: holds the filters, the display and the layer, and forwards nearly every call
/// to the layer or to the components it holds.
/// </summary>
public class NeuralFilter : I_NeuralFilter {

    /// <summary>
    /// Passed to the message window and read by the layer's constructor to build every component.
    /// </summary>
    internal RichTextBox display;     //Display output messages
    internal MessageWindow msg;       //MessageWindow handles child and console messages
    /// <summary>
    /// May be null when the two-argument constructor was used; the bitmap and path matching methods
    /// check for that and return null.
    /// </summary>
    public ImageSignatureFilter80.ImageSignatureFilter signatureFilter;
    public BioFilter80.BioFilter bioFilter;
    internal NeuralFilterLayer nfLayer;

    /// <summary>
    /// When true, most methods write a trace of the call before running it.
    /// </summary>
    internal bool canPrint;           //For debugging purposes


    /// <summary>
    /// The getter reads only the message window; the setter copies the value to the message window,
    /// the library, the matching engine and both training objects so they all agree.
    /// </summary>
    public bool isWindowsVersion
    {
        get { return msg.IsWindowsVersion; }
        set
        {
            msg.IsWindowsVersion = value;
            nfLayer.imgLib.IsWindowsVersion = value;
            nfLayer.me.IsWindowsVersion = value;
            nfLayer.bfTraining.IsWindowsVersion = value;
            nfLayer.nfTraining.IsWindowsVersion = value;
        }
    }

    /****************************************************
     * Constructors
     */
    public NeuralFilter(ImageSignatureFilter80.ImageSignatureFilter signatureFilter1, BioFilter80.BioFilter bioFilter1, RichTextBox display1)
    {
        signatureFilter = signatureFilter1;
        bioFilter = bioFilter1;
        display = display1;
        msg = new MessageWindow(display);

        nfLayer = new NeuralFilterLayer(this);
    }

    /// <summary>
    /// Creates a facade with no signature filter, so only matches that take ready-made signatures
    /// or files of signatures can give results.
    /// </summary>
    public NeuralFilter(BioFilter80.BioFilter bioFilter1, RichTextBox display1)
    {
        signatureFilter = null;
        bioFilter = bioFilter1;
        display = display1;
        msg = new MessageWindow(display);

        nfLayer = new NeuralFilterLayer(this);
    }

    /// <summary>
    /// Switches console output on or off in the message window.
    /// </summary>
    public void setPrintConsoleMessage(bool b)
    {
        msg.PrintConsoleMessage = b;
    }

    /***************************************************
     * NeuralFilter and parameter routines
     */
    public int getNeuralFilter()
    {
        return nfLayer.nfTraining.getNeuralFilter();
    }

    public void setNeuralFilter(int x)
    {
        nfLayer.nfTraining.setNeuralFilter(x);
    }

    public void setNeuralFilterMode(int x)
    {
        nfLayer.nfTraining.setNeuralFilterMode(x);
    }

    public int getNeuralFilterMode()
    {
        return nfLayer.nfTraining.getNeuralFilterMode();
    }

    public void setNeuralFilterSize(int x)
    {
        nfLayer.nfTraining.setNeuralFilterSize(x);
    }

    public int getNeuralFilterSize()
    {
        return nfLayer.nfTraining.getNeuralFilterSize();
    }

    /// <summary>
    /// The public name says FaultScale but the value is the training object's neural filter scale.
    /// </summary>
    public void setNeuralFilterFaultScale(int x)
    {
        nfLayer.nfTraining.setNeuralFilterScale(x);
    }
    public int getNeuralFilterFaultScale()
    {
        return nfLayer.nfTraining.getNeuralFilterScale();
    }

    /// <summary>
    /// Names, output type, threshold, sensitivity, blurring, relative score and the cuts below live
    /// in the matching engine, not in the training object.
    /// </summary>
    public string[] getNeuralFilterNames()
    {
        return nfLayer.me.getNeuralFilterNames();
    }

    public void setNeuralOutputType(int x)
    {
        nfLayer.me.setNeuralOutputType(x);
    }

    public int getNeuralOutputType()
    {
        return nfLayer.me.getNeuralOutputType();
    }

    /* Threshold */
    public void setThreshold(int x)
    {
        nfLayer.me.setThreshold(x);
    }

    public int getThreshold()
    {
        return nfLayer.me.getThreshold();
    }

    /* Sensitivity */
    public void setSensitivity(int x)
    {
        nfLayer.me.setSensitivity(x);
    }

    public int getSensitivity()
    {
        return nfLayer.me.getSensitivity();
    }

    /* Blurring */
    public void setBlurring(int x)
    {
        nfLayer.me.setBlurring(x);
    }

    public int getBlurring()
    {
        return nfLayer.me.getBlurring();
    }

    /* useRelativeScore */
    public void setUseRelativeScore(int x)
    {
        nfLayer.me.setUseRelativeScore(x);
    }

    public int getUseRelativeScore()
    {
        return nfLayer.me.getUseRelativeScore();
    }

    /* Parameter13 */
    int Parameter13;
    public int getParameter13()
    {
        return Parameter13;
    }
    public void setParameter13(int x)
    {
        Parameter13 = x;
    }



    /* Library */
    public bool setLibrary(ImageLibrary imgLib1)
    {
        return nfLayer.setLibrary(imgLib1);
    }

    /* ShowFile */
    public void setNeuralFilterShowFile(int x)
    {
        nfLayer.setNeuralFilterShowFile(x);
    }

    public int getNeuralFilterShowFile()
    {
        return nfLayer.getNeuralFilterShowFile();
    }

    /* ShowScore */
    public void setNeuralFilterShowScore(int x)
    {
        nfLayer.setNeuralFilterShowScore(x);
    }

    public int getNeuralFilterShowScore()
    {
        return nfLayer.getNeuralFilterShowScore();
    }

    /*LowCut*/
    public int getLowCut()
    {
        return nfLayer.me.getLowCut();
    }

    public void setLowCut(int x)
    {
        nfLayer.me.setLowCut(x);
    }

    /*HighCut*/
    public int getHighCut()
    {
        return nfLayer.me.getHighCut();
    }

    public void setHighCut(int x)
    {
        nfLayer.me.setHighCut(x);
    }

    /*
     * Training methods
     */
    public bool training(string a1_txt, string match_txt)
    {
        if (canPrint) setText("training ( string a1_txt, string match_txt)");

        bool tnf = nfLayer.training(a1_txt, match_txt);
        nfLayer.nfTraining.setIsTrained(tnf);

        return tnf;
    }

    /*
    * multipleTraining
    */
    public bool multipleTraining(string foldername)
    {
        if (canPrint) setText(" multipleTraining(string foldername");

        bool tnf = nfLayer.multipleTraining( foldername);
        nfLayer.nfTraining.setIsTrained(tnf);

        return tnf;
    }


    /*
    * training
    */
    public bool training(string a1_txt, string match_txt, int tCode)
    {

        if (canPrint) setText("training ( string a1_txt, string match_txt)");

        bool tnf = nfLayer.training(a1_txt, match_txt, tCode);
        nfLayer.nfTraining.setIsTrained(tnf);

        return tnf;

    }

    /**
    * retraining
    */
    public bool retraining(string a1_txt, string match_txt)
    {


        if (canPrint) setText("retraining ( " + a1_txt + " , " + match_txt + ")\n");
        return nfLayer.retraining(a1_txt, match_txt);

    }

    /*
    * reverseTraining
    */
    public bool reverseTraining(string a1_txt, string match_txt)
    {

        if (canPrint) setText("reverseTraining ( string a1_txt, string match_txt)");
        return nfLayer.reverseTraining(a1_txt, match_txt);

    }

    /*
    * check if Neural Filter was loaded
    */
    public bool isTrained()
    {
        return nfLayer.nfTraining.isTrained();
    }

    /*
    * delete and save Neural Filter data
    */
    public bool DeleteTrainAndSave()
    {
        bool t1 = nfLayer.bfTraining.DeleteTrainAndSave();
        if (t1 == false) return false;

        return nfLayer.nfTraining.DeleteTrainAndSave();
    }

    /**************************
     * ScoreEnginE: setScoreEngine
     */
    public bool setScoreEngine(string fileName)
    {
        if (nfLayer.scoreEngine == null)
        {
            return false;
        }
        return nfLayer.scoreEngine.loadLibrary(fileName);
    }

    /// <summary>
    /// True only when a score library with at least one entry is loaded; a list whose getN() is 0
    /// counts as no score engine.
    /// </summary>
    public bool hasScoreEngine()
    {
        if (nfLayer.scoreEngine == null) return false;
        if (nfLayer.scoreEngine.lib == null) return false;
        if (nfLayer.scoreEngine.lib.getList() == null) return false;
        if (nfLayer.scoreEngine.lib.getList().getN() == 0) return false;

        return true;
    }


    /******************************************
     * 1-1 Match
     */

    public Peldador.TransApplet80.Results_1N80.Results_1N findMatch11(ImageSignature80.ImageSignature80 sig1, ImageSignature80.ImageSignature80 sig2,int code)
    {
        if (canPrint) setText("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)");
        return nfLayer.findMatch11(sig1, sig2, code);

    }

    /// <summary>
    /// Passes through; this overload can return null when the engine throws.
    /// </summary>
    public Peldador.TransApplet80.Results_1N80.Results_1N findMatch11(ImageSignature80.ImageSignature80 sig1, ImageSignature80.ImageSignature80 sig2)
    {
        if (canPrint) setText("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)");
        return nfLayer.findMatch11(sig1, sig2);

    }

    /******************************************
         * 1-1 debug
         */

    public Peldador.TransApplet80.Results_1N80.Results_1N debug11(ImageSignature80.ImageSignature80 sig1, ImageSignature80.ImageSignature80 sig2)
    {
        if (canPrint) setText("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)");
        return nfLayer.debug11(sig1, sig2);

    }

    /*
    * findMatch11()
    */
    public Peldador.TransApplet80.Results_1N80.Results_1N findMatch11(Bitmap left, Bitmap right)
    {
        if (canPrint) setText("findMatch11 (Bitmap left, Bitmap right)");

        if (signatureFilter == null)
        {
            return null;
        }

        return nfLayer.findMatch11(left, right);
    }

    /*
    * findMatch11()
    */
    public Peldador.TransApplet80.Results_1N80.Results_1N findMatch11(string path1, string path2)
    {
        if (canPrint) setText("findMatch11 (string path1, string path2)");

        if (signatureFilter == null)
        {
            return null;
        }
        return nfLayer.findMatch11(path1, path2);
    }




    /*********************************************
    * 1-n Match
    */
    /*
    * findMatch1N: This is a 1-n match:  we match a signature with file a1File.
    */
    public Peldador.TransApplet80.Results_1N80.Results_1N  findMatch1N(ImageSignature80.ImageSignature80 sig, string a1File, string b1File)
    {
        return nfLayer.findMatch1N(sig, a1File, b1File);
    }

    /// <summary>
    /// Searches the library as currently loaded.
    /// </summary>
    public Peldador.TransApplet80.Results_1N80.Results_1N  findMatch1N(ImageSignature80.ImageSignature80 sig)
    {


        return nfLayer.findMatch1N(sig);
    }


    public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1N(ImageSignature80.ImageSignature80 sig,int code)
    {


        return nfLayer.findMatch1N(sig,code);
    }

    /*
    * findMatch1N: This is a 1-n match: This needs the path of the key image.
    */

    public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1N(string keyPath, string a1File, string b1File)
    {
        if (signatureFilter == null)
        {
            return null;
        }


        return nfLayer.findMatch1N(keyPath, a1File, b1File);
    }

    /*
    * findMatch1N: This is a 1-n match: This needs input of Bitmap.
    */

    public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1N(Bitmap keyImage, string a1File, string b1File)
    {
        if (signatureFilter == null)
        {
            return null;
        }

        return nfLayer.findMatch1N(keyImage, a1File, b1File);

    }

    /*
    * findMatch1NSort: passed on to the layer, which returns null.
    */
    public Peldador.TransApplet80.Results_1N80.Results_1N findMatch1NSort(string b1File)
    {
            return nfLayer.findMatch1NSort(b1File);



    }

    /*
    * findMatch1N: This is a 1-n match: we match a1File with a Signature sig, with a search limit.
    */
    public Peldador.TransApplet80.Results_1N80.Results_1N  findMatch1N(ImageSignature80.ImageSignature80 sig, string a1File, string b1File, int searchLimit)
    {
        return nfLayer.findMatch1N(sig, a1File, b1File, searchLimit);

    }

    public Peldador.TransApplet80.Results_1N80.Results_1N  findMatch1N(ImageSignature80.ImageSignature80 sig, string a1File, string b1File, int searchLimit, int code)
    {
        return nfLayer.findMatch1N(sig, a1File, b1File, searchLimit,code);

    }

    /**
          * findMatchNN: This is a N-1 match, which searches 
          * the library for each a1File image.  
          */
    public bool findMatchNN(string a1File, string b1File)
    {       
           return nfLayer.findMatchNM(a1File, b1File);
    }

    /// <summary>
    /// Tags each entry of a1File against the current library; false on failure.
    /// </summary>
    public bool findTagNM(string a1File, string b1File)
    {
        return nfLayer.findTagNM(a1File, b1File);
    }

    public Peldador.TransApplet80.Results_1N80.Results_1N findTagResultNM(string a1File, string b1File)
    {
        return nfLayer.findTagResultNM(a1File, b1File);
    }



    /**
     * findMatchNM: This is a N-M match, which searches 
     * each a1File image to each a2File image.  
     */
    public bool findMatchNM(string a1File, string a2File, string b1File)
    {
        if (canPrint) setText("findMatchNM (string a1File, string a2File, string b1File)");

            return nfLayer.findMatchNM(a1File, a2File, b1File);
    }

    /**
    * findMatchNM: This is a N-M match, which searches 
    * each a1File image to each a2File image.  
    */
    public bool findMatchNM(string a1File, string a2File, string b1File,int code)
    {
        if (canPrint) setText("findMatchNM (string a1File, string a2File, string b1File)");

        return nfLayer.findMatchNM(a1File, a2File, b1File,code);
    }



    /**
         * findMatch_N_To_M: This is a N-M match, which searches 
         * each a1File image to each a2File image.  
         */
    public Peldador.TransApplet80.Results_1N80.Results_1N findMatch_N_To_M(string a1File, string a2File, string b1File)
    {
            return nfLayer.findMatch_N_To_M(a1File, a2File, b1File);

    }


    /// <summary>
    /// Parameter data and M and N are handed to the neural training object; the return values are
    /// those it gives.
    /// </summary>
    public bool setParameterData1(int[][] data1)
    {
        return nfLayer.nfTraining.setParameterData1(data1);
    }
    public bool setParameterData2(int[][] data2)
    {
        return nfLayer.nfTraining.setParameterData2(data2);
    }
    public int[][] getParameterData1()
    {
        return nfLayer.nfTraining.getParameterData1();
    }
    public int[][] getParameterData2()
    {
        return nfLayer.nfTraining.getParameterData2();
    }

    public bool setParameterM(int M)
    {
        return nfLayer.nfTraining.setParameterM(M);
    }
    public bool setParameterN(int N)
    {
        return nfLayer.nfTraining.setParameterN(N);
    }
    /// <summary>
    /// Sets the trained flag directly, bypassing training.
    /// </summary>
    public bool setIsTrained(bool trained1)
    {
        return nfLayer.nfTraining.setIsTrained(trained1);
    }

    public bool parameterTrain(int iNeurons, int iNeuralSize)
    {
        return nfLayer.nfTraining.parameterTrain(iNeurons, iNeuralSize);
    }

    public int getNeurons(int iInput)
    {
        return nfLayer.nfTraining.getNeurons(iInput);
    }

    /// <summary>
    /// Messages from this object and from the layer both end up in the message window.
    /// </summary>
    internal void appendText(string s)
    {
        msg.appendText( s);
    }

    internal void setText(string s)
    {
        msg.setText( s);
    }
    

    /**
     * signature type
     */
    public int getSignatureType()
    {
        return nfLayer.getSignatureType();
    }

    /// <summary>
    /// The layer clamps the type and passes it to the library and the matching engine; then the
    /// signature filter, when present, and the BioFilter receive x.
    /// </summary>
    public void setSignatureType(int x)
    {

        nfLayer.setSignatureType(x);
        if (signatureFilter != null)
            signatureFilter.setSignatureType(x);
        bioFilter.setSignatureType(x);
    }

    //save/load NFtrining;
    public bool saveNFTraining(string filename, int iCode)
    {
        return nfLayer.me.saveNFTraining(filename, iCode);

    }

    public bool loadNFTraining(string filename, int iCode)
    {
        return nfLayer.me.loadNFTraining(filename, iCode);

    }

}	// Done NeuralFilter.cs

}
