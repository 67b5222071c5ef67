/*
 * Scores a grid of char cells, where a cell at '1' or above counts as set, against a stream of
 * trained patterns held in three shared cursors: bm_order, bm_index and bm_aux. For region search
 * it also turns the per-pattern scores into a list of candidate rectangles. Each entry point first
 * calls init, which rewinds the cursors and clears the running totals, then loops until bm_order
 * yields 65000. For each pattern the loop reads its length and segment geometry, walks its cell
 * entries with a miss tolerance, shortens the effective length for misses, asks the weight object
 * for a score and folds that score into running maxima and sums. match11 returns one score, while
 * getROI records qualifying segments in a Results_1N, removes overlapping ones and trims the list
 * to ROI_LIMIT. All working values live in instance fields shared by the helpers, so the helpers
 * must run in the order the loops call them, and one instance cannot run two matches at once.
 */
using System;
using Peldador.TransApplet80.Results_1N80;

namespace Peldador.PolyApplet80 {
    /// <summary>
    /// Members used below but not declared here, such as a, wt, sw, ov, canPrint, appendText,
    /// outputRecord and PolyContribution, are inherited from the base layer.
    /// </summary>
    class PolyAppletMatchingEngineTwoLayerLayer
        : PolyAppletMatchingEngineLayerTwoLayerLow {
        /// <summary>
        /// Results list that getROI fills; getRideOffOverlap checks this field, and the
        /// preProcessROI methods read and replace it.
        /// </summary>
        private Results_1N out80;
        /// <summary>
        /// Scratch list used while out80 is rebuilt during trimming.
        /// </summary>
        private Results_1N out80_temp;

        /// <summary>
        /// Most records getROI keeps after overlap removal; longer lists are cut to this many.
        /// </summary>
        protected int ROI_LIMIT = 10;

        /// <summary>
        /// Highest signature contribution seen since init; match11 returns it when useNNUSFilter is
        /// set.
        /// </summary>
        private long signatureSum = 0;
        /// <summary>
        /// Contribution from the most recent signature computation.
        /// </summary>
        private long signatureSum1 = 0;
        /// <summary>
        /// Score built by processingCurrentSum according to gd.imagetype; match11 returns it when
        /// the signature filter is off.
        /// </summary>
        private long sum = 0;
        /// <summary>
        /// prod is 1 while the current pattern still matches and 0 once it fails; temp_low is the
        /// current pattern's entry count, temp_high the cell index being checked and temp_loop the
        /// number of entries checked so far.
        /// </summary>
        private int prod = 1, temp_low, temp_high, temp_loop;
        /// <summary>
        /// Running maximum and total of the positive per-pattern scores, with sum_avg the midpoint
        /// of the two.
        /// </summary>
        private long sum_max = 0, sum_sum = 0, sum_avg = 0;
        /// <summary>
        /// Same statistics, kept for the values PolyContribution returns.
        /// </summary>
        private long sum_max_poly = 0, sum_sum_poly = 0, sum_avg_poly = 0;

        /// <summary>
        /// Pattern length after the miss penalties; the weight functions receive this value.
        /// </summary>
        private int temp_low1 = 0;

        private int test_go = 1;

        /// <summary>
        /// Copy of gd.sensitivity taken at init and passed to every weight and sensitivity call.
        /// </summary>
        private int sign;

        private long sum2_old = 0;
        /// <summary>
        /// Geometry of the current pattern's segment, read from bm_aux. It is copied into gd when
        /// the pattern sets a new maximum and written into ROI records.
        /// </summary>
        private int xSegStart = 0, ySegStart = 0, xSegLength = 0, ySegLength = 0, segAngle = 0;
        /// <summary>
        /// Per-entry buffers for the current pattern: A holds the stored entry value and B the
        /// image cell, both as digit chars, with '0' left at entries that missed.
        /// </summary>
        private char[] A, B;
        /// <summary>
        /// Write position in A and B. It advances once per entry, matched or not, so slot i belongs
        /// to entry i.
        /// </summary>
        private int ABi;
        /// <summary>
        /// Miss tolerances that init derives as percentages of the image's set-cell count.
        /// </summary>
        private int blurring_limit, blurring2_limit;
        /// <summary>
        /// Number of missed entries in the current pattern.
        /// </summary>
        private int errori;

        /// <summary>
        /// Lowest miss count, internal weight and sensitivity seen so far. The starting values act
        /// as "not seen" markers in postAdvisor, and init does not reset them, so they carry across
        /// calls on the same instance.
        /// </summary>
        private int advisorBlurringMin = 10000;
        private int advisorIntWeightMin = 10000;
        private int advisorSensitivityMin = 100;

        /// <summary>
        /// Smallest cell index among the matched entries; it stays 65000 when no entry matched.
        /// </summary>
        private int UpLeft = 65000;

        public PolyAppletMatchingEngineTwoLayerLayer(PolyAppletMatchingEngineTwoLayer80 a1)
            : base(a1) {

        }

        /// <summary>
        /// Must run before each pattern loop. The limits use integer percentages: with ones 50 and
        /// gd.blurring 10, blurring_limit is 5. The fresh 65000-slot buffers bound the pattern
        /// length that can be held, and rewinding the cursors makes the loop start from the first
        /// pattern.
        /// </summary>
        void init(int ones) {

            signatureSum = 0;            
            sign = this.a.gd.sensitivity;

            blurring_limit = ones * this.a.gd.blurring / 100;
            blurring2_limit = ones * this.a.gd.blurring2 / 100;

            A = new char[65000];
            B = new char[65000];

            a.gd.bm_order.Reset();
            a.gd.bm_index.Reset();
            a.gd.bm_aux.Reset();

            sum = 0;
            sum2_old = 0;
            this.sum_max = this.sum_sum = this.sum_avg = 0;
            this.sum_max_poly = this.sum_sum_poly = this.sum_avg_poly = 0;

            // Restarting at zero puts each search back on the loosest ROI tier.
            countROI = 0;

        }

        /// <summary>
        /// Reads one pattern header: its length from bm_order, then five values from bm_aux in the
        /// order x start, y start, x length, y length and angle. Each read is followed by Advance,
        /// so the next call sees the next pattern's header.
        /// </summary>
        void loopInit_getCurrentItem() {
            prod = 1;
            temp_low = a.gd.bm_order.CurrentItem();
            a.gd.bm_order.Advance();
            sum2_old = 0;
            xSegStart = a.gd.bm_aux.CurrentItem();
            a.gd.bm_aux.Advance();
            ySegStart = a.gd.bm_aux.CurrentItem();
            a.gd.bm_aux.Advance();
            xSegLength = a.gd.bm_aux.CurrentItem();
            a.gd.bm_aux.Advance();
            ySegLength = a.gd.bm_aux.CurrentItem();
            a.gd.bm_aux.Advance();
            segAngle = a.gd.bm_aux.CurrentItem();
            a.gd.bm_aux.Advance();
        }

        /// <summary>
        /// Clears the first temp_low slots of both buffers to '0', so entries that missed read as
        /// zero, and resets ABi for the walk over the entries.
        /// </summary>
        void looInit_Array() {
            ABi = 0;
            while (ABi < temp_low) {
                A[ABi] = B[ABi] = '0';
                ABi++;
            }
            ABi = 0;
        }

        /// <summary>
        /// Walks the current pattern's entries in bm_index, each stored as a pair of cell index and
        /// value. An entry matches when the image cell at that index is '1' or above. A miss is
        /// tolerated while errori is below blurring_limit; the next miss sets prod to 0 and stops
        /// the walk. Example: with blurring_limit 2 and misses at the third, fifth and sixth
        /// entries, errori reaches 2 and the walk stops after the sixth entry.
        /// </summary>
        int findAGoodPattern(char[] possibility) {

            prod = 1;
            temp_loop = 0;

            errori = 0;
            UpLeft = 65000;
            while (temp_loop < temp_low && prod == 1) {
                temp_high = a.gd.bm_index.CurrentItem();
                a.gd.bm_index.Advance();

                if (possibility[temp_high] >= '1') {
                    // The value item is read only on a match; on a miss the Advance below still
                    // skips it, so each step of the loop consumes exactly two items.
                    A[ABi] = (char)(a.gd.bm_index.CurrentItem() + '0');
                    B[ABi] = possibility[temp_high];

                    prod = 1;
                    // Tracks the smallest matched index, which anchors getCurrentSum's window.
                    if (UpLeft > temp_high) {
                        UpLeft = temp_high;
                    }
                } else {
                    if (errori < blurring_limit) {
                        errori++;
                    } else {
                        prod = 0;
                    }
                }
                a.gd.bm_index.Advance();
                temp_loop++;
                ABi++;
            }
            // After an early stop, skips the pairs of the entries not reached so that bm_index
            // lands on the next pattern's first pair. With 20 entries and a stop after 7, 26 items
            // are skipped.
            a.gd.bm_index.AdvanceN((temp_low - temp_loop) * 2);

            return prod;
        }

        /// <summary>
        /// Used when the image has fewer set cells than the pattern length, but no more than
        /// blurring2_limit fewer. Here the test is on the stored entry value instead of the image,
        /// so an entry counts as matched when its own value is 1 or more. B still records the image
        /// cell, and the miss tolerance and cursor handling are the same as in findAGoodPattern.
        /// </summary>
        int findAGoodPattern2(char[] possibility) {

            prod = 1;
            temp_loop = 0;

            errori = 0;
            UpLeft = 65000;
            while (temp_loop < temp_low && prod == 1) {
                temp_high = a.gd.bm_index.CurrentItem();
                a.gd.bm_index.Advance();
                char ch = (char)(a.gd.bm_index.CurrentItem() + '0');
                if (ch >= '1') {
                    A[ABi] = (char)(a.gd.bm_index.CurrentItem() + '0');
                    B[ABi] = possibility[temp_high];

                    prod = 1;

                    if (UpLeft > temp_high) {
                        UpLeft = temp_high;
                    }
                } else {
                    if (errori < blurring_limit) {
                        errori++;
                    } else {
                        prod = 0;
                    }
                }
                a.gd.bm_index.Advance();
                temp_loop++;
                ABi++;
            }
            a.gd.bm_index.AdvanceN((temp_low - temp_loop) * 2);

            return prod;
        }

        /// <summary>
        /// Debug dump of both buffers as numbers, produced only when printing is enabled.
        /// </summary>
        void printArray_A_B() {

            if (!canPrint) {
                return;
            }

            appendText("\n************* " + temp_low + " ***********\n");
            for (int i = 0; i < temp_low; i++) {
                appendText("" + (A[i] - '0') + " ");
            }
            appendText("\n\n");
            for (int i = 0; i < temp_low; i++) {
                appendText("" + (B[i] - '0') + " ");
            }
            appendText("\n\n");
        }

        /// <summary>
        /// Keeps the lowest miss count seen, and the lowest miss count scaled to the grid as
        /// errori*800/(neuralH*neuralW). For example, 25 misses on a 100x100 grid give 2. It needs
        /// neuralH*neuralW to be non-zero.
        /// </summary>
        void advisor_Blurring() {

            if (advisorBlurringMin > errori) {
                advisorBlurringMin = errori;
            }

            int errori1 = this.a.gd.internalweightCut * this.a.gd.neuralH * this.a.gd.neuralW / 800;
            int intWeight = errori * 800 / (this.a.gd.neuralH * this.a.gd.neuralW);

            if (advisorIntWeightMin > intWeight) {
                advisorIntWeightMin = intWeight;
            }

        }

        /// <summary>
        /// Shortens the pattern length by the miss count times a factor. gd.blurringType 0 leaves
        /// the length unchanged, 1 to 4 use that number as the factor, and any other value uses 5.
        /// Example: temp_low 20, errori 3 and type 2 give 14. The clamp keeps the result from
        /// dropping below 0.
        /// </summary>
        void blurringEffectType() {

            if (a.gd.blurringType == 0) {
                temp_low1 = temp_low;
            } else if (a.gd.blurringType == 1) {
                temp_low1 = temp_low - errori;
            } else if (a.gd.blurringType == 2) {
                temp_low1 = temp_low - errori * 2;
            } else if (a.gd.blurringType == 3) {
                temp_low1 = temp_low - errori * 3;
            } else if (a.gd.blurringType == 4) {
                temp_low1 = temp_low - errori * 4;
            } else {
                temp_low1 = temp_low - errori * 5;
            }

            if (temp_low1 < 0) {
                temp_low1 = 0;
            }

        }

        /// <summary>
        /// Same scheme, using gd.blurring2Type and the given weight, for patterns found by
        /// findAGoodPattern2. It recomputes temp_low1 from temp_low, so it replaces
        /// blurringEffectType's result instead of adding to it; with weight 1 and type 3 the result
        /// is temp_low - 3.
        /// </summary>
        void blurring2EffectType(int weight_above_image) {

            if (a.gd.blurring2Type == 0) {
                temp_low1 = temp_low;
            } else if (a.gd.blurring2Type == 1) {
                temp_low1 = temp_low - weight_above_image;
            } else if (a.gd.blurring2Type == 2) {
                temp_low1 = temp_low - weight_above_image * 2;
            } else if (a.gd.blurring2Type == 3) {
                temp_low1 = temp_low - weight_above_image * 3;
            } else if (a.gd.blurring2Type == 4) {
                temp_low1 = temp_low - weight_above_image * 4;
            } else {
                temp_low1 = temp_low - weight_above_image * 5;
            }

            if (temp_low1 < 0) {
                temp_low1 = 0;
            }

        }

        /// <summary>
        /// Zeroes the effective length when gd.internalweightCut is below 100 and the miss count
        /// exceeds the cut scaled to the grid. Example: a cut of 8 on a 100x100 grid gives
        /// 8*10000/800 = 100, so 101 or more misses set temp_low1 to 0.
        /// </summary>
        void internalCut() {

            int errori1 = this.a.gd.internalweightCut * this.a.gd.neuralH * this.a.gd.neuralW / 800;
            if (this.a.gd.internalweightCut < 100 && errori > errori1) {
                temp_low1 = 0;
            }

            if (temp_low1 < 0) {
                temp_low1 = 0;
            }
        }


        /// <summary>
        /// Scores the current pattern. With gd.segmentSize 0 the whole image counts, and wt.weight
        /// gets the image's set-cell count, the adjusted length, the sensitivity and gd.N.
        /// Otherwise only set cells inside a window anchored at UpLeft are counted. Any positive
        /// score also updates the lowest sensitivity seen.
        /// </summary>
        long getCurrentSum(int ones, char[] possibility) {

            int realOnes;
            long tempSum = 0;

            if (this.a.gd.segmentSize == 0) {

                tempSum = wt.weight(ones, temp_low1, sign, a.gd.N);

                if (tempSum > 0) {
                    int sensitivity1 = wt.getSensitivity(ones, temp_low1, sign, this.a.gd.N);
                    if (advisorSensitivityMin > sensitivity1) {
                        advisorSensitivityMin = sensitivity1;
                    }
                }

            } else {

                // Converts UpLeft to a column and a row: with neuralW 100, index 205 gives column
                // 5 and row 2. The column is then shifted by smallTranSegmentXstart.
                int xtemp = UpLeft % a.gd.neuralW;
                int ytemp = UpLeft / a.gd.neuralW;
                xtemp -= a.gd.smallTranSegmentXstart;

                // The window's far corner is the anchor plus the trained segment extent, capped at
                // 99 in each direction.
                int x1 = xtemp + a.gd.smallTranSegmentx1 - a.gd.smallTranSegmentx0;
                int y1 = ytemp + a.gd.smallTranSegmenty1 - a.gd.smallTranSegmenty0;

                if (x1 > 99) {
                    x1 = 99;
                }
                if (y1 > 99) {
                    y1 = 99;
                }

                // Window area in cells. With column 5, row 2 and an extent of 10 by 20, x1 is 15
                // and y1 is 22, giving 11*21 = 231.
                effective_N = (x1 - xtemp + 1) * (y1 - ytemp + 1);

                realOnes = 0;
                {
                    // Scans the indices up to the window's last cell and counts the set cells
                    // whose column and row fall inside the window.
                    int last = a.gd.neuralW * y1 + x1;
                    int temp_low2 = 0;
                    int xtemp2, ytemp2;
                    while (temp_low2 <= last) {
                        if (possibility[temp_low2] >= '1') {
                            xtemp2 = temp_low2 % this.a.gd.neuralW;
                            ytemp2 = temp_low2 / this.a.gd.neuralW;
                            if (xtemp2 >= xtemp && xtemp2 <= x1 && ytemp2 >= ytemp && ytemp2 <= y1) {
                                realOnes++;
                            }
                        }
                        temp_low2++;
                    }
                }

                // In window mode the weight uses three times the window area as its total, and the
                // result is doubled.
                tempSum = 2 * wt.weight(realOnes, temp_low1, sign, effective_N * 3);
                if (tempSum > 0) {
                    int sensitivity1 = wt.getSensitivity(realOnes, temp_low1, sign, effective_N * 3);
                    if (advisorSensitivityMin > sensitivity1) {
                        advisorSensitivityMin = sensitivity1;
                    }
                }

            }//if 

            return tempSum;

        }


        /// <summary>
        /// Same computation as getCurrentSum, used by getROI; in whole-image mode it also traces
        /// the weight inputs when printing is on.
        /// </summary>
        long getCurrentSumROI(int ones, char[] possibility) {

            int realOnes;
            long tempSum = 0;

            if (this.a.gd.segmentSize == 0) {
                tempSum = wt.weight(ones, temp_low1, sign, a.gd.N);
                if (canPrint) {
                    appendText("ones, temp_low1, sign, gd.N " + ones + " " + temp_low1 + " " + sign + " " + a.gd.N + "\n");
                }

                if (tempSum > 0) {
                    int sensitivity1 = wt.getSensitivity(ones, temp_low1, sign, this.a.gd.N);
                    if (advisorSensitivityMin > sensitivity1) {
                        advisorSensitivityMin = sensitivity1;
                    }
                }
            } else {

                int xtemp = UpLeft % a.gd.neuralW;
                int ytemp = UpLeft / a.gd.neuralW;
                xtemp -= a.gd.smallTranSegmentXstart;

                int x1 = xtemp + a.gd.smallTranSegmentx1 - a.gd.smallTranSegmentx0;
                int y1 = ytemp + a.gd.smallTranSegmenty1 - a.gd.smallTranSegmenty0;

                if (x1 > 99) {
                    x1 = 99;
                }
                if (y1 > 99) {
                    y1 = 99;
                }

                effective_N = (x1 - xtemp + 1) * (y1 - ytemp + 1);

                realOnes = 0;
                int last = a.gd.neuralW * y1 + x1;
                int temp_low2 = 0;
                int xtemp2, ytemp2;
                while (temp_low2 <= last) {
                    if (possibility[temp_low2] >= '1') {
                        xtemp2 = temp_low2 % this.a.gd.neuralW;
                        ytemp2 = temp_low2 / this.a.gd.neuralW;
                        if (xtemp2 >= xtemp && xtemp2 <= x1 && ytemp2 >= ytemp && ytemp2 <= y1) {
                            realOnes++;
                        }
                    }//if
                    temp_low2++;
                }//while 


                
                tempSum = 2 * wt.weight(realOnes, temp_low1, sign, effective_N * 3);
                if (tempSum > 0) {
                    int sensitivity1 = wt.getSensitivity(realOnes, temp_low1, sign, effective_N * 3);
                    if (advisorSensitivityMin > sensitivity1) {
                        advisorSensitivityMin = sensitivity1;
                    }
                }

            }//if 

            return tempSum;

        }


        /// <summary>
        /// Computes the signature contribution of the current buffers and keeps the larger of it
        /// and the best so far in signatureSum. When enabled, both values are printed before and
        /// after.
        /// </summary>
        void processingCurrentSignatutre() {

            if (canPrint) {
                appendText(" signature computing\n");
                appendText(" signatureSum , signatureSum1 = " + signatureSum + " " + signatureSum1 + "\n");
            }
            signatureSum1 = sw.signatureContribution(A, B, temp_low);
            if (signatureSum1 > signatureSum) {
                signatureSum = signatureSum1;
            }
            if (canPrint) {
                appendText(" signatureSum , signatureSum1 = " + signatureSum + " " + signatureSum1 + "\n");
            }
        }

        /// <summary>
        /// Same as the overload above, but passes mCode to the signature computation.
        /// </summary>
        void processingCurrentSignatutre(int mCode) {

            if (canPrint) {
                appendText(" signature computing\n");
                appendText(" signatureSum , signatureSum1 = " + signatureSum + " " + signatureSum1 + "\n");
            }
            signatureSum1 = sw.signatureContribution(A, B, temp_low, mCode);
            if (signatureSum1 > signatureSum) {
                signatureSum = signatureSum1;
            }
            if (canPrint) {
                appendText(" signatureSum , signatureSum1 = " + signatureSum + " " + signatureSum1 + "\n");
            }
        }

        /// <summary>
        /// Signature score for one ROI record. It returns 0 without calling the signature object
        /// when mCode is 0, and it changes neither signatureSum nor signatureSum1.
        /// </summary>
        long processingCurrentSignatureROI(int mCode) {
            if (mCode == 0) {
                return 0;
            }
            return sw.signatureContribution(A, B, temp_low, mCode);
        }


        /// <summary>
        /// Folds one pattern score into the running statistics and recomputes sum; non-positive
        /// scores are ignored. A new maximum copies the segment geometry into gd, so gd ends up
        /// describing the best-scoring pattern.
        /// </summary>
        void processingCurrentSum(long sum1) {

            if (sum1 <= 0) {
                return;
            }
            
            this.sum_sum += sum1;
            if (sum1 > this.sum_max) {
                this.sum_max = sum1;

                if (canPrint) {
                    appendText(" sum, sum1 = " + sum + " " + sum1 + "\n");
                }
                this.a.gd.xSegStart = xSegStart;
                this.a.gd.ySegStart = ySegStart;
                this.a.gd.xSegLength = xSegLength;
                this.a.gd.ySegLength = ySegLength;
                this.a.gd.segAngle = segAngle;
            }
            // Midpoint of the maximum and the total, not a mean over patterns: a maximum of 20 and
            // a total of 30 give 25.
            this.sum_avg = (this.sum_max + this.sum_sum) / 2;

            long tempSum = PolyContribution(A, B, temp_low, sum1);
            this.sum_sum_poly += tempSum;
            if (tempSum > this.sum_max_poly) {
                this.sum_max_poly = tempSum;
            }
            this.sum_avg_poly = (this.sum_sum_poly + this.sum_max_poly) / 2;


            // Picks the score. Type 0 adds the running total to sum on every call, so scores of 10
            // then 20 give sum 10 then 40. Type 1 takes the maximum and 2 the midpoint; 3 to 5
            // take the polynomial total, maximum and midpoint; any other value takes the maximum.
            int imagetype = this.a.gd.imagetype;

            if (imagetype == 0) {
                sum += sum_sum;
            } else if (imagetype == 1){
                sum = this.sum_max;
            } else if (imagetype == 2) {
                sum = this.sum_avg;
            } else if (imagetype == 3) {
                sum = this.sum_sum_poly;
            } else if (imagetype == 4) {
                sum = this.sum_max_poly;
            } else if (imagetype == 5) {
                sum = this.sum_avg_poly;
            }else {
                sum = this.sum_max;
            }


            // Above 2,100,000,000 the score drops back to 1,500,000,000 instead of saturating.
            if (sum > 2100000000) {
                sum = 1500000000;
            }
        }
        /// <summary>
        /// Same as the one-argument form, except that a new maximum also dumps the buffers and
        /// updates signatureSum using mCode.
        /// </summary>
        void processingCurrentSum(long sum1, int mCode) {

            if (sum1 <= 0) {
                return;
            }
            this.sum_sum += sum1;
            if (sum1 > this.sum_max) {
                this.sum_max = sum1;

                if (canPrint) {
                    appendText(" sum, sum1 = " + sum + " " + sum1 + "\n");
                }
                this.a.gd.xSegStart = xSegStart;
                this.a.gd.ySegStart = ySegStart;
                this.a.gd.xSegLength = xSegLength;
                this.a.gd.ySegLength = ySegLength;
                this.a.gd.segAngle = segAngle;
                printArray_A_B();
                processingCurrentSignatutre(mCode);
            }
            this.sum_avg = (this.sum_max + this.sum_sum) / 2;

            long tempSum = this.PolyContribution(A, B, temp_low, sum1);
            this.sum_sum_poly += tempSum;
            if (tempSum > this.sum_max_poly) {
                this.sum_max_poly = tempSum;
            }
            this.sum_avg_poly = (this.sum_sum_poly + this.sum_max_poly) / 2;


            int imagetype = this.a.gd.imagetype;

            if (imagetype == 0) {
                sum += sum_sum;
            } else if (imagetype == 1) {
                sum = this.sum_max;
            } else if (imagetype == 2) {
                sum = this.sum_avg;
            } else if (imagetype == 3) {
                sum = this.sum_sum_poly;
            } else if (imagetype == 4) {
                sum = this.sum_max_poly;
            } else if (imagetype == 5) {
                sum = this.sum_avg_poly;
            } else {
                sum = this.sum_max;
            }


            if (sum > 2100000000) {
                sum = 1500000000;
            }
        }

        /// <summary>
        /// Writes the current segment as an ROI record when its score clears a bar that tightens as
        /// more records are written. Fewer than 50 records need more than a third of sum_max; then
        /// 60%, 70%, 80% and 90% apply up to 100, 200, 400 and 800 records; from 800 on the score
        /// must reach sum_max. Example: sum_max 900 with 60 records needs more than 540. While
        /// sum_max is still 0, any positive score passes.
        /// </summary>
        protected void processingCurrentSumROI(long sum1, Results_1N out80, string matchingDir, string matchingFileName, string matchingID) {

            if (sum1 <= 0) {
                return;
            }
            if (canPrint) {
                appendText(" " + sum1 + " " + xSegStart + " " + ySegStart + " " + xSegLength + " " + ySegLength + "\n");
            }
            
            if (countROI < 50) {
                if (sum1 > (this.sum_max / 3)) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, sum1, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle);
                }
            } else if (countROI < 100) {
                if (sum1 > (this.sum_max * 6 / 10)) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, sum1, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle);
                }
            } else if (countROI < 200) {
                if (sum1 > (this.sum_max * 7 / 10)) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, sum1, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle);
                }
            } else if (countROI < 400) {
                if (sum1 > (this.sum_max * 8 / 10)) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, sum1, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle);
                }
            } else if (countROI < 800) {
                if (sum1 > (this.sum_max * 9 / 10)) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, sum1, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle);
                }
            } else {
                if (sum1 >= this.sum_max) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, sum1, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle);
                }
            }
        }

        // fCode = 0 - NNUS Filter
        // fCode = 1 - Bio Filter
        // fCode = 2 - Neural Filter
        protected bool processingCurrentSumROI2(long sum1, Results_1N out80, string matchingDir, string matchingFileName, string matchingID,
            int fCode) {

            // Uses the same tiered bar as processingCurrentSumROI and appends the signature score
            // for fCode to each record. It returns false only for a non-positive score, and true
            // otherwise, whether or not a record was written. getROI calls it before
            // processingCurrentSum, so the bar uses the maximum from earlier patterns only.
            if (sum1 <= 0) {
                return false;
            }

            // With fCode 0 this yields 0 without any signature computation.
            long tempScore = this.processingCurrentSignatureROI(fCode);

            if (canPrint) {
                appendText("Layer 1 sum = " + sum1 + "\n");
                appendText("Layer 2 sum = " + signatureSum1 + "\n");
            }

            if (canPrint) {
                appendText("current signature match:  " + sum1 + " " 
                    + tempScore +  " " + xSegStart + " " 
                    + ySegStart + " " + xSegLength + " " + ySegLength
                    +"\nCurrent threshold = " + this.sw.nnusFilter.getThreshold() + "\n");
            }

            long tempLong = sum1;

            if (countROI < 50) {
                if (sum1 > (this.sum_max / 3)) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, tempLong, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle, "" + tempScore);
                }
            } else if (countROI < 100) {
                if (sum1 > (this.sum_max * 6 / 10)) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, tempLong, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle, "" + tempScore);
                }
            } else if (countROI < 200) {
                if (sum1 > (this.sum_max * 7 / 10)) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, tempLong, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle, "" + tempScore);
                }
            } else if (countROI < 400) {
                if (sum1 > (this.sum_max * 8 / 10)) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, tempLong, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle, "" + tempScore);
                }
            } else if (countROI < 800) {
                if (sum1 > (this.sum_max * 9 / 10)) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, tempLong, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle, "" + tempScore);
                }
            } else {
                if (sum1 >= this.sum_max) {
                    countROI++;
                    outputRecord(out80, matchingDir, matchingFileName, matchingID, tempLong, "" + xSegStart, "" + ySegStart, "" + xSegLength, "" + ySegLength, "" + segAngle, "" + tempScore);
                }
            }
            return true;
        }

        /// <summary>
        /// Adds this match's advisor minima to gd's counts and sums, each only when it has moved
        /// below its starting marker. The blurring share is a percentage of the set-cell count,
        /// computed in long arithmetic: a minimum of 3 with 60 set cells adds 5. Because the
        /// minimum is never negative, the comparison with ones also keeps ones positive before the
        /// division.
        /// </summary>
        void postAdvisor(int ones) {

            int temp1 = -1;
            if (this.advisorBlurringMin < ones) {
                temp1 = (int)(this.advisorBlurringMin * 100L / ones);
                this.a.gd.advisorBlurringCount++;
                this.a.gd.advisorBlurringSum += temp1;
            }//if 

            if (this.advisorIntWeightMin < 10000) {
                this.a.gd.advisorIntWeightCount++;
                this.a.gd.advisorIntWeightSum += this.advisorIntWeightMin;
            }


            if (this.advisorSensitivityMin < 100) {
                this.a.gd.advisorSensitivityCount++;
                this.a.gd.advisorSensitivitySum += this.advisorSensitivityMin;
            }
        }


        /// <summary>
        /// Scores the image against every trained pattern and returns one value: signatureSum*1000
        /// when the signature filter is on, sum otherwise. Patterns longer than the set-cell count
        /// plus blurring2_limit are skipped without scoring.
        /// </summary>
        public long match11(int ones, char[] possibility) {

            init(ones);
            // bm_order ends with the value 65000, which stops the loop.
            while (a.gd.bm_order.CurrentItem() != 65000) {

                loopInit_getCurrentItem();

                looInit_Array();

                temp_loop = 0;

                int typer = 0;
                // A pattern no longer than the set-cell count uses findAGoodPattern, and one
                // within blurring2_limit beyond it uses findAGoodPattern2. Any longer pattern is
                // skipped by moving bm_index past its temp_low pairs.
                if (ones >= temp_low) {
                    prod = findAGoodPattern(possibility);
                    typer = 0;
                } else if ((ones + blurring2_limit) >= temp_low) {
                    prod = findAGoodPattern2(possibility);
                    typer = 1;
                } else {
                    prod = 0;
                    a.gd.bm_index.AdvanceN(temp_low * 2);
                }

                long tempSum = 0;
                if (prod != 0) {

                    // Brings sum back under the cap before new scores are added.
                    if (sum > 2100000000) {
                        sum = 1500000000;
                    }

                    advisor_Blurring();

                    blurringEffectType();
                    if (typer > 0) {
                        blurring2EffectType(typer);
                    }
                    internalCut();

                    tempSum = this.getCurrentSum(ones, possibility);
                    // tempSum is compared against sum_max before processingCurrentSum updates it,
                    // so the signature is computed only for a pattern that is about to set a new
                    // maximum.
                    if (this.useNNUSFilter && tempSum > this.sum_max) {
                        processingCurrentSignatutre();
                    }
                    processingCurrentSum(tempSum);


                    // Caps sum at 2,100,000,000 after the new score is folded in.
                    if (sum > 2100000000) {
                        sum = 2100000000;
                    }

                }

            }

            postAdvisor(ones);
            if (this.useNNUSFilter) {
                return signatureSum * 1000;
            }
            return sum;

        }

        /// <summary>
        /// Works like the two-argument match11, except that it returns 0 for an engine without
        /// trained patterns and divides each pattern score by 1 plus its miss count.
        /// processingCurrentSum also updates signatureSum through mCode on each new maximum, and
        /// when the filter is on the method returns signatureSum without scaling.
        /// </summary>
        public long match11(int ones, char[] possibility, int mCode) {

            if (a.gd.bm_order == null) {
                appendText("Not Properly trained");
                return 0;
            }

            init(ones);

            while (a.gd.bm_order.CurrentItem() != 65000) {

                loopInit_getCurrentItem();

                looInit_Array();

                temp_loop = 0;

                int flag = 0;
                if (ones >= temp_low) {
                    prod = findAGoodPattern(possibility);
                } else if ((ones + blurring2_limit) >= temp_low) {
                    prod = findAGoodPattern2(possibility);
                    flag = 1;
                } else {
                    prod = 0;
                    a.gd.bm_index.AdvanceN(temp_low * 2);
                }

                long tempSum = 0;
                if (prod != 0) {

                    if (sum > 2100000000) {
                        sum = 1500000000;
                    }

                    advisor_Blurring();

                    blurringEffectType();
                    if (flag > 0) {
                        blurring2EffectType(flag);
                    }
                    internalCut();

                    // Example: a score of 900 with 2 misses contributes 300.
                    tempSum = this.getCurrentSum(ones, possibility) / (1 + errori);
                    processingCurrentSum(tempSum, mCode);


                    if (sum > 2100000000) {
                        sum = 2100000000;
                    }

                }
            } //ending while loop

            postAdvisor(ones);
            if (this.useNNUSFilter) {
                return signatureSum;
            }

            return sum;

        }

        /// <summary>
        /// Window area from the last windowed score.
        /// </summary>
        int effective_N;

        /// <summary>
        /// Number of ROI records written since init; it selects the tier of the bar.
        /// </summary>
        int countROI = 0;

        /// <summary>
        /// Region search: runs the same pattern loop as match11 and writes qualifying segments to a
        /// fresh result list. It then removes overlapping regions, trims the list to ROI_LIMIT when
        /// it is longer, and returns it ordered by sortWithKeys. It returns null when the engine
        /// has no trained patterns.
        /// </summary>
        public Results_1N getROI(int ones, char[] possibility, string matchingDir, string matchingFileName, string matchingID, int fCode) {

            this.out80 = null;
            this.out80 = new Results_1N();

            if (canPrint) {
                appendText("7.2 Neural Computing start, fCode = " + fCode + "!\n");
            }
            if (a.gd.bm_order == null) {
                appendText("Not Properly trained");
                return null;
            }

            init(ones);

            int countIndex = 0;
            while (a.gd.bm_order.CurrentItem() != 65000) {

                loopInit_getCurrentItem();

                looInit_Array();

                temp_loop = 0;

                int flag = 0;
                if (ones >= temp_low) {
                    prod = findAGoodPattern(possibility);
                } else if ((ones + blurring2_limit) >= temp_low) {
                    prod = findAGoodPattern2(possibility);
                    flag = 1;
                } else {
                    prod = 0;
                    a.gd.bm_index.AdvanceN(temp_low * 2);
                }


                long tempSum = 0;
                if (prod != 0) {

                    if (sum > 2100000000) {
                        sum = 1500000000;
                    }

                    advisor_Blurring();

                    blurringEffectType();
                    if (flag > 0) {
                        blurring2EffectType(flag);
                    }
                    internalCut();
                    if (canPrint) {
                        appendText("blurring = " + errori + "\n");
                    }



                    tempSum = this.getCurrentSumROI(ones, possibility) / (1 + errori);
                    

                    // The progress display restarts every 10 scored patterns; otherwise the
                    // running index is appended.
                    if (countIndex % 10 == 0) {
                        setText("" + countIndex + ". ");
                    } else {
                        
                        appendText("" + countIndex + ". ");
                    }
                    countIndex++;

                    // Must come before processingCurrentSum so that each record is judged against
                    // the maximum of the earlier patterns.
                    this.processingCurrentSumROI2(tempSum, out80, matchingDir, matchingFileName, matchingID, fCode);

                    processingCurrentSum(tempSum);


                    if (sum > 2100000000) {
                        sum = 2100000000;
                    }

                }
            }//while ends
            postAdvisor(ones);



            
            // Overlap removal returns a new list that replaces the field, which the trimming
            // methods then read.
            out80 = getRideOffOverlap(out80);

            if (this.out80.getNumberOfMatches() > this.ROI_LIMIT) {
                // fCode 0 only truncates; other codes also rescale and filter through
                // preProcessROI_withFilter.
                if (fCode == 0) preProcessROI(); else preProcessROI_withFilter(fCode);
            }
            return out80.sortWithKeys();

        }

        /// <summary>
        /// Sorted copy of the input, held by getRideOffOverlap while it rebuilds the list.
        /// </summary>
        Results_1N tempSort;



        /// <summary>
        /// Keeps the first entry in sortWithKeys order, then keeps each later entry unless a kept
        /// entry with the same image name overlaps it by more than percentCut, as measured by
        /// ov.getPercentage. Entries on different images never conflict, and all nineteen fields
        /// are copied. The null and empty checks look at the out80 field, not the argument, and
        /// return the argument unchanged.
        /// </summary>
        public Results_1N getRideOffOverlap(Results_1N results_1N) {
            if (this.out80 == null) {
                return results_1N;
            }

            if (out80.getNumberOfMatches() == 0) {
                return results_1N;
            }

            tempSort = null;
            tempSort = results_1N.sortWithKeys();
            results_1N = null;
            results_1N = new Results_1N();

            results_1N.addScore(tempSort.getScore(0));
            results_1N.addX(tempSort.getX(0));
            results_1N.addY(tempSort.getY(0));
            results_1N.addW(tempSort.getW(0));
            results_1N.addH(tempSort.getH(0));
            results_1N.addImageID(tempSort.getImageID(0));
            results_1N.addImagePath(tempSort.getImagePath(0));
            results_1N.addImageName(tempSort.getImageName(0));
            results_1N.addR(tempSort.getR(0));
            results_1N.addKey0(tempSort.getKey0(0));
            results_1N.addKey1(tempSort.getKey1(0));
            results_1N.addKey2(tempSort.getKey2(0));
            results_1N.addKey3(tempSort.getKey3(0));
            results_1N.addKey4(tempSort.getKey4(0));
            results_1N.addKey5(tempSort.getKey5(0));
            results_1N.addKey6(tempSort.getKey6(0));
            results_1N.addKey7(tempSort.getKey7(0));
            results_1N.addKey8(tempSort.getKey8(0));
            results_1N.addKey9(tempSort.getKey9(0));





            // Greedy pass: a dropped entry is never compared against later ones, so only kept
            // entries can block.
            for (int i = 1; i < tempSort.getNumberOfMatches(); i++) {
                bool noOverlap = true;
                for (int j = 0; j < results_1N.getNumberOfMatches(); j++) {
                    if (canPrint) {
                        appendText("" + tempSort.getImageName(i) + " " + results_1N.getImageName(j)
                            + " " + tempSort.getImageName(i).Equals(results_1N.getImageName(j)) + " \n");
                    }
                    if (tempSort.getImageName(i).Equals(results_1N.getImageName(j))) {
                        int percentage = this.ov.getPercentage(tempSort.getX(i), tempSort.getY(i), tempSort.getW(i), tempSort.getH(i),
                                results_1N.getX(j), results_1N.getY(j), results_1N.getW(j), results_1N.getH(j));
                        if (percentage > this.percentCut) {
                            noOverlap = false;
                        }
                        if (canPrint) {
                            appendText("" + tempSort.getX(i) + " " + tempSort.getY(i) + " "
                                + tempSort.getW(i) + " " + tempSort.getH(i) + " "
                                + results_1N.getX(j) + " " + results_1N.getY(j) + " "
                                + results_1N.getW(j) + " " + results_1N.getH(j) + " "
                                + noOverlap + " " + percentage + "\n");
                        }
                    }//if 
                }//for j
                if (noOverlap) {

                    results_1N.addScore(tempSort.getScore(i));
                    results_1N.addX(tempSort.getX(i));
                    results_1N.addY(tempSort.getY(i));
                    results_1N.addW(tempSort.getW(i));
                    results_1N.addH(tempSort.getH(i));
                    results_1N.addImageID(tempSort.getImageID(i));
                    results_1N.addImagePath(tempSort.getImagePath(i));
                    results_1N.addImageName(tempSort.getImageName(i));
                    results_1N.addR(tempSort.getR(i));
                    results_1N.addKey0(tempSort.getKey0(i));
                    results_1N.addKey1(tempSort.getKey1(i));
                    results_1N.addKey2(tempSort.getKey2(i));
                    results_1N.addKey3(tempSort.getKey3(i));
                    results_1N.addKey4(tempSort.getKey4(i));
                    results_1N.addKey5(tempSort.getKey5(i));
                    results_1N.addKey6(tempSort.getKey6(i));
                    results_1N.addKey7(tempSort.getKey7(i));
                    results_1N.addKey8(tempSort.getKey8(i));
                    results_1N.addKey9(tempSort.getKey9(i));
                }
            }//for i

            return results_1N;

        }


        /// <summary>
        /// Keeps only the first ROI_LIMIT records in their current order, by copying them to
        /// out80_temp and rebuilding out80 from that copy. Scores are stored as strings and parsed
        /// back with long.Parse; any exception is logged and the method returns false.
        /// </summary>
        bool preProcessROI() {

            try {

                if (this.out80.getNumberOfMatches() <= this.ROI_LIMIT) {
                    return true;
                }

                out80_temp = null;
                out80_temp = new Results_1N();

                for (int i = 0; i < this.ROI_LIMIT; i++) {
                    outputRecord(out80_temp,
                        out80.getImagePath(i), out80.getImageName(i),
                        out80.getImageID(i), long.Parse(out80.getScore(i)),
                        out80.getX(i), out80.getY(i), out80.getW(i),
                        out80.getH(i), out80.getR(i),
                        out80.getKey0(i), out80.getKey1(i), out80.getKey2(i),
                        out80.getKey3(i), out80.getKey4(i), out80.getKey5(i),
                        out80.getKey6(i), out80.getKey7(i), out80.getKey8(i),
                        out80.getKey9(i));
                }
                out80 = null;
                out80 = new Results_1N();




                // for garbage collection
                GC.Collect();


                for (int i = 0; i < this.out80_temp.getNumberOfMatches(); i++) {
                    outputRecord(out80, out80_temp.getImagePath(i),
                        out80_temp.getImageName(i), out80_temp.getImageID(i),
                        long.Parse(out80_temp.getScore(i)), out80_temp.getX(i),
                        out80_temp.getY(i), out80_temp.getW(i), out80_temp.getH(i),
                        out80_temp.getR(i),
                        out80_temp.getKey0(i), out80_temp.getKey1(i), out80_temp.getKey2(i),
                        out80_temp.getKey3(i), out80_temp.getKey4(i), out80_temp.getKey5(i),
                        out80_temp.getKey6(i), out80_temp.getKey7(i), out80_temp.getKey8(i),
                        out80_temp.getKey9(i));
                }

                return true;
            } catch (Exception e) {
                appendText("" + e + "\n");
                return false;
            }
        }

        /// <summary>
        /// Truncates the same way, then rescores. Each record's new score is Key0 times its score,
        /// and the record is kept only when that product is positive and Key0 meets the threshold
        /// for filterType: 70 for 1, 50 for 2, 0 otherwise. Example: under type 1, Key0 80 with
        /// score 1200 keeps the record with score 96000, while Key0 60 drops it.
        /// </summary>
        bool preProcessROI_withFilter(int filterType) {

            try {

                if (this.out80.getNumberOfMatches() <= this.ROI_LIMIT) {
                    return true;
                }
                out80_temp = null;
                out80_temp = new Results_1N();

                for (int i = 0; i < this.ROI_LIMIT; i++) {
                    outputRecord(out80_temp,
                        out80.getImagePath(i), out80.getImageName(i),
                        out80.getImageID(i), long.Parse(out80.getScore(i)),
                        out80.getX(i), out80.getY(i), out80.getW(i),
                        out80.getH(i), out80.getR(i),
                        out80.getKey0(i), out80.getKey1(i), out80.getKey2(i),
                        out80.getKey3(i), out80.getKey4(i), out80.getKey5(i),
                        out80.getKey6(i), out80.getKey7(i), out80.getKey8(i),
                        out80.getKey9(i));
                }
                out80 = null;
                out80 = new Results_1N();




                // for garbage collection
                GC.Collect();

                int NNUS_Threshold = 0;
                if (filterType == 1) {
                    NNUS_Threshold = 70;
                } else if (filterType == 2) {
                    NNUS_Threshold = 50;
                } else if (filterType == 3) {
                    NNUS_Threshold = 0;
                }


                for (int i = 0; i < this.out80_temp.getNumberOfMatches(); i++) {
                    long tempSum0 = long.Parse(out80_temp.getKey0(i));
                    long tempSum1 = long.Parse(out80_temp.getScore(i));
                    long tempSum2 = tempSum0 * tempSum1;
                    if (tempSum2 > 0 && tempSum0 >= NNUS_Threshold) {
                        outputRecord(out80, out80_temp.getImagePath(i),
                            out80_temp.getImageName(i), out80_temp.getImageID(i),
                            tempSum2, out80_temp.getX(i),
                            out80_temp.getY(i), out80_temp.getW(i), out80_temp.getH(i),
                            out80_temp.getR(i),
                            out80_temp.getKey0(i), out80_temp.getKey1(i), out80_temp.getKey2(i),
                            out80_temp.getKey3(i), out80_temp.getKey4(i), out80_temp.getKey5(i),
                            out80_temp.getKey6(i), out80_temp.getKey7(i), out80_temp.getKey8(i),
                            out80_temp.getKey9(i));
                    }
                }
                return true;
            } catch (Exception e) {
                appendText("" + e + "\n");
                return false;
            }
        }

        /// <summary>
        /// Alternative to truncation that keeps scores at or above a threshold placed between the
        /// minimum and the maximum. The threshold sits 90%, 80% or 70% of the way up for lists
        /// longer than 4, 2 or 1 times ROI_LIMIT, and at the maximum when more than 50 records tie
        /// at it. Example: ROI_LIMIT 10, 45 records, max 1000 and min 0 give 900. Only the first
        /// ten fields are copied, and the rebuild keeps scores strictly above the threshold.
        /// </summary>
        bool preProcessROI_MoreThan10() {

            if (this.out80.getNumberOfMatches() <= this.ROI_LIMIT) {
                return true;
            }
            out80_temp = null;
            out80_temp = new Results_1N();

            long max = getMax();
            long min = getMin();

            // Midpoint, used when no size tier applies.
            long THRESHOLD = (max + min) / 2;

            int totalCount = out80.getNumberOfMatches();

            if (totalCount > ROI_LIMIT * 5) {
                THRESHOLD = max;
            }

            if (totalCount > ROI_LIMIT * 4) {
                THRESHOLD = (max - min) * 9 / 10 + min;
            } else if (totalCount > ROI_LIMIT * 2) {

                THRESHOLD = (max - min) * 8 / 10 + min;
            } else if (totalCount > ROI_LIMIT) {

                THRESHOLD = (max - min) * 7 / 10 + min;

            }

            if (this.getMaxCount(max) > 50) {
                THRESHOLD = max;
            }

            for (int i = 0; i < out80.getNumberOfMatches(); i++) {
                long long1 = long.Parse(out80.getScore(i));
                if (long1 >= THRESHOLD) {
                    outputRecord(out80_temp, out80.getImagePath(i),
                        out80.getImageName(i), out80.getImageID(i),
                        long1,
                        out80.getX(i), out80.getY(i), out80.getW(i),
                        out80.getH(i), out80.getR(i));
                }
            }

            out80 = null;
            out80 = new Results_1N();

            // for garbage collection
            GC.Collect();


            for (int i = 0; i < out80_temp.getNumberOfMatches(); i++) {
                long long1 = long.Parse(out80_temp.getScore(i));

                if (long1 > THRESHOLD) {
                    outputRecord(out80, out80_temp.getImagePath(i),
                        out80_temp.getImageName(i), out80_temp.getImageID(i),
                        long1, out80_temp.getX(i),
                        out80_temp.getY(i), out80_temp.getW(i),
                        out80_temp.getH(i), out80_temp.getR(i));
                }
            }
            return true;
        }

        /// <summary>
        /// Largest score; it starts from 0, so the result is never below 0.
        /// </summary>
        long getMax() {
            long _max = 0;
            for (int i = 0; i < out80.getNumberOfMatches(); i++) {
                long long1 = long.Parse(out80.getScore(i));
                _max = Math.Max(_max, long1);
            }
            return _max;
        }

        /// <summary>
        /// Counts the records whose score equals max exactly.
        /// </summary>
        int getMaxCount(long max) {
            int count = 0;
            for (int i = 0; i < out80.getNumberOfMatches(); i++) {
                long long1 = long.Parse(out80.getScore(i));
                if (max == long1) {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Smallest score; it starts from 0, so the result is never above 0.
        /// </summary>
        long getMin() {
            long _min = 0;
            for (int i = 0; i < out80.getNumberOfMatches(); i++) {
                long long1 = long.Parse(out80.getScore(i));
                _min = Math.Min(_min, long1);
            }
            return _min;
        }
    }


    //end of class 
}
