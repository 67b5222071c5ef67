/*
 * Checks the parameter values held in the BatchLayer's abmta against matching Min and Max arrays,
 * one section at a time. checkData runs the sections in a fixed order and stops at the first
 * failure. Each check writes either an OK line or the index that failed to the display. Most loops
 * start at index 1 and leave element 0 unchecked; the bioFilter and neuralFilter loops start at 0.
 * Each Min and Max array must be at least as long as its value array, or the loop throws.
 */
namespace Peldador.TransApplet80.Batch80
{
    internal class BatchLayerDataCheck
    {
        private BatchLayer abmb;

        public BatchLayerDataCheck(BatchLayer abmb1)
        {
            this.abmb = abmb1;
        }

        /// <summary>
        /// A value is rejected when it is below its Min or above its Max, with both bounds
        /// inclusive.
        /// </summary>
        private bool checkHeader()
        {
            int num;
            for (num = 1; num < this.abmb.abmta.headerValue.Length; num++)
            {
                if ((this.abmb.abmta.headerValue[num] < this.abmb.abmta.headerValueMin[num]) || (this.abmb.abmta.headerValue[num] > this.abmb.abmta.headerValueMax[num]))
                {
                    this.appendText("Header: executionCode is out of range!\n");
                    return false;
                }
            }
            this.appendText("Header OK!\n");
            return true;
        }

        private bool checkDataImagePreProcessing()
        {
            int num;
            for (num = 1; num < this.abmb.abmta.imagePreProcValue.Length; num++)
            {
                if ((this.abmb.abmta.imagePreProcValue[num] < this.abmb.abmta.imagePreProcValueMin[num]) || (this.abmb.abmta.imagePreProcValue[num] > this.abmb.abmta.imagePreProcValueMax[num]))
                {
                    this.appendText("Image Processing Filter: " + num + "th filter is out of range!\n");
                    return false;
                }
            }
            this.appendText("Image PreProcessing Filters OK!\n");
            return true;
        }

        private bool checkDataImageProcessing()
        {
            int num;
            for (num = 1; num < this.abmb.abmta.imageProcValue.Length; num++)
            {
                if ((this.abmb.abmta.imageProcValue[num] < this.abmb.abmta.imageProcValueMin[num]) || (this.abmb.abmta.imageProcValue[num] > this.abmb.abmta.imageProcValueMax[num]))
                {
                    this.appendText("Image Processing Filter: " + num + "th filter is out of range!\n");
                    return false;
                }
            }
            this.appendText("Image Processing Filters OK!\n");
            return true;
        }

        /// <summary>
        /// Besides the range check, indexes 5 to 8 describe a look-at area. All four at zero means
        /// no area and passes. Otherwise the starts (5, 6) must be non-negative and start plus size
        /// (7, 8) at most 100. Example: 10, 20, 90, 80 gives 100 and 100 and passes; 10, 20, 91, 80
        /// gives 101 and fails. The array needs at least 9 elements.
        /// </summary>
        private bool checkReduction()
        {
            int num;
            for (num = 1; num < this.abmb.abmta.reductionValue.Length; num++)
            {
                if ((this.abmb.abmta.reductionValue[num] < this.abmb.abmta.reductionValueMin[num]) || (this.abmb.abmta.reductionValue[num] > this.abmb.abmta.reductionValueMax[num]))
                {
                    this.appendText("Reduction Filter: " + num + "th parameter is out of range!\n");
                    return false;
                }
            }
            // Only reached when every element from index 1 is already within its Min and Max.
            if ((((this.abmb.abmta.reductionValue[5] == 0) && (this.abmb.abmta.reductionValue[6] == 0)) && (this.abmb.abmta.reductionValue[7] == 0)) && (this.abmb.abmta.reductionValue[8] == 0))
            {
                this.appendText("Reduction Filter OK!\n");
                return true;
            }
            if (!((((this.abmb.abmta.reductionValue[5] >= 0) && ((this.abmb.abmta.reductionValue[5] + this.abmb.abmta.reductionValue[7]) <= 100)) && (this.abmb.abmta.reductionValue[6] >= 0)) && ((this.abmb.abmta.reductionValue[6] + this.abmb.abmta.reductionValue[8]) <= 100)))
            {
                this.appendText("Reduction Filter: lookAt area is outside [0,0; 99,99]!\n");
                return false;
            }
            this.appendText("Reduction Filter OK!\n");
            return true;
        }

        private bool checkSignature()
        {
            int num;
            for (num = 1; num < this.abmb.abmta.signatureValue.Length; num++)
            {
                if ((this.abmb.abmta.signatureValue[num] < this.abmb.abmta.signatureValueMin[num]) || (this.abmb.abmta.signatureValue[num] > this.abmb.abmta.signatureValueMax[num]))
                {
                    this.appendText("Reduction Filter: " + num + "th parameter is out of range!\n");
                    return false;
                }
            }
            this.appendText("Signature Filter OK!\n");
            return true;
        }

        private bool checkUnsupervised()
        {
            int num;
            for (num = 1; num < this.abmb.abmta.unsupervisedValue.Length; num++)
            {
                if ((this.abmb.abmta.unsupervisedValue[num] < this.abmb.abmta.unsupervisedValueMin[num]) || (this.abmb.abmta.unsupervisedValue[num] > this.abmb.abmta.unsupervisedValueMax[num]))
                {
                    this.appendText("Unsupervised Filter: " + num + "th parameter is out of range!\n");
                    return false;
                }
            }
            this.appendText("unsupervised Filter OK!\n");
            return true;
        }

        /// <summary>
        /// Checks both the bioFilter and the neuralFilter arrays, so a bad neuralFilter value fails
        /// this step even though bioFilter passed.
        /// </summary>
        private bool checkBioFilter()
        {
            int num;
            for (num = 0; num < this.abmb.abmta.bioFilterValue.Length; num++)
            {
                if ((this.abmb.abmta.bioFilterValue[num] < this.abmb.abmta.bioFilterValueMin[num]) || (this.abmb.abmta.bioFilterValue[num] > this.abmb.abmta.bioFilterValueMax[num]))
                {
                    this.appendText("bioFilter: " + num + "th parameter is out of range!\n");
                    return false;
                }
            }
            this.appendText("bioFilter Filter OK!\n");
            for (num = 0; num < this.abmb.abmta.neuralFilterValue.Length; num++)
            {
                if ((this.abmb.abmta.neuralFilterValue[num] < this.abmb.abmta.neuralFilterValueMin[num]) || (this.abmb.abmta.neuralFilterValue[num] > this.abmb.abmta.neuralFilterValueMax[num]))
                {
                    this.appendText("neuralFilter: " + num + "th parameter is out of range!\n");
                    return false;
                }
            }
            this.appendText("neuralFilter Filter OK!\n");
            return true;
        }

        /// <summary>
        /// On failure, also prints the offending value and its allowed range so the user can
        /// correct the script.
        /// </summary>
        private bool checkNeuralNetFilter()
        {
            int num;
            for (num = 1; num < this.abmb.abmta.neuralNetValue.Length; num++)
            {
                if ((this.abmb.abmta.neuralNetValue[num] < this.abmb.abmta.neuralNetValueMin[num]) || (this.abmb.abmta.neuralNetValue[num] > this.abmb.abmta.neuralNetValueMax[num]))
                {
                    this.appendText(string.Concat(new object[] { "neuralNet Filter: ", num, "th parameter is out of range!\nYou value is: ", this.abmb.abmta.neuralNetValue[num], "\n" }));
                    this.appendText(string.Concat(new object[] { "The range is [", this.abmb.abmta.neuralNetValueMin[num], ",", this.abmb.abmta.neuralNetValueMax[num], "]\n" }));
                    return false;
                }
            }
            this.appendText("neuralNet Filter Filter OK!\n");
            return true;
        }

        private bool checkSmallsegment()
        {
            int num;
            for (num = 1; num < this.abmb.abmta.smallSegmentValue.Length; num++)
            {
                if ((this.abmb.abmta.smallSegmentValue[num] < this.abmb.abmta.smallSegmentValueMin[num]) || (this.abmb.abmta.smallSegmentValue[num] > this.abmb.abmta.smallSegmentValueMax[num]))
                {
                    this.appendText(string.Concat(new object[] { "smallSegment Filter: ", num, "th parameter is out of range!\nYou value is: ", this.abmb.abmta.smallSegmentValue[num], "\n" }));
                    this.appendText(string.Concat(new object[] { "The range is [", this.abmb.abmta.smallSegmentValueMin[num], ",", this.abmb.abmta.smallSegmentValueMax[num], "]\n" }));
                    return false;
                }
            }
            this.appendText("smallSegment Filter Filter OK!\n");
            return true;
        }

        /// <summary>
        /// Order matters only for which message appears: later sections are not checked once an
        /// earlier one fails.
        /// </summary>
        internal bool checkData()
        {
            if (!this.checkHeader())
            {
                return false;
            }
            if (!this.checkDataImagePreProcessing())
            {
                return false;
            }
            if (!this.checkDataImageProcessing())
            {
                return false;
            }
            if (!this.checkReduction())
            {
                return false;
            }
            if (!this.checkSignature())
            {
                return false;
            }
            if (!this.checkUnsupervised())
            {
                return false;
            }
            if (!this.checkBioFilter())
            {
                return false;
            }
            if (!this.checkNeuralNetFilter())
            {
                return false;
            }
            // The last check's result is returned directly, so true means every section passed.
            return this.checkSmallsegment();
        }

        private void appendText(string s)
        {
            this.abmb.appendText(s);
        }
    }
}
