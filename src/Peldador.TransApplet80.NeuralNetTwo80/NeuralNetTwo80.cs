/*
 * Wraps one NeuralNet80 together with a signature generator and three optional filters
 * (unsupervised, bio and neural), and runs its matching through them. Each public match method
 * first installs the signature generator into the wrapped net, then installs the filter picked by
 * fCode, and only then hands the search to the net with the same fCode. The net keeps whatever
 * filters were last set on it, so every call re-installs its own before searching. The constructor
 * installs all four in order 0 to 3 through init. The layer classes hold only a back-reference to
 * the owning net.
 */
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.NeuralNet80;
using Peldador.TransApplet80.UnsupervisedFilter80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.Helper80;
using System.Drawing;

namespace Peldador.TransApplet80.NeuralNetTwo80
{
    /// <summary>
    /// Stores the owning net given at construction; the two derived layer classes add no members
    /// and only pass the owner up to this base.
    /// </summary>
    class NeuralNetTwoLayerData
    {
        NeuralNetTwo80 owner;
        internal NeuralNetTwoLayerData(NeuralNetTwo80 ownerNet)
        {
            owner = ownerNet;
        }
    }

    class NeuralNetTwoLayerLow : NeuralNetTwoLayerData
    {
        internal NeuralNetTwoLayerLow(NeuralNetTwo80 ownerNet) 
            : base(ownerNet)
        { 
        }
    }

    class NeuralNetTwoLayer : NeuralNetTwoLayerLow
    { 
        internal NeuralNetTwoLayer(NeuralNetTwo80 ownerNet)
            :base(ownerNet)
        {
        }
    }

    public class NeuralNetTwo80
    {
        /// <summary>
        /// Built in the constructor with this object as its owner.
        /// </summary>
        NeuralNetTwoLayer myLayer;

        /// <summary>
        /// Read from the wrapped net, so text appended here goes to the same message window object
        /// as the net's own messages.
        /// </summary>
        public MessageWindow msg;
        public PolyApplet80.NNSignatureGenerator80 sigGen80_2;
        public UnsupervisedFilter80.UnsupervisedFilter uf80_2;
        public BioFilter80.BioFilter bf80_2;
        public NeuralFilter80.NeuralFilter nf80_2;
        public NeuralNet80.NeuralNet80 nn80_2;

        /// <summary>
        /// nn80_2a must not be null because its msg is read; any filter argument may be null, and
        /// the matching init call then returns false.
        /// </summary>
        public NeuralNetTwo80(PolyApplet80.NNSignatureGenerator80 sigGen80_2a,
            UnsupervisedFilter80.UnsupervisedFilter uf80_2a,
            BioFilter80.BioFilter bf80_2a,
            NeuralFilter80.NeuralFilter nf80_2a,
            NeuralNet80.NeuralNet80 nn80_2a)
        { 
            sigGen80_2 = sigGen80_2a;
            uf80_2 = uf80_2a;
            bf80_2 = bf80_2a;
            nf80_2 = nf80_2a;
            nn80_2 = nn80_2a;
            msg = nn80_2a.msg;

            // Created after every field is assigned, so the layer sees a fully set owner.
            myLayer = new NeuralNetTwoLayer(this);

            // Return values are discarded, so one failure does not stop the rest: if bf80_2 is
            // untrained, init(2) returns false and init(3) still runs.
            init(0);
            init(1);
            init(2);
            init(3);
        }

        /// <summary>
        /// Installs the one filter named by fCode into the wrapped net. Returns false if that
        /// filter is null, if the bio or neural filter reports it is untrained, or if the net's
        /// setter returns false. A code outside 0 to 3 installs nothing and returns true.
        /// </summary>
        public bool init(int fCode)
        { 
            bool ret;

            if (fCode == 0) // fCode = 0, sigGen80_2 
            { 
                if (sigGen80_2 == null)
                    return false;

                ret = nn80_2.setSignatureFilter2(sigGen80_2);
                if (!ret)
                    return false;
            }
            else if (fCode == 1) // fCode = 1, uf80_2
            { 
                if (uf80_2 == null)
                    return false;

                ret = nn80_2.setUnsupervisedFilter2(uf80_2);
                if (!ret)
                    return false;
            }
            else if (fCode == 2) // fCode = 2, bf80_2
            { 
                if (bf80_2 == null)
                    return false;

                if (!(bf80_2.isTrained()))
                    return false;

                ret = nn80_2.setBioFilter2(bf80_2);
                if (!ret)
                    return false;
            }
            else if (fCode == 3) //fCode = 3; nf80_2
            { 
                if (nf80_2 == null)
                    return false;

                if (!(nf80_2.isTrained()))
                    return false;

                ret = nn80_2.setNeuralFilter2(nf80_2);
                if (!ret)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Runs a one-to-many search over fileList and returns null on any failed step. Codes 1, 2
        /// and 3 pick the unsupervised, bio or neural filter; 0 and every code above 3 fall to the
        /// last branch and use the unsupervised filter. For fCode 5 the unsupervised filter is set
        /// and 5 itself is still passed to the net.
        /// </summary>
        public Results_1N findMatch1N(string[] fileList, int fCode)
        {
            if (sigGen80_2==null)
                return null;

            bool ret = nn80_2.setSignatureFilter2(sigGen80_2);
            if (!ret)
                return null;

            // Checked only after the signature generator is set, so a negative code returns null
            // but leaves the generator installed in the net.
            if (fCode < 0)
                return null;

            if (fCode == 1) // fCode = 1, uf80_2
            { 
                if (uf80_2 == null)
                    return null;

                ret = nn80_2.setUnsupervisedFilter2(uf80_2);
                if (!ret)
                    return null;
            }
            else if (fCode == 2) // fCode = 2, bf80_2
            {
                if (bf80_2 == null)
                    return null;

                if (!(bf80_2.isTrained()))
                    return null;

                ret = nn80_2.setBioFilter2(bf80_2);
                if (!ret)
                    return null;
            }
            else if (fCode == 3) //fCode = 3; nf80_2
            {
                if (nf80_2 == null)
                    return null;

                if (!(nf80_2.isTrained()))
                    return null;

                ret = nn80_2.setNeuralFilter2(nf80_2);
                if (!ret)
                    return null;
            }
            else // default as unsupervised
            {
                // Reached for fCode 0 and any code above 3.
                if (uf80_2 == null)
                    return null;
                ret = nn80_2.setUnsupervisedFilter2(uf80_2);
                if (!ret)
                    return null;
            }
            // The original fCode is forwarded unchanged, so the net sees the requested code, not
            // the filter that was chosen.
            return nn80_2.findMatch1N(fileList, fCode);
        }

        /// <summary>
        /// Same filter selection and null rules as findMatch1N; the result comes from the net's
        /// getROI_1N over the same file list.
        /// </summary>
        public Results_1N findMatch1NROI(string[] fileList, int fCode)
        { 
            if (sigGen80_2==null)
                return null;

            bool ret = nn80_2.setSignatureFilter2(sigGen80_2);
            if (!ret)
                return null;

            if (fCode < 0)
                return null;

            if (fCode == 1) // fCode = 1, uf80_2
            { 
                if (uf80_2 == null)
                    return null;

                ret = nn80_2.setUnsupervisedFilter2(uf80_2);
                if (!ret)
                    return null;
            }
            else if (fCode == 2) // fCode = 2, bf80_2
            {
                if (bf80_2 == null)
                    return null;

                if (!(bf80_2.isTrained()))
                    return null;

                ret = nn80_2.setBioFilter2(bf80_2);
                if (!ret)
                    return null;
            }
            else if (fCode == 3) //fCode = 3; nf80_2
            {
                if (nf80_2 == null)
                    return null;

                if (!(nf80_2.isTrained()))
                    return null;

                ret = nn80_2.setNeuralFilter2(nf80_2);
                if (!ret)
                    return null;
            }
            else // default as unsupervised
            {
                if (uf80_2 == null)
                    return null;
                ret = nn80_2.setUnsupervisedFilter2(uf80_2);
                if (!ret)
                    return null;
            }

            return nn80_2.getROI_1N(fileList, fCode);
        }

        /// <summary>
        /// Matches a single bitmap with the same filter selection as findMatch1N. Only in the
        /// neural filter branch does a failure also write a message to msg before returning null.
        /// </summary>
        public Results_1N findMatch11(Bitmap img1, int fCode)
        {
            if (sigGen80_2==null)
                return null;

            bool ret = nn80_2.setSignatureFilter2(sigGen80_2);
            if (!ret)
                return null;

            if (fCode < 0)
                return null;

            if (fCode == 1) // fCode = 1, uf80_2
            { 
                if (uf80_2 == null)
                    return null;

                ret = nn80_2.setUnsupervisedFilter2(uf80_2);
                if (!ret)
                    return null;
            }
            else if (fCode == 2) // fCode = 2, bf80_2
            {
                if (bf80_2 == null)
                    return null;

                if (!(bf80_2.isTrained()))
                    return null;

                ret = nn80_2.setBioFilter2(bf80_2);
                if (!ret)
                    return null;
            }
            else if (fCode == 3) //fCode = 3; nf80_2
            {
                if (nf80_2 == null)
                {
                    // Needs msg to be non-null, which holds when the wrapped net's msg was set
                    // before construction.
                    msg.appendText("No Neural Net Filter!\n");
                    return null;
                }

                if (!(nf80_2.isTrained()))
                {
                    msg.appendText("Please train Neural Net Filter!\n");
                    return null;
                }

                ret = nn80_2.setNeuralFilter2(nf80_2);
                if (!ret)
                    return null;
            }
            else // default as unsupervised
            {
                if (uf80_2 == null)
                    return null;
                ret = nn80_2.setUnsupervisedFilter2(uf80_2);
                if (!ret)
                    return null;
            }

            return nn80_2.findMatch11(img1, fCode);
        }

        /// <summary>
        /// Same checks as findMatch11, including the messages for the neural filter, but the result
        /// comes from the net's getAOI11.
        /// </summary>
        public Results_1N findMatch11ROI(Bitmap img1, int fCode)
        { 
            if (sigGen80_2==null)
                return null;

            bool ret = nn80_2.setSignatureFilter2(sigGen80_2);
            if (!ret)
                return null;

            if (fCode < 0)
                return null;

            if (fCode == 1) // fCode = 1, uf80_2
            { 
                if (uf80_2 == null)
                    return null;

                ret = nn80_2.setUnsupervisedFilter2(uf80_2);
                if (!ret)
                    return null;
            }
            else if (fCode == 2) // fCode = 2, bf80_2
            {
                if (bf80_2 == null)
                    return null;

                if (!(bf80_2.isTrained()))
                    return null;

                ret = nn80_2.setBioFilter2(bf80_2);
                if (!ret)
                    return null;
            }
            else if (fCode == 3) //fCode = 3; nf80_2
            {
                if (nf80_2 == null)
                {
                    msg.appendText("No Neural Net Filter!\n");
                    return null;
                }

                if (!(nf80_2.isTrained()))
                {
                    msg.appendText("Please train Neural Net Filter!\n");
                    return null;
                }

                ret = nn80_2.setNeuralFilter2(nf80_2);
                if (!ret)
                    return null;
            }
            else // default as unsupervised
            {
                // This branch only checks that the unsupervised filter exists and does not install
                // it, so for code 0 or above 3 the net uses whatever unsupervised filter was set
                // on it earlier, for example by init(1) in the constructor.
                if (uf80_2 == null)
                    return null;
            }

            // Code 0 uses the getAOI11 overload without a code; codes 1 and up pass fCode to the
            // two-argument overload.
            if (fCode == 0)
                return nn80_2.getAOI11(img1);
            return nn80_2.getAOI11(img1, fCode);
        }
    }

    /// <summary>
    /// Declares findMatch1N and findMatch11 with the same signatures as NeuralNetTwo80's public
    /// methods, though that class does not list this interface.
    /// </summary>
    interface I_NeuralNetTwo80
    {
        Results_1N findMatch1N(string[] fileList, int fCode);
        Results_1N findMatch11(Bitmap img1, int fCode);
    }
}
