/*
 * Sits between the public NeuralFilterSorted wrapper and the shared matching engine and training
 * objects inherited from NeuralFilterSortedLayerData. Path overloads open bitmaps, bitmap
 * overloads turn them into signatures through the owner's signatureFilter, and signature overloads
 * call the engine. Failures at any stage are written to the owner's message window and come back
 * as an empty Results_1N or false rather than as exceptions. Training runs bio training and neural
 * training in turn against the same two text files.
 */
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.Results_1N80;
using System;
using System.Drawing;

namespace Peldador.TransApplet80.NeuralFilterSorted80{
    using ImageSignature80 = global::Peldador.TransApplet80.ImageSignature80.ImageSignature80;

    class NeuralFilterSortedLayer:NeuralFilterSortedLayerLow{
        public NeuralFilterSortedLayer(NeuralFilterSorted owner1):base(owner1){}

        /// <summary>
        /// Only logs when printing is enabled; match_txt is not examined, and the result is always
        /// true.
        /// </summary>
        public bool checkMatch(string match_txt) {
            if(owner.canPrint)
                appendLine("checkMatch (string match_txt)");
            return true;
        }

        public bool training(string a1_txt , string match_txt){
            if(owner.canPrint)
                appendLine("training ( string a1_txt, string match_txt)");

            // Both trainings always run, because the first result is stored before the second call
            // rather than short-circuited. A bio failure still lets neural training run, and both
            // failure messages can appear.
            bool b = bfTraining.train(a1_txt, match_txt);
            if(!b)
                appendLine("NeuralFilter: biotraining fails!");

            bool n = nfTraining.train(a1_txt, match_txt);
            if(!n)
                appendLine("NeuralFilter: neuraltraining fails!");

            // True only when both trainings succeeded.
            return b && n;
        }

        public Results_1N findMatch11 (ImageSignature80 sig1, ImageSignature80 sig2){
            if(owner.canPrint)
                appendLine("findMatch11 ( I_SignatureGenerator sig1, I_SignatureGenerator sig2)");

            // Any exception from the engine is logged with its stack text, and an empty Results_1N
            // is returned in its place.
            try{
                return me.findMatch11(sig1,sig2);
            } catch(Exception e) {
                appendLine("NeuralFilter Matching Engine (NeuralFilter70.NeuralFilterlayer):\n" + e.ToString() + "\n");
                return new Results_1N();
            }
        }

        public Results_1N findMatch11 (Bitmap left, Bitmap right){
            if (owner.canPrint)
                appendLine("findMatch11 (Bitmap left, Bitmap right)");
            // A null bitmap on either side returns an empty result before the signature filter is
            // called.
            if (left == null || right == null) {
                appendLine("Invalid input image paths!\n");
                return new Results_1N();
            }
            ImageSignature80 kSig, mSig;
            // If either signature cannot be computed, the whole comparison returns an empty
            // result.
            try {
                kSig = owner.signatureFilter.getSignature(left);
                mSig = owner.signatureFilter.getSignature(right);
            }
            catch {
                appendLine("Invalid input image paths!\n");
                return new Results_1N();

            }
            return findMatch11(kSig, mSig);
        }
        public Results_1N findMatch11 (string path1, string path2) {
            if (owner.canPrint)
                appendLine("findMatch11 (string path1, string path2)");

            // Both bitmaps start as null so the catch block can tell whether the first file opened
            // before the second one failed.
            Bitmap left = null;
            Bitmap right = null;

            try{
                left = new Bitmap(path1);
                right = new Bitmap(path2);
            }
            catch{
                // Reached when path1 opened but path2 threw; right is still null, so only left
                // needs disposing.
                if (left != null) left.Dispose();
                appendLine("Invalid input image paths!\n");
                return new Results_1N();
            }

            string localDir = basic.getDirectory(path2);
            string localFileName = basic.getFileName(path2);
            string ID = basic.getIDFromFileName(localFileName);

            // Both bitmaps are disposed after the bitmap overload returns, by which time their
            // signatures have already been computed.
            using (left)
            using (right)
                return findMatch11(left, right);
        }

        public Results_1N findMatch1N (ImageSignature80 sig,string a1File ,string b1File, int percent){
            try{
                if (owner.canPrint)
                    appendLine("findMatch1N (I_SignatureGenerator sig, string a1File, string b1File)");

                // a1File is loaded into the current library before every search; a failed load
                // returns an empty result without matching.
                if (!imgLib.load(a1File)) return new Results_1N();

                // percent is passed to the engine unchanged; the public wrappers supply 100 when
                // the caller gives none.
                return me.findMatch(sig, percent);
            }
            catch(Exception e){
                appendText(e.ToString() + "\n");
                return new Results_1N();
            }
        }
        /// <summary>
        /// Searches whatever library is already loaded, with no load step.
        /// </summary>
        public Results_1N findMatch1N (ImageSignature80 sig, int percent){
            try{
                if (owner.canPrint)
                    appendLine("findMatch1N (I_SignatureGenerator sig, string a1File, string b1File)");

                return me.findMatch(sig, percent);
            }
            catch(Exception e){
                appendText(e.ToString() + "\n");
                return new Results_1N();
            }
        }
        /// <summary>
        /// Shared core for bitmap searches: it computes the key signature, labels it with ID,
        /// directory and file name, then hands it to the signature overload, which loads a1File.
        /// </summary>
        private Results_1N findMatch1N (Bitmap keyImage, string localDir ,string localFileName ,string ID , string a1File, string b1File, int percent) {
        if (owner.canPrint)
            appendLine("findMatch1N (Bitmap keyImage, string localDir ,string localFileName ,string ID , string a1File, string b1File)");

        ImageSignature80 sig;
        try {
            sig = owner.signatureFilter.getSignature(keyImage);
        }
        catch{
            appendText("Invalid input image!\n");
            return new Results_1N();
        }
        // The directory goes into the image path and the bare file name into the image name.
        sig.setID(ID);
        sig.setImagePath(localDir);
        sig.setImageName(localFileName);
        return findMatch1N(
            sig, 
            a1File, 
            b1File,
            percent);
        }

        public Results_1N findMatch1N (string keyPath, string a1File, string b1File, int percent){
            if (owner.canPrint)
                appendLine("findMatch1N (string keyPath, string a1File, string b1File)");

            Bitmap keyImage = null;
            try {
                // An unreadable or missing key file returns an empty result before any library
                // load.
                keyImage = new Bitmap(keyPath);
            } catch {
                appendText("Invalid input image paths!\n");
                return new Results_1N();
            }

            // Directory, file name and ID are all derived from keyPath by the helper, so the
            // signature carries the key's own file details.
            string localDir = basic.getDirectory(keyPath);
            string localFileName = basic.getFileName(keyPath);
            string ID = basic.getIDFromFileName(localFileName); 

            // The key bitmap stays open only until the search returns.
            using (keyImage)
                return findMatch1N(
                    keyImage,
                    localDir ,
                    localFileName ,
                    ID ,
                    a1File, 
                    b1File,
                    percent);
        }
        public Results_1N findMatch1N (Bitmap keyImage, string a1File, string b1File, int percent){
            if (owner.canPrint)
                appendLine("findMatch1N (Bitmap keyImage, string a1File, string b1File)");

            // A bitmap has no file behind it, so directory, file name and ID are all labelled
            // "NA".
            return findMatch1N(
                keyImage, 
                "NA", //local directory
                "NA", //local file name
                "NA", //ID
                a1File, 
                b1File,
                percent);
        }

        public bool findMatchNM (string a1File, string a2File, string b1File){
            try{
                if (owner.canPrint)
                    appendLine("findMatchNM (string a1File, string a2File, string b1File)");
                // An engine result of false and a thrown exception both produce false; only the
                // engine's success yields true.
                if (!me.findMatchNM(a1File, a2File, b1File)) return false;
            } catch (Exception e) {
                appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        public bool findMatchNM (string a1File, string b1File){
            try{
                if (owner.canPrint)
                    appendLine("findMatchNM (string a1File,  string b1File)");
                // Passes the current imgLib as the second input; the public findMatchNN reaches
                // this overload.
                if (!me.findMatchNM(a1File, imgLib,b1File)) return false;
            } catch (Exception e) {
                appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// All output goes through the owner's message window, so every line lands in the same
        /// display.
        /// </summary>
        internal void appendText(string s) {
            owner.appendText(s);
        }

        /// <summary>
        /// Adds the trailing newline that appendText leaves to the caller.
        /// </summary>
        internal void appendLine(string s) {
            owner.appendText(s+"\n");
        }
        internal void setText(string s) {
            owner.setText(s);
        }
	}
}
