/*
 * Plain holder of public integer settings for the neural layer: image size, a training segment,
 * option switches and filter parameters, most paired with a same-named "_old" field. It has no
 * logic of its own. Training code reads and rewrites these fields in place, so a value written by
 * one step, such as an auto-computed segment, is what later steps see.
 */
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.NeuralNetInterface80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignatureFilter80;

namespace Peldador.TransApplet80.NeuralNet80
{
    public class abmNeuralLayerAbmData
    {
        /// <summary>
        /// Image width and height; training accepts a segment only when x00 + x11 &lt;= xw and y00
        /// + y11 &lt;= yh.
        /// </summary>
        public int xw;
        public int yh;
        public int iC_representation;
        /// <summary>
        /// In training, x00 and y00 are the segment start and x11 and y11 its width and height; all
        /// four zero means the whole image.
        /// </summary>
        public int x11;
        public int y11;
        public int x00;
        public int y00;
        public int iB_rotationType;
        public int iB_translationType;
        public int iB_scalingType;
        public int iT_externalWeightCut;
        public int iB_segmentSize;
        public int iB_fileDisplayType;
        /// <summary>
        /// Zero means the segment fields are used as set; any other value makes training compute
        /// the segment, trimming iB_autoSegment * 5 percent of the weight from each edge (2 gives
        /// 10).
        /// </summary>
        public int iB_autoSegment;
        public int iB_neuralNetMode;
        //double processing image backup
        public int iB_doubleImageProcessing;

        //backup values

        int iC_representation_old;
        public int x11_old;
        public int y11_old;
        public int x00_old;
        public int y00_old;
        public int iB_rotationType_old;
        public int iB_translationType_old;
        public int iB_scalingType_old;
        public int iT_externalWeightCut_old;
        public int iB_segmentSize_old;
        public int iB_fileDisplayType_old;
        public int iB_autoSegment_old;
        public int iB_neuralNetMode_old;
        public int iB_doubleImageProcessing_old;

        //BioFilter parametesr
        public int iB_Symmetry = 3;
        public int iSymmetry = 3;
        public int iT_sensitivity = 50;
        public int iT_blurring = 10;
        public int iT_internalWeightCut = 100;
        public int iB_imageType = 1;
        public int iT_blurringType = 2;
        public int iT_blurring2 = 2;
        public int iT_blurring2Type = 2;

        public int iB_Symmetry_old = 3;
        public int iSymmetry_old = 3;
        public int iT_sensitivity_old = 50;
        public int iT_blurring_old = 5;
        public int iT_internalWeightCut_old = 100;
        public int iB_imageType_old = 1;

        public abmNeuralLayerAbmData()
        {
        }
    }
}
