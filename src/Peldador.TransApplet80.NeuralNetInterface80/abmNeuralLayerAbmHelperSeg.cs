/*
 * Turns numeric variable codes and settings into setter calls on one PolyApplet80, which is held
 * from construction. updateABM dispatches by code, and code 4 goes to Com4_symmetry to pick a
 * symmetry kind. Each setSymmetry method first spans the symmetry over the whole neuron grid, then
 * sets the matching TrainHigh symmetry type.
 */
using Peldador.PolyApplet80;


namespace Peldador.TransApplet80.NeuralNetInterface80
{
    public class abmNeuralLayerAbmHelperSeg
    {
        private Peldador.PolyApplet80.PolyApplet80 abm;
        /// <summary>
        /// Keeps the ABM whose settings this helper updates
        /// </summary>
        /// <param name="abm1">ABM to be updated</param>
        public abmNeuralLayerAbmHelperSeg(Peldador.PolyApplet80.PolyApplet80 abm1) {
            abm = abm1;
        }


        /// <summary>
        /// Codes 6–11, 13 and 14 pass the setting straight through, code 4 is decoded locally, and
        /// any other code, such as 5 or 12, is silently ignored.
        /// </summary>
        public void updateABM(int iVariableCode, int iSetting) {
            switch (iVariableCode) {
                case 4: Com4_symmetry(iSetting); break;
                case 6: abm.setTranslationType(iSetting); break;
                case 7: abm.setScalingType(iSetting); break;
                case 8: abm.setRotationType(iSetting); break;
                case 9: abm.setBlurring(iSetting); break;
                case 10: abm.setSensitivity(iSetting); break;
                case 11: abm.setInternalThreshold(iSetting); break;
                case 13: abm.setSegmentSize(iSetting); break;
                case 14: abm.setImageType(iSetting); break;
                default: break;

            }
        } //updateABM


        /// <summary>
        /// Settings 3–6 choose translation, scaling, rotation or rotation with scaling, and 0
        /// removes symmetry; any other value, such as 1 or 7, falls back to translation.
        /// </summary>
        private void Com4_symmetry(int iSetting) {
            if (iSetting == 3) { setSymmetryT(); }
            else if (iSetting == 4) { setSymmetryS();}
            else if (iSetting == 5) { setSymmetryR(); }
            else if (iSetting == 6) { setSymmetrySR(); }
            else if (iSetting == 0) { deleteSymmetry(); }
            else {  //default
                setSymmetryT(); 
               }
        } //com4_symmetry


        public void setSymmetryT() {
            // The range runs from neuron 0 to the last neuron, so a 4×3 grid gives 0..11, with
            // width and height also passed; every symmetry kind below repeats this setup.
            abm.setSymDimension(0, abm.getNeuronW() * abm.getNeuronH() - 1, abm.getNeuronW(), abm.getNeuronH());
            abm.setSymmetry(TrainHigh.SymxyTranslation2D);
        }
        public void setSymmetryS() {
            abm.setSymDimension(0, abm.getNeuronW() * abm.getNeuronH() - 1, abm.getNeuronW(), abm.getNeuronH());
            abm.setSymmetry(TrainHigh.SymxyScaling2D);
        }
        public void setSymmetryR() {
            abm.setSymDimension(0, abm.getNeuronW() * abm.getNeuronH() - 1, abm.getNeuronW(), abm.getNeuronH());
            abm.setSymmetry(TrainHigh.SymzRotate2D);
        }
        public void setSymmetrySR() {
            abm.setSymDimension(0, abm.getNeuronW() * abm.getNeuronH() - 1, abm.getNeuronW(), abm.getNeuronH());
            abm.setSymmetry(TrainHigh.SymzRotatexyScaling2D);
        }

        public void deleteSymmetry() {
            abm.deleteSymmetry();
        }


    }//abmNeuralLayerAbmHelperSeg
}
