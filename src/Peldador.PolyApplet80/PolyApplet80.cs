using System;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.UnsupervisedFilter80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;

namespace Peldador.PolyApplet80
{
    /* PolyApplet80 is the neural net that NeuralNetInterface80 drives: a 100 by 100 grid of
       neurons that learns char[] patterns ('0' off, '1'-'9' on) through polyAppletTrain80
       and matches them through PolyAppletMatching80, both over one GlobalData. */
    public class PolyApplet80
    {
        private Helper80 h80;
        /// <summary>
        /// One GlobalData is shared by trainer and matcher, so what train stores is what matching
        /// reads.
        /// </summary>
        private GlobalData gd = new GlobalData();
        private polyAppletTrain80 trainer;
        private PolyAppletMatching80 matcher;

        public PolyApplet80(Helper80 h80a)
        {
            h80 = h80a;
            trainer = new polyAppletTrain80(h80a, gd);
            matcher = new PolyAppletMatching80(h80a, gd);
        }

        public GlobalData GetGD() { return gd; }
        public int getNeuronW() { return gd.neuralW; }
        public int getNeuronH() { return gd.neuralH; }

        // the symmetries move a pattern in the xDim by yDim region of neurons start to end
        // (end, start + xDim * yDim - 1, follows from the others)
        public void setSymDimension(int start, int end, int xDim, int yDim)
        {
            gd.bm_SymStart = start; gd.bm_SymxDim = xDim; gd.bm_SymyDim = yDim;
        }

        // 1 x-translation, 2 x-scaling, 3 translation, 4 scaling, 5 rotation, 6 rotation and scaling, else none
        public void setSymmetry(int x) { gd.SetOfSymmetryIndex = x; }
        /// <summary>
        /// 0 falls in the "else none" case of setSymmetry's codes.
        /// </summary>
        public void deleteSymmetry() { gd.SetOfSymmetryIndex = 0; }
        /// <summary>
        /// imagetype picks how pattern scores combine: 0 running total, 1 best score (the default),
        /// 2 to 5 average and poly variants.
        /// </summary>
        public void setImageType(int x) { gd.imagetype = x; }
        /// <summary>
        /// blurring is a percent of the input's on pixels. At 5 with 400 on pixels, up to 20
        /// pattern pixels may be missed.
        /// </summary>
        public void setBlurring(int x) { gd.blurring = x; }
        public void setSensitivity(int x) { gd.sensitivity = x; }
        public void setTranslationType(int x) { gd.translationType = x; }
        public void setScalingType(int x) { gd.scalingType = x; }
        public void setRotationType(int x) { gd.rotationType = x; }
        /// <summary>
        /// Only a value below 100 turns the internal cut on. At the default of 100 it never
        /// applies.
        /// </summary>
        public void setInternalThreshold(int x) { gd.internalweightCut = x; }
        public void setSegmentSize(int x) { gd.segmentSize = x; }

        // the trained segment's box and its first pixel's x in it, for matching by segment size
        public void setTranSmallSegment(int x0, int y0, int x1, int y1, int xStart)
        {
            gd.smallTranSegmentx0 = x0; gd.smallTranSegmenty0 = y0;
            gd.smallTranSegmentx1 = x1; gd.smallTranSegmenty1 = y1; gd.smallTranSegmentXstart = xStart;
        }

        public bool train(char[] position)
        {
            // An exception is written to h80's text and returned as false, so a failed train looks
            // like a refused one.
            try { return trainer.train(position); }
            catch (Exception e) { h80.appendText(e.ToString() + "\n"); return false; }
        }

        public bool retrain(char[] position)
        {
            try { return trainer.retrain(position); }
            catch (Exception e) { h80.appendText(e.ToString() + "\n"); return false; }
        }

        public bool minRequirement(int x) { return matcher.minRequirement(x); }
        public bool maxRequirement(int x) { return matcher.maxRequirement(x); }

        // fCode: 0 the net alone; 1 Unsupervised, 2 Bio, 3 Neural Filter as second layer
        public Results_1N match11(char[] position, int fCode)
        {
            // fCode 0 bypasses the second layer. Any other value goes to
            // abmMatchingLayer.match11(position, fCode).
            try { return fCode == 0 ? matcher.match11(position) : matcher.abmMatchingLayer.match11(position, fCode); }
            catch (Exception e) { h80.appendText(e.ToString() + "\n"); return null; }
        }

        public Results_1N getROI(char[] position, String matchingDir, String matchingFileName, String matchingID)
        {
            try { return matcher.getROI(position, matchingDir, matchingFileName, matchingID); }
            catch (Exception e) { h80.appendText(e.ToString() + "\n"); return null; }
        }

        public Results_1N getROI(char[] position, String matchingDir, String matchingFileName, String matchingID, int fCode)
        {
            try { return matcher.getROI(position, matchingDir, matchingFileName, matchingID, fCode); }
            catch (Exception e) { h80.appendText(e.ToString() + "\n"); return null; }
        }

        public bool setSignatureFilter2(NNSignatureGenerator80 sig80_2) { return matcher.setSignatureFilter2(sig80_2); }
        public bool setUnsupervisedFilter2(UnsupervisedFilter uf80_2) { return matcher.setUnsupervisedFilter2(uf80_2); }
        public bool setBioFilter2(BioFilter bf80_2) { return matcher.setBioFilter2(bf80_2); }
        public bool setNeuralFilter2(NeuralFilter nf80_2) { return matcher.setNeuralFilter2(nf80_2); }
    }
}
