using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Peldador.TransApplet80.MatchingEngine80
{
    using Peldador.TransApplet80.ImageLibrary80;
    using Peldador.TransApplet80.Results_1N80;
    using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;
    using MatchingEngineBF = Peldador.TransApplet80.MatchingEngineBF80.MatchingEngineBF;
    using MatchingEngineTraining80 = Peldador.TransApplet80.MatchingEngineTraining80.MatchingEngineTraining80;
    using ScoreEngine = Peldador.TransApplet80.ScoreEngine.ScoreEngine;

    // The NeuralFilter's matching engine (NeuralFilterSorted's builds on it): the BioFilter's engine, whose
    // settings, 1:N, N:M and save/load it uses, scoring pairs with the templates its MatchingEngineTraining80
    // learned as well as the BioFilter training it is handed; it adds N:N, tags and debug11.
    // Untrained, it says so and matches nothing.
    public class MatchingEngine : MatchingEngineBF
    {
        internal MatchingEngineTraining80 nfTraining;
        internal ScoreEngine scoreEngine;
        /// <summary>
        /// With lowCut 0 by default, attributes whose key value is negative are skipped unless
        /// LowCut is lowered.
        /// </summary>
        internal int code = 2, lowCut, highCut = int.MaxValue;

        public MatchingEngine(RichTextBox display) : base(display)
        {
            name = "NeuralFilter";
        }

        public bool IsWindowsVersion
        {
            get { return msg.IsWindowsVersion; }
            set { msg.IsWindowsVersion = value; }
        }

        public void setNFTraining(MatchingEngineTraining80 t) { nfTraining = t; }
        // with a score library loaded, a pair the filter passes takes the ScoreEngine's score of its second signature
        public void setScoreEngine(ScoreEngine s) { scoreEngine = s; }
        // only attributes whose key value lies within LowCut..HighCut are scored
        public int getLowCut() { return lowCut; }
        public void setLowCut(int x) { lowCut = x; }
        public int getHighCut() { return highCut; }
        public void setHighCut(int x) { highCut = x; }

        // the names of the NeuralFilter settings 0 to 5
        public string[] getNeuralFilterNames()
        {
            return Array.ConvertAll(MatchingEngineTraining80.NEURONS, n => n + " neurons");
        }

        public Results_1N findMatch11(ImageSignature80 sig1, ImageSignature80 sig2) { return findMatch11(sig1, sig2, 2); }

        // one row, sig2 with its score, when that score is above Threshold; none else
        public Results_1N findMatch11(ImageSignature80 sig1, ImageSignature80 sig2, int code)
        {
            // The code applies to everything run inside the job, and with restores the previous
            // code even if the job throws.
            return with(code, () => run(() => isTrained() ? match(sig1, new[] { sig2 }) : new Results_1N(msg.display3)));
        }

        // prints each attribute's key value, other value, learned band and score by the templates, then matches 1:1
        public Results_1N debug11(ImageSignature80 sig1, ImageSignature80 sig2)
        {
            return run(() =>
            {
                if (!isTrained()) return new Results_1N(msg.display3);
                StringBuilder log = new StringBuilder("Attribute\tKey\tValue\tLow\tHigh\tScore\n");
                templates(sig1, sig2, log);
                msg.appendText(log.ToString());
                // Always matches with code 2, whatever code the caller last used.
                return findMatch11(sig1, sig2);
            });
        }

        public Results_1N findMatch(ImageSignature80 sig) { return findMatch(sig, 2); }

        public Results_1N findMatch(ImageSignature80 sig, int code) { return with(code, () => findMatch_BF(sig)); }

        public bool findMatchNM(string a1File, string a2File, string b1File, int code) { return with(code, () => findMatchNM(a1File, a2File, b1File)); }

        // N:N: lib becomes the library, takes a1File and each of its signatures is matched against it
        public bool findMatchNM(string a1File, ImageLibrary lib, string b1File)
        {
            // The library is set first, and a1File is used as both sides, so every signature is
            // matched against the same set.
            return setLibrary(lib) && findMatchNM(a1File, a1File, b1File);
        }

        public bool findTagNM(string a1File, ImageLibrary lib, string b1File)
        {
            return findTagResultNM(a1File, lib, b1File) != null;
        }

        // Each signature of a1File with a match in lib (as loaded) gets a row: its own name, path and segment, and
        // as tags the ID (and for signature type 1 the keys) of its best match, with that score; the rows go to b1File.
        public Results_1N findTagResultNM(string a1File, ImageLibrary lib, string b1File)
        {
            try
            {
                if (!isTrained()) return null;
                List<ImageSignature80> keys = load(a1File);
                if (keys == null) return null;
                List<ImageSignature80> l = all(lib.getList());
                Results_1N r = new Results_1N(msg.display3);
                foreach (ImageSignature80 key in keys)
                {
                    Results_1N m = match(key, l);
                    if (m.getNumberOfMatches() == 0) continue;
                    r.addImageID(m.getImageID(0)); r.addImageName(key.getImageName()); r.addImagePath(key.getImagePath()); r.addScore(m.getScore(0));
                    r.addX(key.getImageX()); r.addY(key.getImageY()); r.addW(key.getImageW()); r.addH(key.getImageH());
                    // Base fields are added for every row; key fields are added only for signature
                    // type 1.
                    if (signatureType != 1) continue;
                    r.addKey0(m.getKey0(0)); r.addKey1(m.getKey1(0)); r.addKey2(m.getKey2(0)); r.addKey3(m.getKey3(0)); r.addKey4(m.getKey4(0));
                    r.addKey5(m.getKey5(0)); r.addKey6(m.getKey6(0)); r.addKey7(m.getKey7(0)); r.addKey8(m.getKey8(0)); r.addKey9(m.getKey9(0));
                }
                // b1File is overwritten even when no signature matched.
                File.WriteAllText(b1File, format(r, Path.GetFileName(a1File)));
                return r;
            }
            catch (Exception e)
            {
                msg.appendText(e.ToString() + "\n");
                return null;
            }
        }

        // each signature of a1File with its best match in a2File, as findTagResultNM gives them
        public Results_1N findMatch_N_To_M(string a1File, string a2File, string b1File)
        {
            // imgLib is replaced by the contents of a2File before matching.
            return imgLib.load(a2File) ? findTagResultNM(a1File, imgLib, b1File) : null;
        }

        // code 1 needs the BioFilter training, any other code the templates
        internal override bool isTrained()
        {
            if (code == 1) return base.isTrained();
            if (nfTraining != null && nfTraining.isTrained()) return true;
            msg.appendText(name + ": not trained, no match!\n");
            return false;
        }

        // Code 1 scores with the BioFilter training alone; code 2 (the calls without a code) gives 0 to a pair that
        // training (when trained) rejects and else scores with the templates; other codes use the templates alone.
        internal override long score(ImageSignature80 a, ImageSignature80 b)
        {
            if (code == 1) return base.score(a, b);
            // A BioFilter score of 0 counts as a rejection.
            if (code == 2 && bfTraining != null && bfTraining.isTrained() && base.score(a, b) == 0) return 0;
            long s = templates(a, b, null);
            // Only a positive template score is replaced, and the replacement depends on b alone.
            return s > 0 && scoreEngine != null && scoreEngine.lib.getNumberOfSigutures() > 0 ? scoreEngine.getScore(b) : s;
        }

        // Attribute k whose key value x lies within LowCut..HighCut scores 100 when the other value y lies in the
        // band yMin(x)..yMax(x) its template learned; in the margin of Scale percent of the band's width plus
        // Blurring beyond it, 100 less the share of the margin y is out; further out 0. More than Sensitivity
        // attributes further out make the score 0; UseRelativeScore 1 gives the score per attribute scored.
        long templates(ImageSignature80 a, ImageSignature80 b, StringBuilder log)
        {
            MatchingEngineTraining80 t = nfTraining;
            int m = Math.Min(t.nf.getN(), Math.Min(a.getNumberOfAttributes(), b.getNumberOfAttributes())), used = 0, outside = 0;
            long s = 0;
            for (int k = 0; k < m; k++)
            {
                int x = a.getSignatureAttributes(k), y = b.getSignatureAttributes(k);
                if (x < lowCut || x > highCut) continue;
                // With lo 40, hi 60, Scale 50 and Blurring 5, w = 20 * 50 / 100 + 5 = 15. Then y =
                // 50 scores 100, y = 70 (d 10) scores 100 - 1000 / 16 = 38, and y = 76 (d 16)
                // scores 0.
                int lo = t.yMin(k, x), hi = t.yMax(k, x), w = Math.Abs(hi - lo) * t.scale / 100 + blurring;
                // The divisor w + 1 keeps w = 0 from dividing by zero. Within the margin sk is at
                // least 1, so sk is 0 only beyond it.
                int d = Math.Max(0, Math.Max(lo - y, y - hi)), sk = d > w ? 0 : 100 - 100 * d / (w + 1);
                if (log != null) log.Append(k + "\t" + x + "\t" + y + "\t" + lo + "\t" + hi + "\t" + sk + "\n");
                if (sk == 0) outside++;
                used++;
                s += sk;
            }
            if (outside > sensitivity) return 0;
            // Integer division: a total of 250 over 3 attributes gives 83.
            return useRelativeScore == 1 && used > 0 ? s / used : s;
        }

        // the training file: the templates' lines, then (when trained) the BioFilter training that code 2 gates with
        internal override string[] toLines()
        {
            List<string> s = nfTraining.toLines();
            if (bfTraining.isTrained()) s.AddRange(bfTraining.toLines());
            return s.ToArray();
        }
        internal override void fromLines(string[] s)
        {
            nfTraining.fromLines(s, 1);
            // Template lines are read from index 1 and end before index 2 + 2N; with N = 10 that
            // is 22. Lines from there on hold the BioFilter training.
            int n = 2 + 2 * nfTraining.nf.getN();
            if (s.Length > n) bfTraining.fromLines(s, n);
        }

        // a job scored as code says (see score)
        T with<T>(int c, Func<T> job)
        {
            // code is instance state that score and isTrained read, so it is set for the job and
            // put back afterwards.
            int keep = code;
            code = c;
            try
            {
                return job();
            }
            finally
            {
                code = keep;
            }
        }
    }
}
