using System;
using System.Linq;
using System.Windows.Forms;

namespace Peldador.TransApplet80.MatchingEngineSorted80
{
    using Peldador.TransApplet80.ImageLibrary80;
    using Peldador.TransApplet80.Results_1N80;
    using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

    // NeuralFilterSorted's matching engine: MatchingEngine80's engine, whose code it uses for all its jobs,
    // with a 1:N search over only the part of the library nearest the key in the first attribute.
    public class MatchingEngine : MatchingEngine80.MatchingEngine
    {
        public MatchingEngine(RichTextBox display) : base(display)
        {
        }

        public bool setLibrarySorted(ImageLibrary imgLib1) { return setLibrary(imgLib1); }

        // the library sorted by how far its first attribute lies from the key's; the first percent of it is searched
        public new Results_1N findMatch(ImageSignature80 sig, int percent)
        {
            return run(() =>
            {
                if (!isTrained()) return new Results_1N(msg.display3);
                // The cast makes the subtraction long, so far-apart attribute values cannot
                // overflow. OrderBy is stable, so ties keep library order.
                var sorted = all(imgLib.getList()).OrderBy(s => Math.Abs((long)s.getSignatureAttributes(0) - sig.getSignatureAttributes(0))).ToList();
                // This rounds up: 10 percent of 25 takes 3, 0 takes none, and 100 or more takes
                // all. match then sorts this part by score.
                return match(sig, sorted.Take((int)Math.Ceiling(sorted.Count * percent / 100.0)));
            });
        }
    }
}
