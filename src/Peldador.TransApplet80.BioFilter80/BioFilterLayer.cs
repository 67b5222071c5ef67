/*
 * Carries out the front end's training and matching requests using the inherited image library,
 * engine and training object. Path inputs are loaded into Bitmaps, Bitmaps become signatures
 * through the outer object's signature filter, and signatures go to the matching engine. Matching
 * failures are caught and logged through the outer object, and the method returns an empty
 * Results_1N or false instead of throwing. 1:N matching first loads a library file into the image
 * library that the engine was linked to at construction. Bitmaps created here from paths are
 * disposed once matching returns.
 */
namespace Peldador.TransApplet80.BioFilter80
{
    using System;

    using System.Drawing;

    using Peldador.TransApplet80.ImageLibrary80;
    using Peldador.TransApplet80.MatchingEngineBF80;
    using Peldador.TransApplet80.MatchingEngineTrainingBF80;
    
    using Peldador.TransApplet80.ImageSignature80;
    using Peldador.TransApplet80.Results_1N80;
    using Peldador.TransApplet80.Helper80;

    class BioFilterLayer : BioFilterLayerLow
    {
        public BioFilterLayer(BioFilter a1) : base (a1) { }

        /// <summary>
        /// Only writes a trace and reports true for any input.
        /// </summary>
        public bool checkMatch(string match_txt)
        {
            if (a.canPrint) { setText("checkMatch (string match_txt)"); }
            return true;
        }

        /// <summary>
        /// Reports true unconditionally.
        /// </summary>
        public bool test()
        {
            return true;
        }

        public bool training(string a1_txt, string match_txt)
        {
            if (a.canPrint) { setText("training ( string a1_txt, string match_txt)"); }
            // Failure is logged in the display and also returned to the caller.
            bool b =      bfTraining.train(a1_txt, match_txt);
            if (!b) //training unsuccessful
            {
                appendText("BioFilter: training fails!");
            }
            return b;
        }

        public bool training(string a1_txt, string match_txt, int tCode)
        {
            if (a.canPrint) { setText("training ( string a1_txt, string match_txt)"); }
            bool b =      bfTraining.train(a1_txt, match_txt, tCode);
            if (!b) //training unsuccessful
            {
                appendText("BioFilter: training fails!");
            }
            return b;
        }

        public MatchingEngineTrainingBF80 getBT()
        {
            return bfTraining;
        }

        public Results_1N findMatch11(ImageSignature80 sig1, ImageSignature80 sig2)
        {
            // Matching traces are appended, while the training traces above replace the display
            // text.
            if (a.canPrint) { appendText("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)"); }
        
            // Any engine exception is logged in full and turned into an empty result.
            try
            {
                return me.findMatch11_BF(sig1, sig2);
            }
            catch (Exception e)
            {
                appendText("BioFilter Matching Engine (BioFilter70.BioFilterlayer):\n" + e.ToString() + "\n");
                return new Results_1N();
            }
        }
        public Results_1N findMatch11(Bitmap left, Bitmap right)
        {
            if (a.canPrint) { appendText("findMatch11 (Bitmap left, Bitmap right)"); }

            // The message mentions paths even when bitmaps are passed in directly.
            if (left == null || right == null)
            {
                appendText("Invalid input image paths!\n");
                return new Results_1N();
            }
            ImageSignature80 a1;
            ImageSignature80 a2;

            // Errors from signature creation land here, including the exception raised when the
            // outer object has no signature filter.
            try
            {
                a1 = a.signatureFilter.getSignature (left);
                a2 = a.signatureFilter.getSignature (right);
            }
            catch { appendText("Invalid input image paths!\n");
                return new Results_1N(); }

            return findMatch11(a1, a2);
        }

        public Results_1N findMatch11(string path1, string path2)
        {
            if (a.canPrint) { appendText("findMatch11 (string path1, string path2)"); }

            Bitmap a1 = null;
            Bitmap a2 = null;
            // If the second path fails, the first Bitmap already exists and is disposed in the
            // catch; if the first path fails, a1 is still null.
            try
            {
                a1 = new Bitmap(path1);
                a2 = new Bitmap(path2);
            }
            catch { if (a1 != null) a1.Dispose(); appendText("Invalid input image paths!\n"); return new Results_1N(); }
            string localDir = basic.getDirectory(path2);
            string localFileName = basic.getFileName(path2);
            string ID = basic.getIDFromFileName(localFileName);

            // The Bitmap overload does not dispose its inputs, so both images are released here
            // after the result is built.
            Results_1N r = findMatch11(a1, a2);
            a1.Dispose();
            a2.Dispose();
            return r;
        }

        public Results_1N findMatch1N(ImageSignature80 sig, string a1File, string b1File)
        {
            try
            {
                if (a.canPrint) { appendLine("findMatch1N (I_SignatureGenerator sig, string a1File, string b1File)"); }
                // The library file must load first; if loading fails, an empty result is returned
                // and the engine is not called.
                if (!imgLib.load(a1File)) return new Results_1N();
               // The engine matches against the library just loaded, reached through the
               // setLibrary link made in the constructor.
               return me.findMatch_BF(sig);
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return new Results_1N();
            }
        }

        /// <summary>
        /// Builds the key signature, tags it with the given ID, directory and file name, and then
        /// runs the signature overload.
        /// </summary>
        Results_1N findMatch1N (Bitmap keyImage, string localDir, string localFileName, string ID, string a1File, string b1File)
        {
            if (a.canPrint) { appendLine("findMatch1N (Bitmap keyImage, string localDir ,string localFileName ,string ID , string a1File, string b1File)"); }
            ImageSignature80 signature;
            try
            {
                signature = a.signatureFilter.getSignature(keyImage);
            }
            catch { appendText("Invalid input image!\n"); return new Results_1N(); }
            // Reached only when signature creation succeeded, so signature is assigned here.
            signature.setID(ID);
            signature.setImagePath(localDir);
            signature.setImageName(localFileName);

            return findMatch1N(signature, a1File, b1File);
        }

        public Results_1N findMatch1N(string keyPath, string a1File, string b1File)
        {
            if (a.canPrint) { appendLine("findMatch1N (string keyPath, string a1File, string b1File)"); }
            Bitmap keyImage = null;
            try
            {
                keyImage = new Bitmap(keyPath);
            }
            catch { appendText("Invalid input image paths!\n"); return new Results_1N(); }
            // The directory, file name and an ID that Helper80 derives from the file name are
            // attached to the key signature.
            string localDir = basic.getDirectory(keyPath);
            string localFileName = basic.getFileName(keyPath);
            string ID = basic.getIDFromFileName(localFileName);

            Results_1N r = findMatch1N(keyImage, localDir, localFileName, ID, a1File, b1File);
            // The Bitmap made from keyPath is released after matching, whatever the result.
            keyImage.Dispose();
            return r;
        }

        public Results_1N findMatch1N(Bitmap keyImage, string a1File, string b1File)
        {
            if (a.canPrint) { appendLine("findMatch1N (Bitmap keyImage, string a1File, string b1File)"); }
            // A Bitmap key has no path, so the literal "NA" is passed as directory, file name and
            // ID.
            return findMatch1N (keyImage, "NA", "NA", "NA", a1File, b1File);
        }

        public bool findMatchNM(string a1File, string a2File, string b1File) 
        {
            // False comes back either when the engine reports failure or when it throws, and a
            // thrown exception is logged first.
            try
            {
                if (a.canPrint) { appendLine("findMatchNM (string a1File, string a2File, string b1File)"); }
                if (!me.findMatchNM(a1File, a2File, b1File)) return false;
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// These helpers route through the outer object's message window; appendLine adds a
        /// trailing newline.
        /// </summary>
        internal void appendText(string s) { a.appendText (s); }
        internal void appendLine(string s) { a.appendText(s +"\n"); }
        internal void setText(string s) { a.setText(s); }

    }
}
