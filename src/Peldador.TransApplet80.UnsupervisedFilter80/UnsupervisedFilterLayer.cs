/*
 * Holds the state behind UnsupervisedFilter and turns each kind of match request into a call on
 * the matching engine. The data class builds an image library, a matching engine and a helper on
 * the owner's display, links the library into the engine, and clamps the signature type and output
 * flags. The exposed layer reduces its inputs step by step: file paths become Bitmaps, Bitmaps
 * become signatures through the owner's signatureFilter, and signatures go to the engine. Caught
 * failures are written to the owner's text output and come back as a new, empty Results_1N or as
 * false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.MatchingEngineUS80;
using Peldador.TransApplet80.ImageSignature80;

namespace Peldador.TransApplet80.UnsupervisedFilter80
{
    /// <summary>
    /// Data layer for unsupervised filter.
    /// </summary>
    class UnsupervisedFilterLayerData
    {
        internal ImageLibrary imgLib;
        internal MatchingEngineUS80.MatchingEngineUS80 me;
        internal Helper80.Helper80 basic;

        internal int unsupervisedFilter = 20;
        //Output config...
        public int iShowFile = 1, iShowScore = 1;

        internal int unsupervisedFilterMode = 0;

        /// <summary>
        /// Back-reference to the owning filter, which supplies the display, the canPrint flag, the
        /// signatureFilter and the text output used by every method here.
        /// </summary>
        internal UnsupervisedFilter a;
        public UnsupervisedFilterLayerData(UnsupervisedFilter a1)
        {
            a = a1;
            imgLib = new ImageLibrary(a.display);
            me = new MatchingEngineUS80.MatchingEngineUS80(a.display);
            basic = new Helper80.Helper80(a.display);
            // Links the library into the engine, so the signatures that findMatch1N loads into
            // imgLib are the ones me.findMatch_US searches.
            me.setLibrary(imgLib);
        }

        /// <summary>
        /// Determine wether to print the score part to the File or not.
        /// </summary>
        /// <param name="x"></param>
        public void setUnsupervisedFilterShowFile(int x)
        {
            // Only 0 and 1 are kept; any other value, such as 5 or -1, becomes 1, so the file
            // output is shown by default. Each call also prints the resulting state.
            if (x == 0 || x == 1)
            {
                iShowFile = x;
            }
            else
            {
                iShowFile = 1;
            }
            if (iShowFile == 1)
            {
                a.appendText("UnsupervisedFilter:  show output file!\n");
            }
            else
            {
                a.appendText("UnsupervisedFilter: do not show output file!\n");
            }
        }

        public int getUnsupervisedFilterShowFile() { return iShowFile; }

        /// <summary>
        /// Determine wether to print the score part to the screen or file.
        /// </summary>
        /// <param name="x"></param>
        public void setUnsupervisedFilterShowScore(int x)
        {
            // Out-of-range values fall back to 0 here, so a call with 5 hides the score; the
            // show-file setter falls back to 1 instead.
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
                a.appendText("UnsupervisedFilter:  show score!\n");
            }
            else
            {
                a.appendText("UnsupervisedFilter: do not show score!\n");
            }

        }

        public int getUnsupervisedFilterShowScore() { return iShowScore; }

        private int signatureType;
        public int getSignatureType() { return signatureType; }
        public void setSignatureType(int x)
        {
            // Clamps to the range 0..1: -3 becomes 0 and 7 becomes 1.
            if (x < 0) { signatureType = 0; }
            else if (x > 1) { signatureType = 1; }
            else { signatureType = x; }
            // The clamped value goes to both the library and the engine so they agree; the owner
            // passes its own argument to the signature filter separately.
            imgLib.setSignatureType(signatureType);
            me.setSignatureType(signatureType);
        }

    }

    /// <summary>
    /// Layer for internal computation before exposing to high level interface!
    /// </summary>
    class UnsupervisedFilterLayerLow : UnsupervisedFilterLayerData
    {
        public UnsupervisedFilterLayerLow(UnsupervisedFilter a1)
            : base(a1)
        {
        }
    }

    /// <summary>
    /// Exposed layer for outside interface!
    /// </summary>
    class UnsupervisedFilterLayer : UnsupervisedFilterLayerLow
    {
        public UnsupervisedFilterLayer(UnsupervisedFilter a1)
            : base(a1)
        {
        }
       
        public bool checkMatch(string match_txt)
        {
            if (a.canPrint)
            {
                setText("checkMatch (string match_txt)");
            }

            return true;
        }

        /// <summary>
        /// Two signatures to two signatures match!
        /// </summary>
        /// <param name="sig1"></param>
        /// <param name="sig2"></param>
        /// <returns></returns>
        public Results_1N findMatch11(ImageSignature80.ImageSignature80 sig1, ImageSignature80.ImageSignature80 sig2)
        {
            if (a.canPrint)
            {
                appendText("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)");
            }

            //Match 1:1, given 2 signatures of images in memory
            try
            {
                // Any exception from the engine is caught below and written out together with its
                // text, so the caller gets an empty result instead of an exception.
                return me.findMatch11_US(sig1, sig2);
            }
            catch (Exception e)
            {
                appendText("UnsupervisedFilter Matching Engine (UnsupervisedFilter70.UnsupervisedFilterlayer):\n" + e.ToString() + "\n");
                return new Results_1N();
            }
        }

        /// <summary>
        /// Assumes the left image and the right image are Bitmap type!
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public Results_1N findMatch11(Bitmap left, Bitmap right)
        {
            if (a.canPrint)
            {
                appendText("findMatch11 (Bitmap left, Bitmap right)");
            }

            // A null Bitmap returns an empty result before any signature work is done.
            if (left == null || right == null)
            {
                appendText("Invalid input image paths!\n");
                return new Results_1N();
            }

            ImageSignature80.ImageSignature80 sig1, sig2;

            try
            {
                // Any exception here, including one raised through a null signatureFilter, is
                // caught and ends in the empty result.
                sig1 = a.signatureFilter.getSignature(left);
                sig2 = a.signatureFilter.getSignature(right);

            }
            catch
            {
                appendText("Invalid input image paths!\n");
                return new Results_1N();
            }

            return findMatch11(sig1, sig2);

        }

        public Results_1N findMatch11(string path1, string path2)
        {
            if (a.canPrint)
            {
                appendText("findMatch11 (string path1, string path2)");
            }

            Bitmap left = null, right = null;

            try
            {
                // If the second Bitmap fails to load, the first is disposed in the catch block;
                // right is still null there because its constructor is the last statement in the
                // try block.
                left = new Bitmap(path1);
                right = new Bitmap(path2);

            }
            catch
            {
                if (left != null) left.Dispose();
                appendText("Invalid input image paths!\n");
                return new Results_1N();
            }

            string rightDir = basic.getDirectory(path2);
            string rightFileName = basic.getFileName(path2);
            string rightID = basic.getIDFromFileName(rightFileName);

            // Both Bitmaps are disposed once the comparison returns; their signatures are computed
            // inside the call, so the images are no longer needed after it.
            using (left)
            using (right)
                return findMatch11(left, right);
        }

        public Results_1N findMatch1N(ImageSignature80.ImageSignature80 sig, string a1File, string b1File)
        {
            try
            {
                if (a.canPrint)
                {
                    appendLine("findMatch1N (I_SignatureGenerator sig, string a1File, string b1File)");
                }

                // Loads the a1File signatures into imgLib, which the engine was given in the
                // constructor. If the load reports failure, an empty result comes back without a
                // search.
                if (!imgLib.load(a1File)) return new Results_1N();

                return me.findMatch_US(sig);

            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return new Results_1N();
            }
        }


        private Results_1N findMatch1N(Bitmap keyImage, string localDir, string localFileName, string ID, string a1File, string b1File)
        {
            if (a.canPrint)
            {
                appendLine("findMatch1N (Bitmap keyImage, string localDir ,string localFileName ,string ID , string a1File, string b1File)");
            }

            ImageSignature80.ImageSignature80 sig;

            try
            {
                // The public findMatch1N overloads do not check signatureFilter for null, so a
                // missing filter shows up here as a caught exception and prints "Invalid input
                // image!".
                sig = a.signatureFilter.getSignature(keyImage);
            }
            catch
            {
                appendText("Invalid input image!\n");
                return new Results_1N();
            }

            // Labels the key signature before the search, with values derived from the key path or
            // with the "NA" placeholders from the Bitmap overload.
            sig.setID(ID);
            sig.setImagePath(localDir);
            sig.setImageName(localFileName);

            return findMatch1N(sig, a1File, b1File);

        }

        public Results_1N findMatch1N(string keyPath, string a1File, string b1File)
        {
            if (a.canPrint)
            {
                appendLine("findMatch1N (string keyPath, string a1File, string b1File)");
            }


            Bitmap keyImage = null;

            try
            {
                // Only the key image is opened here; a load failure returns an empty result before
                // any path parsing.
                keyImage = new Bitmap(keyPath);
            }
            catch
            {
                appendText("Invalid input image paths!\n");
                return new Results_1N();
            }


            // The helper splits the key path into its directory and file name, and derives the ID
            // from that file name.
            string localDir = basic.getDirectory(keyPath);
            string localFileName = basic.getFileName(keyPath);
            string ID = basic.getIDFromFileName(localFileName);


            // The key Bitmap is disposed once the search returns.
            using (keyImage)
                return findMatch1N(keyImage, localDir, localFileName, ID, a1File, b1File);
        }

        public Results_1N findMatch1N(Bitmap keyImage, string a1File, string b1File)
        {
            if (a.canPrint)
            {
                appendLine("findMatch1N (Bitmap keyImage, string a1File, string b1File)");
            }

            // A Bitmap has no path to derive values from, so all three labels are set to "NA".
            string localDir = "NA", localFileName = "NA", ID = "NA";
            return findMatch1N(keyImage, localDir, localFileName, ID, a1File, b1File);
        }

        /// <summary>
        /// This subroutine finds the matching between two signature files.
        /// </summary>
        /// <param name="a1File"></param>
        /// <param name="a2File"></param>
        /// <param name="b1File"></param>
        /// <returns></returns>
        public bool findMatchNM(string a1File, string a2File, string b1File)
        {
            try
            {
                if (a.canPrint)
                {
                    appendLine("findMatchNM (string a1File, string a2File, string b1File)");
                }

                // Returns true only when the engine reports success; a false result or any
                // exception gives false.
                if (!me.findMatchNM( a1File, a2File, b1File)) return false;
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// These helpers forward to the owner's MessageWindow; appendLine adds a trailing newline,
        /// which appendText does not.
        /// </summary>
        internal void appendText(string s)
        {
            a.appendText(s);
        }
        internal void appendLine(string s)
        {
            a.appendText(s + "\n");
        }
        internal void setText(string s)
        {
            a.setText(s);
        }
    }
}
