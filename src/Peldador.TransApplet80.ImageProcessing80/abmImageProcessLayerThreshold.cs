/*
 * Threshold stage of the pipeline. It turns the shared layer's image into a mask with one of the
 * static ColorMaskFilter methods, chosen by the layer's threshold code. It keeps only a reference
 * to the owning ImageProcessing80 and reads and writes everything (image, code, status flag and
 * message) through that object's abmipl. ImageProcessing80.imageProcess calls imageProcess between
 * the edge and clean-up stages.
 */
using System.Drawing;

namespace Peldador.TransApplet80.ImageProcessing80
{
    class abmImageProcessLayerThreshold
    {
        /// <summary>
        /// Owner whose abmipl holds all the state this stage reads and writes.
        /// </summary>
        ImageProcessing80 ip;



        public abmImageProcessLayerThreshold(ImageProcessing80 ip1)
        {
            ip = ip1;
        }


        /// <summary>
        /// Reads and writes the layer's thresholdFilterStatus field rather than a value kept here.
        /// </summary>
        public bool getThresholdFilterStatus()
        {
            return ip.abmipl.thresholdFilterStatus;
        }

        public void setThresholdFilterStatus(bool b)
        {
            ip.abmipl.thresholdFilterStatus= b;
        }

        ///////////////////////////
        public bool imageProcess()
        {
            // The flag starts true and is overwritten on every path below, so it always reflects
            // this run.
            ip.abmipl.thresholdFilterStatus=true;
            // Without an image the stage appends a note to the existing message and fails.
            // ImageProcessing80.imageProcess then appends its own threshold failure note.
            if (!ip.abmipl.ImageStatus)
            {
                ip.abmipl.thresholdFilterStatus = false;
                ip.abmipl.setMessage ( ip.abmipl.getMessage() + "Image processing filters: no input!\n");
                return false ;
            }

            // Codes 1–31 each select one filter. Any other value, 0 included, falls through to
            // F05_Light128, so unlike the edge and clean-up stages there is no code that skips
            // thresholding. Codes 30 and 31 also receive filterx, the colour ranges kept in order
            // by ImageProcessing80's R, G and B setters.
            switch (ip.abmipl.getThresholdCode())
            {
                case 1: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F01_Dark128(ip.abmipl.getImage()); break;
                case 2: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F02_Dark192(ip.abmipl.getImage()); break;
                case 3: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F03_Dark96(ip.abmipl.getImage()); break;
                case 4: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F04_Dark64(ip.abmipl.getImage()); break;
                case 5: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F05_Light128(ip.abmipl.getImage()); break;
                case 6: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F06_Light192(ip.abmipl.getImage()); break;
                case 7: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F07_Light96(ip.abmipl.getImage()); break;
                case 8: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F08_Light64(ip.abmipl.getImage()); break;
                case 9: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F09_RedDark128(ip.abmipl.getImage()); break;
                case 10: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F10_RedLight128(ip.abmipl.getImage()); break;
                case 11: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F11_GrayDark128(ip.abmipl.getImage()); break;
                case 12: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F12_GrayLight128(ip.abmipl.getImage()); break;
                case 13: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F13_M1_60_120(ip.abmipl.getImage()); break;
                case 14: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F14_M1(ip.abmipl.getImage()); break;
                case 15: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F15_RedDark_5_10(ip.abmipl.getImage()); break;
                case 16: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F16_RedDark_1_6(ip.abmipl.getImage()); break;
                case 17: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F17_RedDark_0_4(ip.abmipl.getImage()); break;
                case 18: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F18_RedDark_8_12(ip.abmipl.getImage()); break;
                case 19: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F19_RedDark_10_12(ip.abmipl.getImage()); break;
                case 20: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F20_CD1(ip.abmipl.getImage()); break;
                case 21: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F21_Light_1_7(ip.abmipl.getImage()); break;
                case 22: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F22_Light_2_6(ip.abmipl.getImage()); break;
                case 23: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F23_Light_7_13(ip.abmipl.getImage()); break;
                case 24: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F24_Light_1_10(ip.abmipl.getImage()); break;
                case 25: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F25_FD2(ip.abmipl.getImage()); break;
                case 26: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F26_FD1(ip.abmipl.getImage()); break;
                case 27: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F27_MFilter(ip.abmipl.getImage()); break;
                case 28: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F28_MFilter_50_100(ip.abmipl.getImage()); break;
                case 29: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F29_MFilter_60_120(ip.abmipl.getImage()); break;
                case 30: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F30_Average(ip.abmipl.getImage(), ip.abmipl.filterx); break;
                case 31: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F31_Customized(ip.abmipl.getImage(), ip.abmipl.filterx); break;
                default: ip.abmipl.thresholdFilterStatus = ColorMaskFilter.F05_Light128(ip.abmipl.getImage()); break;
            }

            // The error note replaces the message rather than extending it.
            if (ip.abmipl.thresholdFilterStatus == false)
            {
                ip.abmipl.setMessage("Image processing filters: reading error!\n");
            }

            // ip.setMessage writes to the same layer message, so the text ColorMaskFilter reports
            // is what the caller sees after this stage, on success and on failure.
            ip.setMessage(ColorMaskFilter.getMessage());

            return ip.abmipl.thresholdFilterStatus;
        }

        

    }
}
