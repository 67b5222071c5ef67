using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.Results_1N80;

namespace Peldador.TransApplet80.MatchingEngineUS80
{
    using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

    // The settings and the library of MatchingEngineUS80; the defaults are TranaAppletParameters' ones.
    class MatchingEngineUS80LayerData
    {
        internal RichTextBox display;
        internal MessageWindow msg;
        internal ImageLibrary imgLib;
        /// <summary>
        /// With these defaults, a tolerance is the mean magnitude × 20/100 + 2, then × 96/100.
        /// </summary>
        internal int signatureType = 0, faultToleranceScale = 20, threshold = 0, sensitivity = 4, blurring = 2, useRelativeScore = 0;
    }

    // The score of two signatures, by the rule written at the top of MatchingEngineUS80.
    class MatchingEngineUS80LayerLow : MatchingEngineUS80LayerData
    {
        internal long score(ImageSignature80 a, ImageSignature80 b)
        {
            int na = a.getNumberOfAttributes(), nb = b.getNumberOfAttributes(), agree = 0;
            // Two signatures with no attributes score 0 rather than dividing by zero.
            if (Math.Max(na, nb) == 0) return 0;
            // Only the common attributes are compared; the extra ones of the longer signature
            // count as disagreeing.
            for (int i = 0; i < Math.Min(na, nb); i++)
            {
                // long keeps the sum times the scale from overflowing.
                long x = a.getSignatureAttributes(i), y = b.getSignatureAttributes(i);
                // Dividing by 200 halves the sum and applies the percent in one truncating step.
                // For 100 and 110 with the defaults: (210*20/200 + 2)*96/100 = 22, so the
                // difference of 10 agrees.
                long tolerance = ((Math.Abs(x) + Math.Abs(y)) * faultToleranceScale / 200 + blurring) * (100 - sensitivity) / 100;
                if (Math.Abs(x - y) <= tolerance) agree++;
            }
            // 7 agreeing attributes out of 10 give 700.
            return 1000L * agree / Math.Max(na, nb);
        }
    }

    // 1:1, 1:N and N:M matching for the facade MatchingEngineUS80.
    class MatchingEngineUS80Layer : MatchingEngineUS80LayerLow
    {
        internal MatchingEngineUS80Layer(RichTextBox display1, MessageWindow msg1)
        {
            display = display1;
            msg = msg1;
        }

        // one row, whatever the score: the second-layer filters (SignatureWeight, SignatureWeightTwoLayer) take it as a weight
        internal Results_1N findMatch11(ImageSignature80 sig1, ImageSignature80 sig2)
        {
            Results_1N rs = new Results_1N(display);
            // The row is added whatever the threshold.
            rs.addSignature(sig2, score(sig1, sig2), signatureType);
            return rs;
        }

        // the key against each signature of the list (none when no library is loaded)
        internal Results_1N findMatch(ImageSignature80 key, ImageSignatureList list)
        {
            Results_1N rs = new Results_1N(display);
            if (list == null) return rs;
            List<ImageSignature80> sigs = new List<ImageSignature80>();
            List<long> scores = new List<long>();
            // best starts at 1 so the relative division never divides by zero; all-zero scores
            // stay 0.
            long best = 1;
            for (list.Reset(); !list.EndOfList(); list.Advance())
            {
                ImageSignature80 s = list.CurrentItem();
                sigs.Add(s);
                scores.Add(score(key, s));
                best = Math.Max(best, scores[scores.Count - 1]);
            }
            for (int i = 0; i < sigs.Count; i++)
            {
                // With scores 400 and 800, the relative scores are 500 and 1000.
                long v = useRelativeScore == 1 ? 1000 * scores[i] / best : scores[i];
                // The comparison is strict, so with Threshold 0 the zero-score rows are dropped.
                if (v > threshold) rs.addSignature(sigs[i], v, signatureType);
            }
            return rs.sortWithKeys();
        }

        // b1: one block a key of a1, "Key", its ID and image name, then its matches in a2 as Results_1N.toString(), a blank line
        internal bool findMatchNM(string a1File, string a2File, string b1File)
        {
            // The keys get a library of their own, so imgLib holds only a2 as the searched list.
            ImageLibrary keys = new ImageLibrary(display);
            keys.setSignatureType(signatureType);
            // If a1 fails, a2 is not loaded and no file is written.
            if (!keys.load(a1File) || !imgLib.load(a2File)) return false;
            StringBuilder sb = new StringBuilder();
            ImageSignatureList y = keys.getList();
            for (y.Reset(); !y.EndOfList(); y.Advance())
            {
                ImageSignature80 key = y.CurrentItem();
                sb.Append("Key\t" + key.getID() + "\t" + key.getImageName() + "\n");
                sb.Append(findMatch(key, imgLib.getList()).toString() + "\n");
            }
            // The file is overwritten, and only after every key is scored, so an exception on the
            // way leaves b1File as it was.
            File.WriteAllText(b1File, sb.ToString());
            msg.appendText("UnsupervisedFilter N:M results written to " + b1File + "\n");
            return true;
        }
    }
}
