using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Peldador.TransApplet80.MatchingEngineTraining80
{
    using Peldador.TransApplet80.Helper80;
    using Peldador.TransApplet80.ImageLibrary80;
    using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;
    using MatchingEngineTrainingBF80 = Peldador.TransApplet80.MatchingEngineTrainingBF80.MatchingEngineTrainingBF80;

    // The NeuralFilter's trainer: from a signature library and a match file of pairs that belong
    // together (or from two arrays of attributes, parameterTrain) it learns one DataStructureNF gap
    // cell an attribute: over the value x one image of a pair has, the min and the max line of the
    // value y its partner has. MatchingEngine80's MatchingEngine scores pairs with these templates.
    public class MatchingEngineTraining80
    {
        // the neurons a template line has, for each NeuralFilter setting 0 to 5
        internal static readonly int[] NEURONS = { 25, 50, 100, 200, 400, 800 };

        internal MessageWindow msg;
        /// <summary>
        /// Replaced by each library training and emptied only by DeleteTrainAndSave; the templates
        /// in nf outlive it.
        /// </summary>
        internal ImageLibrary imgLib;          // the last training set, kept until DeleteTrainAndSave
        internal DataStructureNF nf;           // the templates, null until trained
        internal int[][] data1, data2;         // parameterTrain: data1[i] and data2[i] are the two images of pair i
        internal int parameterM, parameterN;
        internal bool trained;
        /// <summary>
        /// The default NeuralFilter 2 gives templates of NEURONS[2] = 100 neurons.
        /// </summary>
        internal int neuralFilter = 2, mode, size = 2, scale = 20;

        public MatchingEngineTraining80(RichTextBox display)
        {
            msg = new MessageWindow(display);
            imgLib = new ImageLibrary(display);
        }

        public bool IsWindowsVersion
        {
            get { return msg.IsWindowsVersion; }
            set { msg.IsWindowsVersion = value; imgLib.IsWindowsVersion = value; }
        }

        // NeuralFilter 0..5: the neurons of the templates trained next (NEURONS)
        public int getNeuralFilter() { return neuralFilter; }
        /// <summary>
        /// This is not range-checked here, but library training indexes NEURONS with it, so it must
        /// be 0 to 5 by then.
        /// </summary>
        public void setNeuralFilter(int x) { neuralFilter = x; }
        // Mode 1 (TRAINED) tells the NeuralNet to use this filter; the engine does not read it
        public int getNeuralFilterMode() { return mode; }
        public void setNeuralFilterMode(int x) { mode = x; }
        // Size 0 (very small) .. 4 (very large): how far the lines are smoothed out when built (DataStructureNF)
        public int getNeuralFilterSize() { return size; }
        public void setNeuralFilterSize(int x) { size = x; }
        // Scale (fault tolerance): the engine widens each band by this percent of its width
        public int getNeuralFilterScale() { return scale; }
        public void setNeuralFilterScale(int x) { scale = x; }

        public bool isTrained() { return trained; }
        public bool setIsTrained(bool b) { trained = b; return true; }

        public bool setParameterM(int M) { parameterM = M; return true; }
        public bool setParameterN(int N) { parameterN = N; return true; }
        public bool setParameterData1(int[][] d) { data1 = d; return true; }
        public bool setParameterData2(int[][] d) { data2 = d; return true; }
        public int[][] getParameterData1() { return data1; }
        public int[][] getParameterData2() { return data2; }

        // new templates of iNeurons neurons and size iNeuralSize from the first N pairs of data1 and data2, M attributes each
        public bool parameterTrain(int iNeurons, int iNeuralSize)
        {
            return msg.run(() =>
            {
                List<int[]> a = new List<int[]>(), b = new List<int[]>();
                for (int i = 0; i < parameterN; i++)
                {
                    // part copies parameterM values, so each data1[i] and data2[i] needs at least
                    // M attributes and both arrays at least N rows.
                    a.Add(part(data1[i], 0, parameterM));
                    b.Add(part(data2[i], 0, parameterM));
                }
                // This is set before learn because a fresh build reads size for nf.setSize.
                size = iNeuralSize;
                // This always learns anew, with iNeurons rather than NEURONS[neuralFilter].
                return learn(a, b, iNeurons, true, false);
            });
        }

        // the neurons of input (attribute) iInput's template, 0 before training
        public int getNeurons(int iInput) { return nf == null ? 0 : nf.getGap(iInput).getNX(); }

        public bool train(string a1File, string matchFile) { return train(a1File, matchFile, 0); }

        // tCode 0 learns anew; any other code adds the pairs to the templates learned so far
        public bool train(string a1File, string matchFile, int tCode) { return learn(a1File, matchFile, tCode == 0, false); }

        /// <summary>
        /// If nothing is trained yet, learn ignores the code and learns anew.
        /// </summary>
        public bool retrain(string a1File, string matchFile) { return train(a1File, matchFile, 1); }

        // the pairs must not match: each pulls the lines at its values towards the other's value
        public bool reverseTrain(string a1File, string matchFile) { return learn(a1File, matchFile, false, true); }

        // every folder under folder, itself included, holding match.txt and a1.txt adds its pairs; the first learns anew
        public bool MultipleTrain(string folder)
        {
            // The result is true only when every set learns; only the first set in eachSet's order
            // starts anew.
            return msg.run(() => MatchingEngineTrainingBF80.eachSet(msg, "NeuralFilter", folder, (a1File, matchFile, first) => learn(a1File, matchFile, first, false)));
        }

        // drops the training set (library and parameter data) and keeps what was learned from it
        public bool DeleteTrainAndSave()
        {
            // nf and trained are left as they are, so matching still works after this.
            return msg.run(() => { data1 = data2 = null; return imgLib.clear(); });
        }

        bool learn(string a1File, string matchFile, bool fresh, bool reverse)
        {
            return msg.run(() =>
            {
                List<ImageSignature80[]> p = MatchingEngineTrainingBF80.pairsOf(msg, "NeuralFilter", imgLib, a1File, matchFile);
                // pairsOf has already reported an empty or unreadable set, so learn is not reached
                // for it.
                return p != null && p.Count > 0 && learn(p.ConvertAll(q => attributes(q[0])), p.ConvertAll(q => attributes(q[1])), NEURONS[neuralFilter], fresh, reverse);
            });
        }

        static int[] part(int[] t, int from, int n)
        {
            int[] r = new int[n];
            Array.Copy(t, from, r, 0, n);
            return r;
        }

        static int[] attributes(ImageSignature80 s)
        {
            int[] t = new int[s.getNumberOfAttributes()];
            for (int k = 0; k < t.Length; k++) t[k] = s.getSignatureAttributes(k);
            return t;
        }

        // Each pair (x, y) teaches gap cell k that x goes with y and y with x, and each with itself.
        // A cell reads 0 as "not set", so the lines hold the value + 1. New cells span the pairs' values.
        bool learn(List<int[]> a, List<int[]> b, int neurons, bool fresh, bool reverse)
        {
            // Reverse training pulls the lines learned so far, so without templates there is
            // nothing to pull.
            if (a.Count == 0 || (reverse && !trained))
            {
                msg.appendText(a.Count == 0 ? "NeuralFilter: no pair to train on!\n" : "NeuralFilter: reverse training needs a trained filter!\n");
                return false;
            }
            if (fresh || !trained)
            {
                // The first pair fixes the attribute count for the new templates.
                int m = a[0].Length;
                nf = new DataStructureNF(m, neurons, msg);
                nf.setSize(size);
                for (int k = 0; k < m; k++)
                {
                    // The range is taken over both images of every pair. For pairs (3, 7) and (5,
                    // 2) on attribute k, min is 2 and max is 7.
                    int min = int.MaxValue, max = int.MinValue;
                    for (int i = 0; i < a.Count; i++)
                    {
                        min = Math.Min(min, Math.Min(a[i][k], b[i][k]));
                        max = Math.Max(max, Math.Max(a[i][k], b[i][k]));
                    }
                    // The argument order is max, then min; fromLines follows the same order.
                    nf.init(k, max, min);
                }
            }
            // When adding to existing templates, the loop runs over nf's attributes, so every pair
            // needs at least that many.
            for (int k = 0; k < nf.getN(); k++)
            {
                for (int i = 0; i < a.Count; i++)
                {
                    int x = a[i][k], y = b[i][k];
                    if (reverse)
                    {
                        // Only the cross values are pulled here; a value still goes with itself.
                        nf.reverseSet(k, x, y + 1); nf.reverseSet(k, y, x + 1);
                    }
                    else
                    {
                        // For x = 3 and y = 7, the cells at 3 and at 7 each get 4 and 8: the value
                        // plus 1, since 0 means not set.
                        nf.set(k, x, x + 1); nf.set(k, x, y + 1); nf.set(k, y, x + 1); nf.set(k, y, y + 1);
                    }
                }
                // The lines are built only after all pairs of attribute k are set, so the
                // smoothing sees every value.
                nf.buildY(k);
            }
            return trained = true;
        }

        // the band of values cell k allows a partner of value x: [min line, max line]
        internal int yMin(int k, int x) { return nf.getYMin(k, x) - 1; }
        internal int yMax(int k, int x) { return nf.getYMax(k, x) - 1; }

        // the training as text lines: NeuralFilter, Mode, Size, Scale, attributes, neurons;
        // then for each attribute a line xMin, xMax and its max line, and a line with its min line
        internal List<string> toLines()
        {
            List<string> s = new List<string>();
            // This needs trained templates. The neuron count is read from attribute 0 because one
            // DataStructureNF gives all attributes the same count.
            s.Add(neuralFilter + "\t" + mode + "\t" + size + "\t" + scale + "\t" + nf.getN() + "\t" + nf.getGap(0).getNX());
            for (int k = 0; k < nf.getN(); k++)
            {
                // fromLines splits the max line off again after its first two fields.
                s.Add(nf.getXMin(k) + "\t" + nf.getXMax(k) + "\t" + string.Join("\t", nf.getGap(k).getMax().getDataY()));
                s.Add(string.Join("\t", nf.getGap(k).getMin().getDataY()));
            }
            return s;
        }

        internal void fromLines(string[] s, int first)
        {
            // RemoveEmptyEntries drops the empty fields that doubled or trailing tabs leave; any
            // other non-number makes int.Parse throw.
            Func<int, int[]> line = i => Array.ConvertAll(s[first + i].Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
            int[] h = line(0);
            neuralFilter = h[0]; mode = h[1]; size = h[2]; scale = h[3];
            // The templates are built aside and swapped in at the end, so a bad line leaves the
            // old nf and trained in place, though the four settings are already replaced.
            DataStructureNF t = new DataStructureNF(h[4], h[5], msg);
            t.setSize(size);
            for (int k = 0; k < h[4]; k++)
            {
                // Attribute k takes lines first+1+2k and first+2+2k, so 3 attributes use lines
                // first through first+6.
                int[] max = line(1 + 2 * k);
                // max[1] is xMax and max[0] is xMin, because toLines writes xMin first.
                t.init(k, max[1], max[0]);
                t.getGap(k).getMax().setDataY(part(max, 2, h[5]));
                t.getGap(k).getMin().setDataY(line(2 + 2 * k));
            }
            nf = t;
            trained = true;
        }

    }
}
