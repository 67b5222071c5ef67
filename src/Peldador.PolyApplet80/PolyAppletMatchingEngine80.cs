/*
 * Exposes a public matching engine that forwards each match and region-of-interest call to a layer
 * object created from the helper and global data. A data base class holds the shared weights,
 * signature weights, overlap object, filter flags and a percent cut that defaults to 90. A low
 * layer built on it adds an error writer, a scoring routine that compares two digit arrays, and a
 * writer that appends one result row to a Results_1N.
 */
using System;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.SmallSegment80;

namespace Peldador.PolyApplet80 {
    public class PolyAppletMatchingEngine80 : I_PolyAppletMatchingEngine80 {
        /// <summary>
        /// Created once in the constructor; every public method passes its arguments to it
        /// unchanged.
        /// </summary>
        private PolyAppletMatchingEngineLayer pmeLayer;

        public PolyAppletMatchingEngine80(Helper80 h80a, GlobalData gd) {
            pmeLayer = new PolyAppletMatchingEngineLayer(h80a, gd);
        }

        public long match11(int ones, char[] possibility) {
            return pmeLayer.match11(ones, possibility);
        }

        public Results_1N getROI(int ones, char[] possibility, String matchingDir, String matchingFileName, String matchingID) {
            return pmeLayer.getROI(ones, possibility, matchingDir, matchingFileName, matchingID);
        }

        public Results_1N getROI(int ones, char[] possibility, String matchingDir, String matchingFileName, String matchingID, int fCode) {
            return pmeLayer.getROI(ones, possibility, matchingDir, matchingFileName, matchingID, fCode);
        }
    }

    class PolyAppletMatchingEngineLayerData {
        internal Overlap ov;
        internal int percentCut;
        internal bool useNNUSFilter, useNNBioFilter, useNNNeuralFilter;
        internal Helper80 h80;
        internal GlobalData gd;
        internal WeightClass wt;
        internal SignatureWeight sw;
        internal bool canPrint;

        public PolyAppletMatchingEngineLayerData(Helper80 h80a, GlobalData gd) {
            this.gd = gd;
            wt = new WeightClass();
            h80 = h80a;
            sw = new SignatureWeight(h80a);
            ov = new Overlap();
            percentCut = 90;
        }

        internal void appendText(String s) {
            h80.appendText(s);
        }
    } // class PolyAppletMatchingEngineLayerData

    class PolyAppletMatchingEngineLayerLow : PolyAppletMatchingEngineLayerData {
        public PolyAppletMatchingEngineLayerLow(Helper80 h80a, GlobalData gd) 
            : base(h80a, gd) {
        }

        /// <summary>
        /// Errors are not thrown; the message is only appended through the helper's appendText.
        /// </summary>
        private void error(String errorMsg) {
            appendText(errorMsg);
        }

        /// <summary>
        /// Requires NElement greater than zero and both arrays at least that long. Whichever array
        /// has the smaller sum is shifted in place, so callers see A or B changed afterwards.
        /// </summary>
        internal long PolyContribution(char[] A, char[] B, int NElement, long BWeight) {
            int crossSum, selfSum, Delta, Sigma = 0, BiasA, BiasB, i;
            long Temp;

            crossSum = 0;
            for (i = 0; i < NElement; i++) {
                crossSum += A[i];
            }
            selfSum = 0;
            for (i = 0; i < NElement; i++) {
                selfSum += B[i];
            }
            BiasA = Math.Abs(crossSum - selfSum);
            // The shift is the sum gap divided evenly with integer division. For example, sums 20
            // and 27 over 3 elements give a gap of 7 and a shift of 2. A gap smaller than NElement
            // gives 0, and nothing is shifted.
            BiasB = BiasA / NElement;
            if (BiasB > 0) {
                if (crossSum > selfSum) {
                    for (i = 0; i < NElement; i++) {
                        B[i] += (char)BiasB;
                        if (B[i] > '9') {
                            B[i] = '9';
                        }
                    }
                } else {
                    for (i = 0; i < NElement; i++) {
                        A[i] += (char)BiasB;
                        if (A[i] > '9') {
                            A[i] = '9';
                        }
                    }
                }
            }
            // Temp tracks the largest per-element difference, Delta the smallest, and Sigma the
            // total absolute difference.
            Sigma = Math.Abs(A[0] - B[0]);
            Temp = Delta = A[0] - B[0];
            for (i = 1; i < NElement; i++) {
                if (Temp < A[i] - B[i]) {
                    Temp = A[i] - B[i];
                }
                if (Delta > A[i] - B[i]) {
                    Delta = A[i] - B[i];
                }
                Sigma += Math.Abs(A[i] - B[i]);
            }
            // BiasA is reused here to hold the spread between the largest and smallest difference.
            BiasA = Math.Abs((int)(Temp - Delta));
            Sigma /= NElement;
            // With no spread, no average difference and no shift, the score is ten times BWeight.
            // Above 210000000 it is capped at 2100000000, which stays below the int maximum.
            if (BiasA + Sigma + BiasB == 0) {
                if (BWeight <= 210000000) {
                    return BWeight * 10;
                } else {
                    return 2100000000;
                }
            }
            // Otherwise the score shrinks as the penalties grow. For example, BWeight 1000 with
            // spread 2, Sigma 1 and shift 0 gives 10 + 3000 / 4 = 760.
            return 10 + BWeight * 3 / (1 + BiasA + Sigma + BiasB);
        }

        protected void outputRecord(Results_1N out80, String matchingDir, String matchingFileName,
            String matchingID, long matchingScore, String x, String y, String w, String h, String r) {
            out80.addImagePath(matchingDir);
            out80.addImageName(matchingFileName);
            out80.addImageID(matchingID);
            out80.addScore(matchingScore.ToString());
            // Null coordinates and rotation are stored as empty strings, so every row has all
            // columns filled.
            out80.addX(x == null ? "" : x);
            out80.addY(y == null ? "" : y);
            out80.addW(w == null ? "" : w);
            out80.addH(h == null ? "" : h);
            out80.addR(r == null ? "" : r);
            // The ten key columns always receive the fixed text key0 through key9.
            out80.addKey0("key0");
            out80.addKey1("key1");
            out80.addKey2("key2");
            out80.addKey3("key3");
            out80.addKey4("key4");
            out80.addKey5("key5");
            out80.addKey6("key6");
            out80.addKey7("key7");
            out80.addKey8("key8");
            out80.addKey9("key9");
        } // outputRecord
    } // class PolyAppletMatchingEngineLayerLow
} // namespace
