/*
 * Runs an image search as a fixed chain of stages inherited from the base class: check the image,
 * initialise, neural search, reduce the hits, then report regions into out63. Each stage returns a
 * bool, and the first false logs a message and returns out63 as it stands. Callers therefore get a
 * result object on an ordinary failure but null when an exception escapes. A second overload
 * passes an extra code to the search, and getROI_1N runs a directory-based search into the same
 * out63.
 */
using System;
using System.Drawing;

using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.NeuralNetInterface80;
namespace Peldador.TransApplet80.NeuralNet80
{
    class abmNeuralLayerROI : abmNeuralLayerROILow
    {
        /// <summary>
        /// The layer is handed to the base class, which exposes it as a.
        /// </summary>
        public abmNeuralLayerROI(NeuralNetLayer a1) : base(a1)
        {
        }
        public Results_1N80.Results_1N getROI(Bitmap img)
        {
            // step records the last stage reached, so the exception log's "Error Code" names it;
            // 45 marks the reduction stage.
            int step = 0;
            try
            {

                step = 0;
                if (a.canPrint)
                {
                    a.appendText("getROI(Bitmap img)\n");
                }
                step = 1;
                // Both result objects are replaced on each call, so nothing from an earlier search
                // survives into this one.
                out63 = null;
                in63 = null;
                out63 = new Results_1N80.Results_1N(a.a.display);
                in63 = new Results_1N80.Results_1N(a.a.display);
                if (!step1_check11(img))
                {
                    a.appendText("1:1 matching: 1. check fails!\n");
                    return out63;
                }
                step = 2;
                if (!step2_init(img))
                {
                    a.appendText("1:1 matching: 2. init fails!\n");
                    return out63;
                }


                bool nnSearch = false;
                step = 4;
                nnSearch = step4_NNsearch(true);
                if (!nnSearch)
                {
                    a.appendText("1:1 matching: 4. search fails!\n");
                    return out63;
                }
                // The search can succeed and still find nothing: a null in63 or a false status
                // both end as "No Match" with out63 returned.
                if (in63 == null)
                {
                    a.appendText("1:1 matching: No Match!\n");
                    return out63;
                }
                if (!in63.getStatus())
                {
                    a.appendText("1:1 matching: No Match!\n");
                    return out63;
                }
                // canPrint chooses between dumping the whole search result and a short message.
                if (a.canPrint)
                {
                    a.appendText("Search end: \n" + in63.toString() + "\n");
                }
                else
                {
                    a.appendText("Search end!\n");
                }
                //reduction
                step = 45;
                nnSearch = step45_ReduceResults();
                if (!nnSearch)
                {
                    a.appendText("1:1 matching: 4. reduction fails!\n");
                    return out63;
                }
                step = 5;
                // The match11 fields come from the base class and are filled by the earlier
                // stages.
                nnSearch = step5_reportROI_Multiple(match11_ID, match11_path, match11_Name);
                if (!nnSearch)
                {
                    a.appendText("getROI: Conversion fails!\n");
                    return out63;
                }
                a.appendText("1:1 matching End!\n");
                step = 6;
                return out63;
            }
            catch (Exception ee)
            {
                a.appendText(ee.ToString() + " Error Code = " + step + "\n");
                // Unlike stage failures, an exception yields null, so callers must handle both
                // null and an empty result.
                return null;
            }

        }

        /// <summary>
        /// Same chain as the overload above, but fCode is passed to the search, and in63 is left
        /// null here. If the search does not set in63, the call ends as "No Match".
        /// </summary>
        public Results_1N80.Results_1N getROI(Bitmap img, int fCode)
        {
            int step = 0;
            try
            {

                step = 0;
                if (a.canPrint)
                {
                    a.appendText("getROI(Bitmap img, int fCode)\n");
                }
                step = 1;
                out63 = null;
                in63 = null;
                out63 = new Results_1N80.Results_1N(a.a.display);
                if (!step1_check11(img))
                {
                    a.appendText("1:1 matching: 1. check fails!\n");
                    return out63;
                }
                step = 2;
                if (!step2_init(img))
                {
                    a.appendText("1:1 matching: 2. init fails!\n");
                    return out63;
                }


                bool nnSearch = false;
                step = 4;
                nnSearch = step4_NNsearch(true, fCode);
                if (!nnSearch)
                {
                    a.appendText("1:1 matching: 4. search fails!\n");
                    return out63;
                }
                if (in63 == null)
                {
                    a.appendText("1:1 matching: No Match!\n");
                    return out63;
                }
                if (!in63.getStatus())
                {
                    a.appendText("1:1 matching: No Match!\n");
                    return out63;
                }
                if (a.canPrint)
                {
                    a.appendText("Search end: \n" + in63.toString() + "\n");
                }
                else
                {
                    a.appendText("Search end!\n");
                }

                //reduction
                step = 45;
                nnSearch = step45_ReduceResults();
                if (!nnSearch)
                {
                    a.appendText("1:1 matching: 4. reduction fails!\n");
                    return out63;
                }

                step = 5;
                nnSearch = step5_reportROI_Multiple(match11_ID, match11_path, match11_Name);
                if (!nnSearch)
                {
                    a.appendText("getROI2: Conversion fails!\n");
                    return out63;
                }
                a.appendText("1:1 matching End!\n");
                step = 6;
                return out63;
            }
            catch (Exception ee)
            {
                a.appendText(ee.ToString() + " Error Code = " + step + "\n");
                return null;
            }

        }


        /// <summary>
        /// No exception handling here: exceptions reach the caller.
        /// </summary>
        public Results_1N80.Results_1N getROI_1N(string[] sDir, int fCode)
        {
            if (a.canPrint)
            {
                a.appendText(" getROI_1N(string[] sDir, int fCode))\n");
            }
            // Clears the existing out63 instead of creating a new one, so the object returned by
            // an earlier call is emptied as well.
            out63.clear();
            if (!step1_1N_check(sDir))
            {
                return out63;
            }
            
            if (!step2_1N_search(sDir, fCode))
            {
                return out63;
            }

            return out63;
        }

    }
}
