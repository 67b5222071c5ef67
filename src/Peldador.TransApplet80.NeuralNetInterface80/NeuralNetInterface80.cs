using Peldador.PolyApplet80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.UnsupervisedFilter80;

namespace Peldador.TransApplet80.NeuralNetInterface80
{
    /* NeuralNetInterface80 joins a NeuralNet80 (nn80) to its PolyApplet80 net (abm): training and
       search grids go in through NeuralNetInterface80Layer (myLayer), settings through
       abmNeuralLayerAbmHelperSeg, and the second-layer filters straight to the net. */
    public class NeuralNetInterface80 : I_NeuralNetInterface80
    {
        public Peldador.PolyApplet80.PolyApplet80 abm;
        public NeuralNet80.NeuralNet80 nn80;
        public NeuralNetInterface80Layer myLayer;
        internal abmNeuralLayerAbmHelperSeg abmHelper;
        // the representation's index (NeuralNet80's NeuralNetNames); each is the net's 100 x 100 grid
        private int representation;

        public NeuralNetInterface80(NeuralNet80.NeuralNet80 nn80a)
        {
            nn80 = nn80a;
            abm = new Peldador.PolyApplet80.PolyApplet80(new Helper80.Helper80(nn80a.display));
            abmHelper = new abmNeuralLayerAbmHelperSeg(abm);
            // This must come last. The layer's constructor hands this object to its base and at
            // once sets up the net's dimension, symmetry, image type, blurring and sensitivity, so
            // abm and nn80 must already be set.
            myLayer = new NeuralNetInterface80Layer(this);
        }

        // whichfile: 1 train, 2 retrain, 3 train the segment, 4 retrain the segment, 6 score a search grid
        public long entryPoint(int whichfile, int tempmode1, int[] Imgarray, int new_h, int new_w, int fCode)
        {
            // Returns 0 for any whichfile not listed above, and also when an exception is caught
            // and logged.
            return myLayer.datagenSeg(whichfile, tempmode1, Imgarray, new_h, new_w, fCode);
        }

        // the areas of a search grid that match the training
        public Results_1N newEntryPoint(int[] Imgarray, int new_h, int new_w, int fCode, string matchingDir, string matchingFileName, string matchingID)
        {
            // Null when the grid fails the min or max check or an exception is caught.
            return myLayer.newEntryPoint(Imgarray, new_h, new_w, fCode, matchingDir, matchingFileName, matchingID);
        }

        public void setRepresentation(int x) { representation = x; }
        public int getRepresentation() { return representation; }
        /// <summary>
        /// A call here replaces the whole-grid dimension the layer sets in its constructor.
        /// </summary>
        public void setSymDimension(int start, int end, int xDim, int yDim) { abm.setSymDimension(start, end, xDim, yDim); }
        public int getNeuronW() { return abm.getNeuronW(); }
        public int getNeuronH() { return abm.getNeuronH(); }

        public bool setSignatureFilter2(NNSignatureGenerator80 sig80_2) { return abm.setSignatureFilter2(sig80_2); }
        public bool setUnsupervisedFilter2(UnsupervisedFilter uf80_2) { return abm.setUnsupervisedFilter2(uf80_2); }
        public bool setBioFilter2(BioFilter bf80_2) { return abm.setBioFilter2(bf80_2); }
        public bool setNeuralFilter2(NeuralFilter nf80_2) { return abm.setNeuralFilter2(nf80_2); }
    }
}
