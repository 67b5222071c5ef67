using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Peldador.TransApplet80.MatchingEngineTrainingBF80
{
    using Peldador.TransApplet80.Helper80;
    using Peldador.TransApplet80.ImageLibrary80;
    using Peldador.TransApplet80.ImageSignaturList80;
    using Peldador.TransApplet80.MatchingEngineTraining80;
    using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;
    using MatchingFile = Peldador.TransApplet80.MatchingFile.MatchingFile;

    // The BioFilter's trainer, shared with NeuralFilter and NeuralFilterSorted (getBT()): from a
    // signature library and a match file of pairs that belong together it learns, for each attribute,
    // how far a pair may differ and still match: a radius, and a relative radius in percent of the
    // larger value. MatchingEngineBF matches with these bounds.
    public class MatchingEngineTrainingBF80
    {
        internal MessageWindow msg;
        internal ImageLibrary imgLib;                 // the last training set, kept until DeleteTrainAndSave
        /// <summary>
        /// The arrays stay empty until setParameterM, so widen and cut do nothing before it.
        /// </summary>
        internal int[] radius = new int[0], relativeRadius = new int[0], type = new int[0];
        internal bool trained;
        internal int bioFilter, mode, faultScale = 20;

        public MatchingEngineTrainingBF80(RichTextBox display)
        {
            msg = new MessageWindow(display);
            imgLib = new ImageLibrary(display);
        }

        public bool IsWindowsVersion
        {
            get { return msg.IsWindowsVersion; }
            set { msg.IsWindowsVersion = value; imgLib.IsWindowsVersion = value; }
        }

        // BioFilter: the type training gives every attribute: 1 bounds it by its relative radius, else by its radius
        public int getBioFilter() { return bioFilter; }
        /// <summary>
        /// This only affects the types that a later setParameterM creates.
        /// </summary>
        public void setBioFilter(int x) { bioFilter = x; }
        // Mode 0: a pair matches when every attribute is within its bound; 1: when at most Sensitivity
        // attributes are not; 2: no attribute rejects a pair
        public int getBioFilterMode() { return mode; }
        public void setBioFilterMode(int x) { mode = x; }
        // FaultScale: every bound is widened by this percent
        public int getBioFilterFaultScale() { return faultScale; }
        public void setBioFilterFaultScale(int x) { faultScale = x; }

        public bool isTrained() { return trained; }
        public bool setIsTrained(bool b) { trained = b; return true; }

        // M attributes, each with radius and relative radius 0 and the type BioFilter
        public bool setParameterM(int M)
        {
            return msg.run(() =>
            {
                // Resetting the radii to 0 lets widen grow them from the first pair.
                radius = new int[M]; relativeRadius = new int[M]; type = new int[M];
                // Only a BioFilter of exactly 1 gives the relative type.
                for (int i = 0; i < M; i++) type[i] = bioFilter == 1 ? 1 : 0;
                return true;
            });
        }
        /// <summary>
        /// Exactly radius.Length values are copied, so call setParameterM first and pass at least M
        /// values; the same holds for the next two setters.
        /// </summary>
        public bool setParameterRadius(int[] bound) { return msg.run(() => { Array.Copy(bound, radius, radius.Length); return true; }); }
        public bool setParameterRelativeRadius(int[] bound_percent) { return msg.run(() => { Array.Copy(bound_percent, relativeRadius, relativeRadius.Length); return true; }); }
        public bool setParameterType(int[] bound_type) { return msg.run(() => { Array.Copy(bound_type, type, type.Length); return true; }); }

        public bool train(string a1File, string matchFile) { return train(a1File, matchFile, 0); }

        // tCode 0 learns anew; any other code adds the pairs to the bounds learned so far
        public bool train(string a1File, string matchFile, int tCode) { return msg.run(() => learn(a1File, matchFile, tCode == 0, false)); }

        public bool retrain(string a1File, string matchFile) { return train(a1File, matchFile, 1); }

        // the pairs must not match: each cuts one bound below its difference (see cut)
        public bool reverseTrain(string a1File, string matchFile) { return msg.run(() => learn(a1File, matchFile, false, true)); }

        public bool MultipleTrain(string folder)
        {
            return msg.run(() => eachSet(msg, "BioFilter", folder, (a1File, matchFile, first) => learn(a1File, matchFile, first, false)));
        }

        // every folder under folder, itself included, holding match.txt and a1.txt is learned (first: the first one);
        // NeuralFilter's trainer does the same
        internal static bool eachSet(MessageWindow msg, string name, string folder, Func<string, string, bool, bool> learn)
        {
            // AllDirectories includes folder itself.
            string[] m = Directory.GetFiles(folder, "match.txt", SearchOption.AllDirectories);
            // An ordinal sort keeps the order, and so which set learns anew, the same under every
            // culture.
            Array.Sort(m, StringComparer.Ordinal);
            if (m.Length == 0) msg.appendText(name + ": no match.txt in " + folder + "!\n");
            bool b = m.Length > 0;
            // The &= does not short-circuit, so a failing set does not stop the ones after it; it
            // only makes the result false.
            for (int i = 0; i < m.Length; i++) b &= learn(Path.Combine(Path.GetDirectoryName(m[i]), "a1.txt"), m[i], i == 0);
            return b;
        }

        // drops the training set (the library) and keeps what was learned from it
        public bool DeleteTrainAndSave()
        {
            return msg.run(() => imgLib.clear());
        }

        // The library is read as signature type 0: the attributes, path and name are all training needs.
        bool learn(string a1File, string matchFile, bool fresh, bool reverse)
        {
            List<ImageSignature80[]> p = pairsOf(msg, "BioFilter", imgLib, a1File, matchFile);
            if (p == null) return false;
            if (fresh || !trained)
            {
                // This stays false if the file holds no usable pair, leaving zeroed bounds behind.
                trained = false;
                // M comes from the library just loaded.
                setParameterM(imgLib.getList().getM());
            }
            foreach (ImageSignature80[] q in p)
                if (reverse) cut(q[0], q[1]); else widen(q[0], q[1]);
            // Reverse training never marks the bounds trained. On untrained bounds it resets them
            // to 0, cuts nothing, and returns false.
            if (p.Count > 0 && !reverse) trained = true;
            return p.Count > 0 && trained;
        }

        // The pairs of matchFile, each as its two signatures in imgLib, which reads a1File: a pair names two images
        // (ReadPairs adds ".jpg") found by image name; one not in the library is reported and left out.
        // Null when a file cannot be read. NeuralFilter's trainer reads its pairs here too.
        internal static List<ImageSignature80[]> pairsOf(MessageWindow msg, string name, ImageLibrary imgLib, string a1File, string matchFile)
        {
            MatchingFile mf = new MatchingFile(msg.display3);
            mf.IsWindowsVersion = msg.IsWindowsVersion;
            // The match file is not read when the library fails to load.
            if (!imgLib.load(a1File) || !mf.getPairs(matchFile)) return null;
            DataStructureNFMatchPairArray pairs = mf.getResults();
            Dictionary<string, ImageSignature80> byName = new Dictionary<string, ImageSignature80>();
            // If two signatures share an image name, the later one wins.
            foreach (ImageSignature80 s in MatchingEngineBF80.MatchingEngineBF.all(imgLib.getList())) byName[s.getImageName()] = s;
            List<ImageSignature80[]> r = new List<ImageSignature80[]>();
            for (int p = 0; p < pairs.getN(); p++)
            {
                ImageSignature80 a, b;
                if (byName.TryGetValue(pairs.getElement(p).get(1), out a) && byName.TryGetValue(pairs.getElement(p).get(2), out b))
                    r.Add(new ImageSignature80[] { a, b });
                else
                    msg.appendText(name + ": pair " + (p + 1) + " of " + matchFile + " is not in the library!\n");
            }
            // An empty list, not null, so callers tell "read but nothing usable" apart from
            // "unreadable".
            if (r.Count == 0) msg.appendText(name + ": no pair of " + matchFile + " is in " + a1File + "!\n");
            return r;
        }

        void widen(ImageSignature80 a, ImageSignature80 b)
        {
            for (int i = 0; i < radius.Length; i++)
            {
                // Both bounds are grown whatever the type, so the type can be switched later
                // without retraining.
                radius[i] = Math.Max(radius[i], difference(a, b, i, 0));
                relativeRadius[i] = Math.Max(relativeRadius[i], difference(a, b, i, 1));
            }
        }

        // a pair already outside a bound stays as it is; else the attribute whose difference comes
        // nearest its bound gets the bound just below that difference
        void cut(ImageSignature80 a, ImageSignature80 b)
        {
            int best = -1;
            double nearest = 0;
            for (int i = 0; i < radius.Length; i++)
            {
                int d = difference(a, b, i, type[i]);
                // One attribute that already rejects the pair is enough to leave every bound
                // alone.
                if (d > bound(i)) return;
                // Here d is at most the bound, so the ratio lies in (0, 1). With bounds 10 and 4
                // and differences 8 and 4, the ratios are 8/11 and 4/5, so the second attribute is
                // cut to 3.
                if (d > 0 && d / (bound(i) + 1.0) > nearest) { nearest = d / (bound(i) + 1.0); best = i; }
            }
            // best stays -1 when the pair agrees exactly on every attribute, which no bound can
            // exclude.
            if (best >= 0) (type[best] == 1 ? relativeRadius : radius)[best] = difference(a, b, best, type[best]) - 1;
        }

        internal int bound(int i) { return type[i] == 1 ? relativeRadius[i] : radius[i]; }

        // attribute i of a pair: the absolute difference, or for type 1 that difference in percent of the larger value (rounded up)
        internal int difference(ImageSignature80 a, ImageSignature80 b, int i, int t)
        {
            int x = a.getSignatureAttributes(i), y = b.getSignatureAttributes(i), d = Math.Abs(x - y);
            // When both values are 0, d is 0 and returns here, which also keeps m from being 0
            // below.
            if (t != 1 || d == 0) return d;
            int m = Math.Max(Math.Abs(x), Math.Abs(y));
            // This is a ceiling division in long. For 2 and 3: (100 + 2) / 3 = 34. Values of
            // opposite sign can exceed 100: -5 and 5 give 200.
            return (int)((100L * d + m - 1) / m);
        }

        // the training as text lines: BioFilter, Mode, FaultScale; then radius, relative radius and type, one value an attribute
        internal string[] toLines()
        {
            return new string[] { bioFilter + "\t" + mode + "\t" + faultScale,
                string.Join("\t", radius), string.Join("\t", relativeRadius), string.Join("\t", type) };
        }

        internal void fromLines(string[] s, int first)
        {
            int[][] v = new int[4][];
            // All four lines are parsed before anything is assigned, so a bad line changes
            // nothing; M comes from the file.
            for (int i = 0; i < 4; i++) v[i] = Array.ConvertAll(s[first + i].Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
            bioFilter = v[0][0]; mode = v[0][1]; faultScale = v[0][2];
            radius = v[1]; relativeRadius = v[2]; type = v[3];
            trained = true;
        }

    }
}
