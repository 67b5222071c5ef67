using Peldador.TransApplet80.PolyAppletBus80;

namespace Peldador.PolyApplet80
{
    /* GlobalData is the state that the net's training and matching share:
       the trained store, the grid, the settings, the pixel gates and the last match's box.
       Store: bm_order one pixel count a pattern, ended by 65000; bm_index neuron and weight
       pairs; bm_aux x, y, w, h, angle a pattern. Defaults are the ones NeuralNetInterface80 sets on a new net. */
    public class GlobalData
    {
        /// <summary>
        /// The three lists are read in step: each pattern takes one bm_order item, twice its pixel
        /// count of bm_index items and five bm_aux items. A reader that skips a pattern must
        /// advance all three.
        /// </summary>
        internal IntList bm_order = new IntList(), bm_index = new IntList(), bm_aux = new IntList();
        /// <summary>
        /// N is neuralW times neuralH, 100 by 100 = 10000, so change the three together.
        /// </summary>
        internal int neuralW = 100, neuralH = 100, N = 10000;
        // the xDim by yDim region, from neuron bm_SymStart, that the symmetries move a pattern in
        internal int bm_SymStart = 0, bm_SymxDim = 100, bm_SymyDim = 100;
        internal int SetOfSymmetryIndex = TrainHigh.SymxyTranslation2D, translationType = 0, scalingType = 0, rotationType = 0;
        // blurringType 1: each pixel of a pattern that blurring lets an input miss costs one neuron
        internal int blurring = 5, blurring2 = 0, blurringType = 1, blurring2Type = 0;
        internal int sensitivity = 50, internalweightCut = 100, segmentSize = 0, imagetype = 1;
        internal int minimumPixels = 0, maximumPixels = 0;
        internal int xSegStart, ySegStart, xSegLength, ySegLength, segAngle;
        internal int smallTranSegmentXstart, smallTranSegmentx0, smallTranSegmenty0, smallTranSegmentx1, smallTranSegmenty1;
        internal int advisorBlurringCount, advisorBlurringSum, advisorIntWeightCount, advisorIntWeightSum;
        internal int advisorSensitivityCount, advisorSensitivitySum;

        // the fewest pixels of a trained pattern
        public void setMinimum()
        {
            // Starts at the end marker, so if the store holds no pattern the minimum stays 65000.
            minimumPixels = 65000;
            // The walk stops only at the 65000 end marker, so bm_order must end with it.
            for (bm_order.Reset(); bm_order.CurrentItem() != 65000; bm_order.Advance())
                if (bm_order.CurrentItem() < minimumPixels) minimumPixels = bm_order.CurrentItem();
        }

        // the most pixels of a trained pattern
        public void setMaximum()
        {
            // With no pattern before the end marker, the maximum stays 0.
            maximumPixels = 0;
            for (bm_order.Reset(); bm_order.CurrentItem() != 65000; bm_order.Advance())
                if (bm_order.CurrentItem() > maximumPixels) maximumPixels = bm_order.CurrentItem();
        }

        // the pixels an input may differ from a pattern by at this sensitivity on n neurons
        public long weightGap(int sensitivity, int n)
        {
            return WeightClass.gap(sensitivity, n);
        }
    }
}
