/*
 * Builds a list of square crop windows over a 100 by 100 frame. ScalingList supplies the window
 * sizes, ScaleTranslationLoop picks a step for each size, and RectangleList slides each window
 * across the frame in that step. ScaleTranslationLoop joins the results in scale order. The
 * cut-edge mode keeps only windows that stay clear of every border, while the no-cut mode also
 * places windows flush with the borders.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Peldador.TransApplet80.KMeans {
    public class ScalingList {
        /// <summary>
        /// When set, getList returns the shorter three-size list from getlist_Testing instead of
        /// the five-size list.
        /// </summary>
        internal bool isTesing = false;
        public ScalingList() { }

        public List<ScalingFactors> getList() {
            if (isTesing) return getlist_Testing();
            List<ScalingFactors> scaleFactorList = new List<ScalingFactors>();
            // Each entry is scale, frame width and height, then window width and height; this
            // first, full-size entry gives a window equal to the frame.
            scaleFactorList.Add(new ScalingFactors(100, 100, 100, 100, 100));
            scaleFactorList.Add(new ScalingFactors(96, 100, 100, 96, 96));
            scaleFactorList.Add(new ScalingFactors(91, 100, 100, 91, 91));
            scaleFactorList.Add(new ScalingFactors(88, 100, 100, 88, 88));
            scaleFactorList.Add(new ScalingFactors(84, 100, 100, 84, 84));
            return scaleFactorList;
        }

        public List<ScalingFactors> getlist_Testing() {

            List<ScalingFactors> scaleFactorList = new List<ScalingFactors>();
            scaleFactorList.Add(new ScalingFactors(100, 100, 100, 100, 100));
            scaleFactorList.Add(new ScalingFactors(90, 100, 100, 90, 90));
            scaleFactorList.Add(new ScalingFactors(80, 100, 100, 80, 80));
            return scaleFactorList;
        }
    }



    public class ScaleTranslationLoop {
        /// <summary>
        /// Public and not reset per call; the full-size entry matches none of the cases below and
        /// keeps whatever step is current, which has no effect there since its slack is zero.
        /// </summary>
        public int transalationStep = 2;
        private ScalingList scalingList = new ScalingList();
        private RectangleList rectangleList = new RectangleList();
        private List<ScalingFactors> theScaleList = null;
        private List<Rectangle> theScaleTranslationList = null;
        private List<Rectangle> theTranslationList = null;
        public ScaleTranslationLoop() { }


        /// <summary>
        /// Passing 0 selects border-excluding placement; any other value selects placement that
        /// includes the borders. Each call builds a fresh combined list, so a list returned earlier
        /// is not altered.
        /// </summary>
        public List<Rectangle> getList(int cutEdge0_nocut1) {
            theScaleTranslationList = null;
            theScaleTranslationList = new List<Rectangle>();

            theScaleList = null;
            theScaleList = scalingList.getList();
            for (int i = 0; i < theScaleList.Count; i++) {
                // Smaller windows get larger steps, which means fewer positions for those sizes;
                // e.g. 91 leaves slack 9 and uses step 3.
                if (theScaleList[i].scaledW == 96) transalationStep = 2;
                else if (theScaleList[i].scaledW == 91) transalationStep = 3;
                else if (theScaleList[i].scaledW == 88) transalationStep = 4;
                else if (theScaleList[i].scaledW == 84) transalationStep = 4;
                theTranslationList = null;
                if (cutEdge0_nocut1 == 0)
                    theTranslationList = rectangleList.getList_cutEdge(theScaleList[i].originalW, theScaleList[i].originalH,
                     theScaleList[i].scaledW, theScaleList[i].scaledH, transalationStep);
                else theTranslationList = rectangleList.getList_noCutEdge(theScaleList[i].originalW, theScaleList[i].originalH,
                    theScaleList[i].scaledW, theScaleList[i].scaledH, transalationStep);
                // Appends this size's windows, so the result stays grouped by size, largest first.
                for (int j = 0; j < theTranslationList.Count; j++) {
                    theScaleTranslationList.Add(theTranslationList[j]);
                }
            }

            return theScaleTranslationList;
        }
    }

    /// <summary>
    /// Each call overwrites the public size fields and theList, so the fields describe only the
    /// latest call.
    /// </summary>
    class RectangleList {
        public int transalationFactor = 1;
        public int ImageW, ImageH;
        public int FeatureW, FeatureH;
        private List<Rectangle> theList = null;
        public RectangleList() { }
        public List<Rectangle> getList_cutEdge(int ImageW1, int ImageH1, int FeatureW1, int FeatureH1, int transalationFactor1) {
            theList = null;
            theList = new List<Rectangle>();
            ImageW = ImageW1;
            ImageH = ImageH1;
            FeatureW = FeatureW1;
            FeatureH = FeatureH1;
            transalationFactor = transalationFactor1;

            // Slack is how far the window can move on each axis; e.g. frame 100 and window 96 give
            // 4.
            int W = ImageW - FeatureW;
            int H = ImageH - FeatureH;

            // With zero slack the loops below add nothing, so the full-frame window is added here.
            if (FeatureW == ImageW) theList.Add(new Rectangle(0, 0, FeatureW, FeatureH));
            // Offsets start at one step and stay strictly below the slack, so no window touches a
            // border. i is the vertical offset and j the horizontal. E.g. slack 4 with step 2
            // yields only (2,2), and slack 9 with step 3 yields four windows.
            for (int i = transalationFactor; i < H; i += transalationFactor) {
                for (int j = transalationFactor; j < W; j += transalationFactor) {
                    theList.Add(new Rectangle(j, i, FeatureW, FeatureH));
                }
            }
            return theList;
        }

        public List<Rectangle> getList_noCutEdge(int ImageW1, int ImageH1, int FeatureW1, int FeatureH1, int transalationFactor1) {
            theList = null;
            theList = new List<Rectangle>();
            ImageW = ImageW1;
            ImageH = ImageH1;
            FeatureW = FeatureW1;
            FeatureH = FeatureH1;
            transalationFactor = transalationFactor1;

            int W = ImageW - FeatureW;
            int H = ImageH - FeatureH;

            if (FeatureW == ImageW) theList.Add(new Rectangle(0, 0, FeatureW, FeatureH));
            // Offsets run from 0 up to and including the slack, so windows may sit flush with each
            // border; slack 4 with step 2 gives offsets 0, 2 and 4 on each axis, nine windows.
            for (int i = 0; i <= H; i += transalationFactor) {
                for (int j = 0; j <= W; j += transalationFactor) {
                    theList.Add(new Rectangle(j, i, FeatureW, FeatureH));
                }
            }
            return theList;
        }
    }

    /// <summary>
    /// Holds one window size for a frame size; the values are stored as given, with no checks.
    /// </summary>
    public class ScalingFactors {
        public int scale;
        public int originalW, originalH;
        public int scaledW, scaledH;
        public ScalingFactors(int scale1, int originalW1, int originalH1, int scaledW1, int scaledH1) {
            scale = scale1;
            originalW = originalW1;
            originalH = originalH1;
            scaledW = scaledW1;
            scaledH = scaledH1;
        }
        /// <summary>
        /// Joins all five fields with spaces, e.g. "96 100 100 96 96".
        /// </summary>
        public string toString() {
            return scale + " " + originalW + " " + originalH + " " + scaledW + " "
                + scaledH;
        }
    }
}
