using System;
using System.Drawing;

namespace Peldador.TransApplet80.NeuralNet80
{
    /* abmNeuralLayerSearchLow is abmNeuralLayerSearch's base (1:1, 1:N and N:M searches). It shares
       abmNeuralLayerROILow's image steps, report writers, match11_* key and result rows; the net
       scores each search image as a whole (selectSeg, entry code 6) and a match becomes one row. */
    class abmNeuralLayerSearchLow : abmNeuralLayerROILow
    {
        internal NeuralNetLayer nn;

        public abmNeuralLayerSearchLow(NeuralNetLayer nnl1) : base(nnl1)
        {
            nn = nnl1;
        }

        // each image of sDir scored against the training; rows above the Threshold, best first
        public bool step2_search(string[] sDir, int fCode)
        {
            try
            {
                init();
                for (int i = 0; i < sDir.Length; i++)
                {
                    searchPaging(i, sDir);
                    // A failed image is skipped and the loop goes on. step3_search and the report
                    // run only when getImage succeeds.
                    if (getImage(sDir[i]) && step3_search(fCode)) step5_reportSingle(sDir[i]);
                }
                out63 = out63.sortWithKeys();
                nn.appendText("Search End!\n");
                return true;
            }
            catch (Exception e)
            {
                nn.appendText(e.ToString() + "\n");
                return false;
            }
        }

        // img scored against the training, reported under the match11_* key
        public bool step2_search11(Bitmap img, int fCode)
        {
            // An unreadable or rejected image gives false and writes no report row.
            if (!getImage(img) || !step3_search(fCode)) return false;
            return step5_reportSingle(match11_ID, match11_path, match11_Name);
        }

        // a Bio or Neural Filter in TRAINED mode must pass the image before the net scores it
        private bool step3_search(int fCode)
        {
            // The checks run Bio, then Neural, then the net, and the first rejection ends it. The
            // filters compare imgSig with the signature of the last training image, so a train
            // must have run. A filter count of 0 or less rejects.
            if (nn.bf70.getBioFilterMode() == nn.neuralNet.TRAINED && nn.bf70.findMatch11(nn.abmnlt.getTrainSignature(), imgSig).getN() <= 0) return false;
            if (nn.nf70.getNeuralFilterMode() == nn.neuralNet.TRAINED && nn.nf70.findMatch11(nn.abmnlt.getTrainSignature(), imgSig).getN() <= 0) return false;
            return nn.abmInterface.entryPoint(6, 0, nn.imagePacket.normalization, nn.imagePacket.normalizationH, nn.imagePacket.normalizationW, fCode) > 0;
        }
    }
}
