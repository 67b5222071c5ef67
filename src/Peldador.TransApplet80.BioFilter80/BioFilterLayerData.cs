/*
 * Holds the state shared by the layer classes: an image library, a matching engine, a training
 * object and a helper that all write to the outer filter's text box, plus display flags and the
 * signature type. The constructor links the library and training object into the engine, so later
 * engine calls see both. The setters correct out-of-range input and report the resulting setting
 * in the display.
 */
namespace Peldador.TransApplet80.BioFilter80
{
    using Peldador.TransApplet80.ImageLibrary80;
    using Peldador.TransApplet80.MatchingEngineBF80;
    using Peldador.TransApplet80.MatchingEngineTrainingBF80;

    using Peldador.TransApplet80.ImageSignature80;
    using Peldador.TransApplet80.Results_1N80;
    using Peldador.TransApplet80.Helper80;

    class BioFilterLayerData
    {
        internal ImageLibrary imgLib;
        internal MatchingEngineBF me;
        internal MatchingEngineTrainingBF80 bfTraining;

        internal Helper80 basic;

        internal BioFilter a; // Outer Interface

        private int signatureType;

        /// <summary>
        /// Every component is built before the links are made, so the engine receives finished
        /// objects.
        /// </summary>
        public BioFilterLayerData(BioFilter a1)
        {
            a = a1;
            imgLib = new ImageLibrary(a.display);
            me = new MatchingEngineBF(a.display);
            bfTraining = new MatchingEngineTrainingBF80(a.display);

            basic = new Helper80(a.display);
            me.setLibrary(imgLib);
            me.setBFTraining(bfTraining);
        }

        public int iShowFile = 1; // Print the result file or not
        public int iShowScore = 1;// Print the similarity scores on the image or not;

        public void setBioFilterShowFile(int x)
        {
            // Any value other than 0 or 1 falls back to 1; for example, 5 turns file output on.
            if (x == 0 || x == 1) { iShowFile = x; }
            else { iShowFile = 1; }

            if (iShowFile == 1) { a.appendText("BioFilter:  show output file!\n"); }
            else { a.appendText("BioFilter: do not show output file!\n"); }
        }

        public int getBioFilterShowFile()
        {
            return iShowFile;
        }

        public void setBioFilterShowScore(int x)
        {
            // Here an invalid value falls back to 0 instead; for example, 5 turns score display
            // off.
            if (x == 0 || x == 1) { iShowScore = x; }
            else { iShowScore = 0; }

            if (iShowScore == 1) { a.appendText("BioFilter:  show score!\n"); }
            else { a.appendText("BioFilter: do not show score!\n"); }
        }

        public int getBioFilterShowScore()
        {
            return iShowScore;
        }

        public int getSignatureType()
        {
            return signatureType;
        }

        public void setSignatureType(int x)
        {
            // The value is clamped into 0..1, so -3 becomes 0 and 7 becomes 1.
            if (x < 0) { signatureType = 0; }
            else if (x > 1) { signatureType = 1; }
            else { signatureType = x; }
            // The library and engine both receive the same clamped type, keeping them consistent.
            imgLib.setSignatureType(signatureType);
            me.setSignatureType(signatureType);
        }
    }
}
