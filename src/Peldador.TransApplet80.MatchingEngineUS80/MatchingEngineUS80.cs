using System;
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.Results_1N80;

namespace Peldador.TransApplet80.MatchingEngineUS80
{
    using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

    // The matching engine of UnsupervisedFilter: scores signatures with no training, 1:1, 1:N against the
    // library the filter loads, and N:M between two library files. Each call goes to MatchingEngineUS80Layer;
    // an exception is printed and gives an empty result or false.
    // Scoring rule: attribute i agrees when |a-b| <= ((|a|+|b|)/2 * FaultToleranceScale/100 + Blurring) * (100-Sensitivity)/100;
    // the score is 1000 * agreeing attributes / attributes of the longer signature (1000: all agree). 1:N and N:M:
    // with UseRelativeScore 1 a score becomes 1000 * score / best score; rows above Threshold stay, best first.
    public class MatchingEngineUS80
    {
        internal MessageWindow msg;
        internal MatchingEngineUS80Layer meLayer;

        public MatchingEngineUS80(RichTextBox display)
        {
            msg = new MessageWindow(display);
            meLayer = new MatchingEngineUS80Layer(display, msg);
        }

        /// <summary>
        /// findMatchNM loads its a2File into this same library object, so after an N:M run it holds
        /// a2's signatures.
        /// </summary>
        public void setLibrary(ImageLibrary lib) { meLayer.imgLib = lib; }
        public void setSignatureType(int x) { meLayer.signatureType = x; }

        // the fault-tolerance scale, spelled as UnsupervisedFilter calls it
        public void setUnserpervisedScale(int x) { meLayer.faultToleranceScale = x; }
        public int getUnserpervisedScale() { return meLayer.faultToleranceScale; }
        public void setThreshold(int x) { meLayer.threshold = x; }
        public int getThreshold() { return meLayer.threshold; }
        /// <summary>
        /// A Sensitivity of 100 makes every tolerance 0, so only equal values agree; above 100
        /// nothing agrees.
        /// </summary>
        public void setSensitivity(int x) { meLayer.sensitivity = x; }
        public int getSensitivity() { return meLayer.sensitivity; }
        public void setBlurring(int x) { meLayer.blurring = x; }
        public int getBlurring() { return meLayer.blurring; }
        /// <summary>
        /// Only the value 1 turns relative scores on.
        /// </summary>
        public void setUseRelativeScore(int x) { meLayer.useRelativeScore = x; }
        public int getUseRelativeScore() { return meLayer.useRelativeScore; }

        public Results_1N findMatch11_US(ImageSignature80 sig1, ImageSignature80 sig2)
        {
            return run(() => meLayer.findMatch11(sig1, sig2));
        }

        public Results_1N findMatch_US(ImageSignature80 sig)
        {
            // Without setLibrary, imgLib is null. The resulting exception is printed, and an empty
            // result comes back.
            return run(() => meLayer.findMatch(sig, meLayer.imgLib.getList()));
        }

        public bool findMatchNM(string a1File, string a2File, string b1File)
        {
            try
            {
                return meLayer.findMatchNM(a1File, a2File, b1File);
            }
            catch (Exception e)
            {
                msg.appendText(e.ToString() + "\n");
                return false;
            }
        }

        /// <summary>
        /// On an exception, the empty result is made without the display.
        /// </summary>
        Results_1N run(Func<Results_1N> job)
        {
            try
            {
                return job();
            }
            catch (Exception e)
            {
                msg.appendText(e.ToString() + "\n");
                return new Results_1N();
            }
        }
    }
}
