/*
 * Turns a width, a height and an int pixel array into numbered rectangle readings. setData gives
 * the array to a HaarSumMatrix, takes its matrix back and hands that matrix to a
 * HaarSingleFeature. Each later getTemplateElement call maps a code to four fixed rectangle
 * numbers, asks the feature object for a value and divides that value by the rectangle's area in
 * the same units. AttributorEngineTorvitec is the public face: it forwards both calls to one
 * AttributorEngineTorvitecLayer, which inherits a Helper80 built on the given RichTextBox for
 * error output. setData has to run before any code is looked up, because the feature object
 * receives its matrix only there.
 */
using System;

namespace Peldador.TransApplet80.Attributor80
{
    public class AttributorEngineTorvitec : I_AttributorEngineTorvitec
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so all data lives here and is
        /// overwritten by each setData call.
        /// </summary>
        private AttributorEngineTorvitecLayer aLayer;

        public AttributorEngineTorvitec(System.Windows.Forms.RichTextBox r)
        {
            this.aLayer = new AttributorEngineTorvitecLayer(r);
        }

        /// <summary>
        /// Any exception from the lookup is written to the helper's text output and turned into -1.
        /// The caller therefore gets -1 on failure, -6 for a code the switch does not know, and
        /// otherwise the computed value.
        /// </summary>
        public int getTemplateElement(int iCode)
        {
            try
            {
                return this.aLayer.getTemplateElement1(iCode);
            }
            catch (Exception ex)
            {
                this.aLayer.h80.appendText("Error: " + ex.ToString() + "\n");
            }

            return -1;
        }

        /// <summary>
        /// Unlike getTemplateElement, nothing is caught here, so an exception thrown by the layer
        /// reaches the caller.
        /// </summary>
        public bool setData(int w, int h, int[] pixelsAvg1)
        {
            return this.aLayer.setData(w, h, pixelsAvg1);
        }
    }

    class AttributorEngineTorvitecLayerData
    {
        /// <summary>
        /// Helper80 tied to the RichTextBox passed in; the public wrapper writes caught exceptions
        /// to it.
        /// </summary>
        internal Helper80.Helper80 h80;

        public AttributorEngineTorvitecLayerData(System.Windows.Forms.RichTextBox r)
        {
            this.h80 = new Peldador.TransApplet80.Helper80.Helper80(r);
        }
    }

    class AttributorEngineTorvitecLayerLow : AttributorEngineTorvitecLayerData
    {
        public AttributorEngineTorvitecLayerLow(System.Windows.Forms.RichTextBox r)
            : base(r)
        {
        }
    }

    class AttributorEngineTorvitecLayer : AttributorEngineTorvitecLayerLow
    {
        protected int currentSum;
        protected int width;
        protected int height;
        /// <summary>
        /// Holds the caller's array itself, not a copy.
        /// </summary>
        protected int[] pixelsAvg;

        /// <summary>
        /// Created with the layer and reused by every setData call, as is hSinFea below.
        /// </summary>
        HarrFilter.HaarSumMatrix hSumMatrix = new HarrFilter.HaarSumMatrix();
        private int[] sumMatrix;
        private Haar.HaarSingleFeature.HaarSingleFeature hSinFea = new Haar.HaarSingleFeature.HaarSingleFeature();

        public AttributorEngineTorvitecLayer(System.Windows.Forms.RichTextBox r)
            : base(r)
        {
        }

        /// <summary>
        /// The order matters: the matrix is built from the pixels first, then fetched and passed on
        /// with the same w and h. The method always returns true, so problems show up only as
        /// exceptions.
        /// </summary>
        internal bool setData(int w, int h, int[] pixelsAvg1)
        {
            this.width = w;
            this.height = h;
            this.pixelsAvg = pixelsAvg1;



            this.hSumMatrix.setMatrixGray(pixelsAvg, w, h);
            this.sumMatrix = this.hSumMatrix.getMatrix();
            this.hSinFea.setSumMatrix(this.sumMatrix, w, h);
            return true;
        }

        /// <summary>
        /// Each code selects four fixed numbers for getRegionAvg. None of them is checked against
        /// width or height here, and any code outside 0–56 gives -6.
        /// </summary>
        internal int getTemplateElement1(int iCode)
        {
            int i_templateElement = -1;

            switch (iCode)
            {
                case 0:
                    // Codes 0–9 step the first number through 5, 10, 20, … 80, 85, with the second
                    // number at 5 and a size of 10 by 50. The last step is 5 rather than 10, so 85
                    // + 10 ends at 95.
                    i_templateElement = getRegionAvg(1, 5, 5, 10, 50);
                    break;
                case 1:
                    i_templateElement = getRegionAvg(1, 10, 5, 10, 50);
                    break;
                case 2:
                    i_templateElement = getRegionAvg(1, 20, 5, 10, 50);
                    break;
                case 3:
                    i_templateElement = getRegionAvg(1, 30, 5, 10, 50);
                    break;
                case 4:
                    i_templateElement = getRegionAvg(1, 40, 5, 10, 50);
                    break;
                case 5:
                    i_templateElement = getRegionAvg(1, 50, 5, 10, 50);
                    break;

                case 6:
                    i_templateElement = getRegionAvg(1, 60, 5, 10, 50);
                    break;
                case 7:
                    i_templateElement = getRegionAvg(1, 70, 5, 10, 50);
                    break;
                case 8:
                    i_templateElement = getRegionAvg(1, 80, 5, 10, 50);
                    break;
                case 9:
                    i_templateElement = getRegionAvg(1, 85, 5, 10, 50);
                    break;

                case 10:
                    // Code 10 is a single 90 by 50 block. Codes 11–19 step the second number from
                    // 10 to 85 using 90 by 10 strips.
                    i_templateElement = getRegionAvg(1, 5, 5, 90, 50);
                    break;
                case 11:
                    i_templateElement = getRegionAvg(1, 5, 10, 90, 10);
                    break;

                case 12:
                    i_templateElement = getRegionAvg(1, 5, 20, 90, 10);
                    break;
                case 13:
                    i_templateElement = getRegionAvg(1, 5, 30, 90, 10);
                    break;
                case 14:
                    i_templateElement = getRegionAvg(1, 5, 40, 90, 10);
                    break;
                case 15:
                    i_templateElement = getRegionAvg(1, 5, 50, 90, 10);
                    break;

                case 16:
                    i_templateElement = getRegionAvg(1, 5, 60, 90, 10);
                    break;
                case 17:
                    i_templateElement = getRegionAvg(1, 5, 70, 90, 10);
                    break;
                case 18:
                    i_templateElement = getRegionAvg(1, 5, 80, 90, 10);
                    break;
                case 19:
                    i_templateElement = getRegionAvg(1, 5, 85, 90, 10);
                    break;

                case 20:
                    // Codes 20–29 repeat the sequence of codes 0–9 with the second number at 45.
                    i_templateElement = getRegionAvg(1, 5, 45, 10, 50);
                    break;
                case 21:
                    i_templateElement = getRegionAvg(1, 10, 45, 10, 50);
                    break;

                case 22:
                    i_templateElement = getRegionAvg(1, 20, 45, 10, 50);
                    break;
                case 23:
                    i_templateElement = getRegionAvg(1, 30, 45, 10, 50);
                    break;
                case 24:
                    i_templateElement = getRegionAvg(1, 40, 45, 10, 50);
                    break;
                case 25:
                    i_templateElement = getRegionAvg(1, 50, 45, 10, 50);
                    break;

                case 26:
                    i_templateElement = getRegionAvg(1, 60, 45, 10, 50);
                    break;
                case 27:
                    i_templateElement = getRegionAvg(1, 70, 45, 10, 50);
                    break;
                case 28:
                    i_templateElement = getRegionAvg(1, 80, 45, 10, 50);
                    break;
                case 29:
                    i_templateElement = getRegionAvg(1, 85, 45, 10, 50);
                    break;

                case 30:
                    // Codes 30–37 place 20 by 40 and 40 by 20 rectangles against the edges of the
                    // 5–95 span. For example, code 32 starts at 75, so 75 + 20 ends at 95.
                    i_templateElement = getRegionAvg(1, 5, 5, 20, 40);
                    break;
                case 31:
                    i_templateElement = getRegionAvg(1, 5, 5, 40, 20);
                    break;
                case 32:
                    i_templateElement = getRegionAvg(1, 75, 5, 20, 40);
                    break;
                case 33:
                    i_templateElement = getRegionAvg(1, 55, 5, 40, 20);
                    break;
                case 34:
                    i_templateElement = getRegionAvg(1, 5, 55, 20, 40);
                    break;
                case 35:
                    i_templateElement = getRegionAvg(1, 5, 75, 40, 20);
                    break;
                case 36:
                    i_templateElement = getRegionAvg(1, 75, 55, 20, 40);
                    break;
                case 37:
                    i_templateElement = getRegionAvg(1, 55, 75, 40, 20);
                    break;

                case 38:
                    // 20 by 20 squares at (5, 5) and (75, 5).
                    i_templateElement = getRegionAvg(1, 5, 5, 20, 20);
                    break;
                case 39:
                    i_templateElement = getRegionAvg(1, 75, 5, 20, 20);
                    break;
                case 40:
                    // Codes 40–48 tile a 3 by 3 grid of 30 by 30 rectangles at 5, 35 and 65 on
                    // both numbers, covering 5 to 95.
                    i_templateElement = getRegionAvg(1, 5, 5, 30, 30);
                    break;
                case 41:
                    i_templateElement = getRegionAvg(1, 35, 5, 30, 30);
                    break;
                case 42:
                    i_templateElement = getRegionAvg(1, 65, 5, 30, 30);
                    break;
                case 43:
                    i_templateElement = getRegionAvg(1, 5, 35, 30, 30);
                    break;
                case 44:
                    i_templateElement = getRegionAvg(1, 35, 35, 30, 30);
                    break;
                case 45:
                    i_templateElement = getRegionAvg(1, 65, 35, 30, 30);
                    break;
                case 46:
                    i_templateElement = getRegionAvg(1, 5, 65, 30, 30);
                    break;
                case 47:
                    i_templateElement = getRegionAvg(1, 35, 65, 30, 30);
                    break;
                case 48:
                    i_templateElement = getRegionAvg(1, 65, 65, 30, 30);
                    break;

                case 49:
                    // Codes 49–56 use 10 by 20 rectangles with the second number at 50 and step
                    // the first number from 20 to 80.
                    i_templateElement = getRegionAvg(1, 20, 50, 10, 20);
                    break;
                case 50:
                    i_templateElement = getRegionAvg(1, 30, 50, 10, 20);
                    break;
                case 51:
                    i_templateElement = getRegionAvg(1, 40, 50, 10, 20);
                    break;
                case 52:
                    i_templateElement = getRegionAvg(1, 50, 50, 10, 20);
                    break;
                case 53:
                    i_templateElement = getRegionAvg(1, 50, 50, 10, 20);
                    break;

                case 54:
                    i_templateElement = getRegionAvg(1, 60, 50, 10, 20);
                    break;
                case 55:
                    i_templateElement = getRegionAvg(1, 70, 50, 10, 20);
                    break;
                case 56:
                    i_templateElement = getRegionAvg(1, 80, 50, 10, 20);
                    break;

                default:
                    i_templateElement = -6;
                    break;
            }
            return i_templateElement;
        }
        /// <summary>
        /// The divisor is w_percent * h_percent, and integer division truncates toward zero. For
        /// example, code 40 divides by 30 * 30 = 900, so a feature value of 1850 gives 2. No code
        /// above passes a zero size, so the divisor is never zero.
        /// </summary>
        public int getRegionAvg(int inputCode, int i_percent, int j_percent, int w_percent, int h_percent)
        {

            return this.hSinFea.getHaarFeature(i_percent, j_percent, w_percent, h_percent) / (w_percent * h_percent);
        }
    }
}
