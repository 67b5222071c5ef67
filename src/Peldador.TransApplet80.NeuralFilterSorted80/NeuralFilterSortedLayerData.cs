/*
 * Holds the state shared by every layer: the image library, matching engine, bio and neural
 * training objects, helper, owner, the show-file and show-score flags, and the signature type. The
 * constructor links the engine to the library and to both training objects before any matching
 * call can run. Library replacement and signature-type changes are pushed into the engine and
 * library.
 */
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.MatchingEngineSorted80;
using Peldador.TransApplet80.MatchingEngineTraining80;
using Peldador.TransApplet80.MatchingEngineTrainingBF80;

namespace Peldador.TransApplet80.NeuralFilterSorted80{
using Helper80 = global::Peldador.TransApplet80.Helper80.Helper80;
using MatchingEngineTraining80 = global::Peldador.TransApplet80.MatchingEngineTraining80.MatchingEngineTraining80;
using MatchingEngineTrainingBF80 = global::Peldador.TransApplet80.MatchingEngineTrainingBF80.MatchingEngineTrainingBF80;

class NeuralFilterSortedLayerData{
    internal ImageLibrary imgLib;
    internal MatchingEngine me;
    internal MatchingEngineTrainingBF80 bfTraining;
    internal MatchingEngineTraining80 nfTraining;
    internal Helper80 basic;
    internal NeuralFilterSorted owner;
    private int signatureType;
        
    public int iShowFile = 1;
    public int iShowScore = 1;

    public NeuralFilterSortedLayerData(NeuralFilterSorted owner1){
        owner = owner1;
        imgLib = new ImageLibrary(owner.display);
        me = new MatchingEngine(owner.display);
        // The bio training object is taken from the owner's bioFilter rather than created here.
        bfTraining = owner.bioFilter.getBT();
        nfTraining = new MatchingEngineTraining80(owner.display);
        basic = new Helper80(owner.display);

        // The engine receives the freshly created library; setLibrarySorted later swaps it for
        // another.
        me.setLibrarySorted(imgLib);
        me.setBFTraining(bfTraining);
        me.setNFTraining(nfTraining);
    }

    /// <summary>
    /// Replaces the stored reference and re-links the engine to it; the engine's answer is
    /// returned.
    /// </summary>
    internal bool setLibrarySorted(ImageLibrary imgLib1){
        imgLib = imgLib1;
        return me.setLibrarySorted(imgLib);
    }

        public void setNeuralFilterShowFile(int x){
            // Only 0 and 1 are kept; any other value, e.g. 5, switches the output off.
            if(x == 0 || x == 1)
                iShowFile = x;
            else
                iShowFile = 0;

            // The chosen state is announced regardless of canPrint.
            if(iShowFile == 1)
                owner.appendText("NeuralFilter:  show output file!\n");
            else
                owner.appendText("NeuralFilter: do not show output file!\n");
        }

        public int getNeuralFilterShowFile(){
            return iShowFile;
        }

        public void setNeuralFilterShowScore(int x){
            // Same rule as the file flag: 1 shows scores, and anything other than 0 or 1 becomes
            // 0.
            if(x == 0 || x == 1) {
                iShowScore = x;
            } else {
                iShowScore = 0;
            }

            if(iShowScore == 1)
                owner.appendText("NeuralFilter:  show score!\n");
            else
                owner.appendText("NeuralFilter: do not show score!\n");
        }

        public int getNeuralFilterShowScore(){
            return iShowScore;
        }

    public int getSignatureType() {
        return signatureType;
    }

    public void setSignatureType(int x) {
        // Clamps to 0 or 1: e.g. -3 becomes 0, 7 becomes 1, and 1 stays 1.
        if (x < 0) {
            signatureType = 0;
        } else if (x > 1) {
            signatureType = 1;
        }
        else {
            signatureType = x;
        }
        // The clamped value is pushed into the library held at this moment and into the engine.
        imgLib.setSignatureType(signatureType);
        me.setSignatureType(signatureType);
    }
}
}
