using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Peldador.TransApplet80.MatchingEngineBF80
{
    using Peldador.TransApplet80.Helper80;
    using Peldador.TransApplet80.ImageLibrary80;
    using Peldador.TransApplet80.ImageSignaturList80;
    using Peldador.TransApplet80.Results_1N80;
    using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;
    using MatchingEngineTrainingBF80 = Peldador.TransApplet80.MatchingEngineTrainingBF80.MatchingEngineTrainingBF80;

    // The BioFilter's matching engine: scores pairs of signatures with the bounds its
    // MatchingEngineTrainingBF80 learned, 1:1, 1:N against its ImageLibrary and N:M into a
    // result file, and saves and loads that training. Untrained, it says so and matches nothing.
    // NeuralFilter's MatchingEngine builds on it with its own score, training check and training lines.
    public class MatchingEngineBF
    {
        internal MessageWindow msg;
        internal ImageLibrary imgLib;
        internal MatchingEngineTrainingBF80 bfTraining;
        /// <summary>
        /// Threshold starts at 0, so 1:N and N:M drop every rejected pair (score 0) unless
        /// Threshold is set below 0.
        /// </summary>
        internal int signatureType, threshold, sensitivity = 4, blurring = 2, useRelativeScore, outputType;
        internal string name = "BioFilter";

        public MatchingEngineBF(RichTextBox display)
        {
            msg = new MessageWindow(display);
        }

        public bool setLibrary(ImageLibrary imgLib1) { imgLib = imgLib1; return true; }
        public void setBFTraining(MatchingEngineTrainingBF80 bfTraining1) { bfTraining = bfTraining1; }
        public void setSignatureType(int x) { signatureType = x; }

        // 1:N and N:M keep the rows scoring above Threshold, best first
        public int getThreshold() { return threshold; }
        public void setThreshold(int x) { threshold = x; }
        // Sensitivity: in Mode 1, how many attributes may fall outside their bounds
        public int getSensitivity() { return sensitivity; }
        public void setSensitivity(int x) { sensitivity = x; }
        // Blurring: added to every bound
        public int getBlurring() { return blurring; }
        public void setBlurring(int x) { blurring = x; }
        // UseRelativeScore 1: the score in percent of a perfect match
        public int getUseRelativeScore() { return useRelativeScore; }
        public void setUseRelativeScore(int x) { useRelativeScore = x; }
        // the N:M result file: 0 text, 1 text with the ten keys, 2 HTML
        public int getNeuralOutputType() { return outputType; }
        public void setNeuralOutputType(int x) { outputType = x; }

        // one row, sig2 with its score (0 for a pair the filter rejects)
        public Results_1N findMatch11_BF(ImageSignature80 sig1, ImageSignature80 sig2)
        {
            return run(() =>
            {
                Results_1N r = new Results_1N(msg.display3);
                // Unlike 1:N, this keeps the row even when the pair is rejected or scores at or
                // below Threshold. Untrained, the result is empty.
                if (isTrained()) r.addSignature(sig2, score(sig1, sig2), signatureType);
                return r;
            });
        }

        public Results_1N findMatch_BF(ImageSignature80 sig)
        {
            return run(() => isTrained() ? match(sig, all(imgLib.getList())) : new Results_1N(msg.display3));
        }

        // each signature of a1File against the library a2File: b1File gets, for each key, a line "Key", its ID
        // and image name, then its matches in the OutputType format and a blank line
        public bool findMatchNM(string a1File, string a2File, string b1File)
        {
            try
            {
                // This is checked before any file is read, so an untrained engine never touches
                // a1File, a2File or b1File.
                if (!isTrained()) return false;
                List<ImageSignature80> keys = load(a1File);
                // a1File is read first, and if it fails a2File is not loaded. a2File goes into
                // this engine's own library, so later 1:N searches run against it.
                if (keys == null || !imgLib.load(a2File)) return false;
                StringBuilder sb = new StringBuilder();
                // The library is read once and reused for every key.
                List<ImageSignature80> lib = all(imgLib.getList());
                foreach (ImageSignature80 key in keys)
                {
                    sb.Append("Key\t" + key.getID() + "\t" + key.getImageName() + "\n");
                    sb.Append(format(match(key, lib), key.getImageName()) + "\n");
                }
                // b1File is written only after every key is matched, so an exception on any key
                // leaves it unwritten.
                File.WriteAllText(b1File, sb.ToString());
                return true;
            }
            catch (Exception e)
            {
                msg.appendText(e.ToString() + "\n");
                return false;
            }
        }

        // the training file: line 1 iCode, then the trainer's lines; load takes only a file saved with the same iCode
        public bool saveNFTraining(string filename, int iCode)
        {
            try
            {
                if (!isTrained()) return false;
                string[] t = toLines();
                string[] s = new string[t.Length + 1];
                s[0] = "" + iCode;
                t.CopyTo(s, 1);
                File.WriteAllLines(filename, s);
                return true;
            }
            catch (Exception e)
            {
                msg.appendText(e.ToString() + "\n");
                return false;
            }
        }

        public bool loadNFTraining(string filename, int iCode)
        {
            try
            {
                string[] s = File.ReadAllLines(filename);
                // An empty file makes s[0] throw, which is reported and returns false. Trimming
                // lets the code line carry stray spaces.
                if (s[0].Trim() != "" + iCode)
                {
                    msg.appendText(name + ": " + filename + " holds training " + s[0].Trim() + ", not " + iCode + "!\n");
                    return false;
                }
                fromLines(s);
                return true;
            }
            catch (Exception e)
            {
                msg.appendText(e.ToString() + "\n");
                return false;
            }
        }

        internal virtual string[] toLines() { return bfTraining.toLines(); }
        internal virtual void fromLines(string[] s) { bfTraining.fromLines(s, 1); }

        internal virtual bool isTrained()
        {
            if (bfTraining != null && bfTraining.isTrained()) return true;
            // This is reported on every failed check, so each untrained call adds one line to the
            // display.
            msg.appendText(name + ": not trained, no match!\n");
            return false;
        }

        // the rows scoring above Threshold, best first
        internal Results_1N match(ImageSignature80 key, IEnumerable<ImageSignature80> list)
        {
            Results_1N r = new Results_1N(msg.display3);
            foreach (ImageSignature80 item in list)
            {
                long s = score(key, item);
                // The test is strictly above, so a pair scoring exactly Threshold is dropped.
                if (s > threshold) r.addSignature(item, s, signatureType);
            }
            return r.sortWithKeys();
        }

        // the results in the OutputType format
        internal string format(Results_1N r, string heading)
        {
            ToStrings t = new ToStrings(r);
            return outputType == 1 ? t.toStringWithKeys() : outputType == 2 ? t.toStringHtmlFile1(heading) : t.toString();
        }

        // the signatures of a library file, read with this engine's signature type; null when it cannot be read
        internal List<ImageSignature80> load(string file)
        {
            ImageLibrary l = new ImageLibrary(msg.display3);
            l.IsWindowsVersion = msg.IsWindowsVersion;
            l.setSignatureType(signatureType);
            return l.load(file) ? all(l.getList()) : null;
        }

        internal static List<ImageSignature80> all(ImageSignatureList list)
        {
            List<ImageSignature80> l = new List<ImageSignature80>();
            // This walks the list with its own cursor and leaves that cursor at the end.
            for (list.Reset(); !list.EndOfList(); list.Advance()) l.Add(list.CurrentItem());
            return l;
        }

        // Each attribute within its bound (widened by FaultScale percent, plus Blurring) adds 100 less
        // the share of that bound its difference takes; Mode decides when a pair is rejected (0).
        internal virtual long score(ImageSignature80 a, ImageSignature80 b)
        {
            MatchingEngineTrainingBF80 t = bfTraining;
            int M = t.radius.Length, outside = 0;
            long s = 0;
            for (int i = 0; i < M; i++)
            {
                // Integer arithmetic. With Bound 10, FaultScale 20 and Blurring 2, allowed =
                // 10*120/100 + 2 = 14. Then d 7 adds 100 - 700/15 = 54, d 0 adds 100, and d 14
                // adds 7. Dividing by allowed + 1 keeps each in-bound term between 1 and 100, and
                // keeps the divisor above 0 when allowed is 0.
                int d = t.difference(a, b, i, t.type[i]), allowed = t.bound(i) * (100 + t.faultScale) / 100 + blurring;
                if (d > allowed) outside++;
                else s += 100 - 100 * d / (allowed + 1);
            }
            // Mode 0 rejects on any attribute outside, Mode 1 only when more than Sensitivity are
            // outside. Other Mode values never reject.
            if ((t.mode == 0 && outside > 0) || (t.mode == 1 && outside > sensitivity)) return 0;
            // A perfect match then scores 100. With no attributes, M is 0 and the raw sum 0 is
            // returned.
            return useRelativeScore == 1 && M > 0 ? s / M : s;
        }

        internal Results_1N run(Func<Results_1N> job)
        {
            try
            {
                return job();
            }
            catch (Exception e)
            {
                // Errors come back as an empty result, the same as no match; only the display
                // tells them apart.
                msg.appendText(e.ToString() + "\n");
                return new Results_1N(msg.display3);
            }
        }
    }
}
