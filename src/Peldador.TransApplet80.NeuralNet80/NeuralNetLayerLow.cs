/*
 * Holds the state NeuralNetLayer works on: the filters and image packet passed in, the owner's
 * display through Helper80, and the trainer, searcher and ROI finder, each given the layer itself.
 * The net's settings are kept in abmnlabmdata, and most setters also pass the value on through
 * abmInterface.abmHelper.updateABM with a numeric code. Blurring, BlurringType, Blurring2 and
 * Blurring2Type live only in abmInterface's GD data. abmInterface is null until initNN succeeds,
 * so any setter that calls update, and every blurring getter and setter, needs initNN to have run
 * first or throws a NullReferenceException.
 */
using System;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.ImageSignatureFilter80;

namespace Peldador.TransApplet80.NeuralNet80
{
    /* NeuralNetLayerLow holds what NeuralNetLayer works with: the owner NeuralNet80, the shared
       image packet, the filters, the trainer, searcher and ROI finder, the net's settings
       (abmnlabmdata) and the last match (current*). A setting that the net uses is passed on
       to the PolyApplet80 through NeuralNetInterface80. */
    public class NeuralNetLayerLow
    {
        internal NeuralNet80 a, neuralNet;
        internal bool canPrint = false;
        // training appends "Training ..." to the display; a final build would clear it first
        internal bool isFinal = false;
        internal Helper80.Helper80 f;
        internal ImagePacket80.ImagePacket80 imagePacket;
        internal ReductionFilter80.ReductionFilter80 reductionFilter;
        internal ImageSignatureFilter signatureFilter;
        internal BioFilter bf70;
        internal NeuralFilter nf70;
        internal abmNeuralLayerAbmData abmnlabmdata = new abmNeuralLayerAbmData();
        internal abmNeuralLayerAutoSeg abmAutoSeg = new abmNeuralLayerAutoSeg();
        internal abmNeuralLayerTrain abmnlt;
        internal abmNeuralLayerSearch abmnls;
        internal abmNeuralLayerROI abmroi;
        internal NeuralNetInterface80.NeuralNetInterface80 abmInterface;
        // the key a 1:1 search or ROI reports its matches under (NeuralNet80 sets them from a path)
        internal string match11_ID = "Right", match11_Name = "Right", match11_path = "Right//Right";
        internal string currentScore = "0", currentX = "0", currentY = "0", currentW = "0", currentH = "0", currentR = "0";
        internal int adviseCount, adviseSum;
        // every representation is the PolyApplet80's 100 x 100 grid
        internal string[] NeuralNetNames = { "NeuralNet 0", "NeuralNet 1", "NeuralNet 2", "NeuralNet 3", "NeuralNet 4", "NeuralNet 5" };
        internal int NeuralNetDefaultIndex = 0;

        public NeuralNetLayerLow(NeuralNet80 a1, ImagePacket80.ImagePacket80 imagePacket1, ReductionFilter80.ReductionFilter80 reductionFilter1,
            ImageSignatureFilter signatureFilter1, BioFilter bf701, NeuralFilter nf701)
        {
            // Both fields refer to the same owner object.
            a = neuralNet = a1;
            // appendText and setText below print through this helper, so messages go to the
            // owner's display.
            f = new Helper80.Helper80(a1.display);
            imagePacket = imagePacket1;
            reductionFilter = reductionFilter1;
            signatureFilter = signatureFilter1;
            bf70 = bf701;
            nf70 = nf701;
            // The cast succeeds only when the object is really a NeuralNetLayer; constructing a
            // plain NeuralNetLayerLow throws an InvalidCastException here. The three helpers are
            // built while abmInterface is still null.
            NeuralNetLayer me = (NeuralNetLayer)this;
            abmnlt = new abmNeuralLayerTrain(me);
            abmnls = new abmNeuralLayerSearch(me);
            abmroi = new abmNeuralLayerROI(me);
        }

        /// <summary>
        /// Any exception from building the interface is printed to the display and reported as
        /// false, and abmInterface is left as it was.
        /// </summary>
        internal bool initNN()
        {
            try
            {
                abmInterface = new NeuralNetInterface80.NeuralNetInterface80(a);
                return true;
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return false;
            }
        }

        internal void appendText(string s) { f.appendText(s); }
        internal void setText(string s) { f.setText(s); }

        // the settings the PolyApplet80 takes, by abmNeuralLayerAbmHelperSeg's variable codes
        private void update(int code, int x) { abmInterface.abmHelper.updateABM(code, x); }

        public void setSymmetry(int x) { abmnlabmdata.iB_Symmetry = x; update(4, x); }
        public int getSymmetry() { return abmnlabmdata.iB_Symmetry; }
        public void setTranslationType(int x) { abmnlabmdata.iB_translationType = x; update(6, x); }
        public int getTranslationType() { return abmnlabmdata.iB_translationType; }
        public void setScalingType(int x) { abmnlabmdata.iB_scalingType = x; update(7, x); }
        public int getScalingType() { return abmnlabmdata.iB_scalingType; }
        public void setRotationType(int x) { abmnlabmdata.iB_rotationType = x; update(8, x); }
        public int getRotationType() { return abmnlabmdata.iB_rotationType; }
        /// <summary>
        /// Nothing is stored locally: getBlurring reads the value back from the interface's GD
        /// data. So after a failed initNN, both setBlurring and getBlurring throw.
        /// </summary>
        public void setBlurring(int x) { update(9, x); }
        public int getBlurring() { return abmInterface.abm.GetGD().blurring; }
        public void setSensitivity(int x) { abmnlabmdata.iT_sensitivity = x; update(10, x); }
        public int getSensitivity() { return abmnlabmdata.iT_sensitivity; }
        public void setInternalWeightCut(int x) { abmnlabmdata.iT_internalWeightCut = x; update(11, x); }
        public int getInternalWeightCut() { return abmnlabmdata.iT_internalWeightCut; }
        public void setSegmentSize(int x) { abmnlabmdata.iB_segmentSize = x; update(13, x); }
        public int getSegmentSize() { return abmnlabmdata.iB_segmentSize; }
        public void setImageType(int x) { abmnlabmdata.iB_imageType = x; update(14, x); }
        public int getImageType() { return abmnlabmdata.iB_imageType; }
        /// <summary>
        /// These three settings have no update code; they are written straight into the GD data and
        /// read back from it.
        /// </summary>
        public void setBlurringType(int x) { abmInterface.abm.GetGD().blurringType = x; }
        public int getBlurringType() { return abmInterface.abm.GetGD().blurringType; }
        public void setBlurring2(int x) { abmInterface.abm.GetGD().blurring2 = x; }
        public int getBlurring2() { return abmInterface.abm.GetGD().blurring2; }
        public void setBlurring2Type(int x) { abmInterface.abm.GetGD().blurring2Type = x; }
        public int getBlurring2Type() { return abmInterface.abm.GetGD().blurring2Type; }
        // the Threshold: a 1:N match is reported when its score is above it
        public void setExternalWeightCut(int x) { abmnlabmdata.iT_externalWeightCut = x; }
        public int getExternalWeightCut() { return abmnlabmdata.iT_externalWeightCut; }
        public void setAutoSegment(int x) { abmnlabmdata.iB_autoSegment = x; }
        public int getAutoSegment() { return abmnlabmdata.iB_autoSegment; }
        public void setNeuralNetMode(int x) { abmnlabmdata.iB_neuralNetMode = x; }
        public int getNeuralNetMode() { return abmnlabmdata.iB_neuralNetMode; }

        // the training segment in pixels of an image imgW by imgH (all 0: the whole image)
        public void setSegmentX(int x, int imgW) { abmnlabmdata.x00 = x; abmnlabmdata.xw = imgW; }
        public int getSegmentX() { return abmnlabmdata.x00; }
        public void setSegmentY(int y, int imgH) { abmnlabmdata.y00 = y; abmnlabmdata.yh = imgH; }
        public int getSegmentY() { return abmnlabmdata.y00; }
        public void setSegmentXlength(int w, int imgW) { abmnlabmdata.x11 = w; abmnlabmdata.xw = imgW; }
        public int getSegmentXlength() { return abmnlabmdata.x11; }
        public void setSegmentYLength(int h, int imgH) { abmnlabmdata.y11 = h; abmnlabmdata.yh = imgH; }
        public int getSegmentYLength() { return abmnlabmdata.y11; }
    }
}
