/*
 * Front object for a three-stage image pipeline: edge, threshold and clean-up. All state lives in
 * one shared abmImageProcessLayer (abmipl): the image, the chosen filter codes, status flags, the
 * message text and the filterx colour ranges. The three stage objects are handed this instance and
 * reach that layer through it. A caller loads an image with setImage, picks codes with the
 * set…Filter methods and then calls imageProcess, which runs the stages in order and can repeat
 * them once. The R, G and B setters clamp the filterx range pairs that the threshold stage's range
 * filters use.
 */
using System.Drawing;
using System.Drawing.Imaging;



namespace Peldador.TransApplet80.ImageProcessing80
{
    public class ImageProcessing80 : I_ImageProcessing70
    {


        /// <summary>
        /// Shared layer state. Every getter and setter in this class forwards to it, and the stage
        /// objects read it through this instance.
        /// </summary>
        internal abmImageProcessLayer abmipl;

        /// <summary>
        /// Stage processors for edge, threshold and clean-up. Each is given this instance so that
        /// it works on the same abmipl.
        /// </summary>
        internal abmImageProcessLayerEdge abmipe;

        internal abmImageProcessLayerThreshold abmipt;

        internal abmImageProcessLayerCleanUp abmipc;


        /// <summary>
        /// Holds 0 or 1 once set through setDoubleImageProcessing. A value of 1 makes imageProcess
        /// run the three stages a second time.
        /// </summary>
        int doubleImageProcessing;

        public ImageProcessing80()
        {
            // Created before the stage objects, which are given this instance and reach the layer
            // through its abmipl field.
            abmipl = new abmImageProcessLayer();
            abmipe = new abmImageProcessLayerEdge(this);
            abmipt = new abmImageProcessLayerThreshold(this);
            abmipc = new abmImageProcessLayerCleanUp(this);

        }

        public int getDoubleImageProcessing() { return doubleImageProcessing; }

        public void setDoubleImageProcessing(int x)
        {
            // double image processing
            if (x == 0 || x == 1)
            {
                doubleImageProcessing = x;
            }
            else
            {
                // Any value other than 0 or 1, such as 5 or -1, falls back to 0. A bad input
                // therefore turns the second pass off rather than keeping the old setting.
                doubleImageProcessing = 0;
            }
        }

        public string[] getEdgeFilterNames()
        {
            return abmipl.EdgeFilterNames;
        }
        public int getEdgeFilterDefaultIndex()
        {
            return abmipl.EdgeFilterDefaultIndex;
        }

        public string[] getThresholdFilterNames()
        {
            return abmipl.ThresholdFilterNames;
        }

        public int getThresholdFilterDefaultIndex()
        {
            return abmipl.ThresholdFilterDefaultIndex;

        }

        public string[] getCleanUpFilterNames()
        {
            return abmipl.CleanUpFilterNames;
        }

        public int getCleanUpFilterDefaultIndex()
        {
            return abmipl.CleanUpFilterDefaultIndex;
        }

        /// <summary>
        /// The layer's setImage result is passed straight through. The threshold stage later
        /// refuses to run when the layer's ImageStatus is false.
        /// </summary>
        public bool setImage(Bitmap inImg)
        {
            return abmipl.setImage(inImg);
        }

        /// <summary>
        /// Returns the input unchanged when it is already 24 bits per pixel RGB. Any other format
        /// becomes a new 24bpp grey image whose pixels hold the integer mean of R, G and B, so
        /// colour and alpha are dropped. Example: a pixel (10, 20, 40) sums to 70, and 70 / 3 gives
        /// grey 23.
        /// </summary>
        public Bitmap checkBitmap(Bitmap inImg)
        {
            if (inImg.PixelFormat == PixelFormat.Format24bppRgb) { return inImg; }

            // Pixels are read from a clone, which is disposed after the copy. The caller's bitmap
            // object is neither changed nor disposed, so the caller owns both the input and the
            // returned bitmap.
            Bitmap b = (Bitmap)inImg.Clone();

            inImg = new Bitmap(b.Width, b.Height, PixelFormat.Format24bppRgb);
            for (int i = 0; i < b.Width; i++)
            {
                for (int j = 0; j < b.Height; j++)
                {
                    Color c = b.GetPixel(i, j);

                    int color = (c.R + c.G + c.B) / 3;

                    inImg.SetPixel(i, j, Color.FromArgb(color, color, color));
                }
            }

            b.Dispose();


            return inImg;
        }


        
        public bool imageProcessEdge()
        {

            bool b;

            // Edge code 0 means no edge filter. The message is replaced with a notice, and the
            // stage counts as passed so the pipeline goes on.
            if (getEdgeFilter() > 0)  // 0 is for none
            {
                b = abmipe.imageProcess();
            }
            else
            {
                setMessage("Edge Filter not selected!\n");

                b = true;
            }

            return b;

        }

        /// <summary>
        /// There is no code-0 check here, because the threshold stage maps every unlisted code, 0
        /// included, to a default filter.
        /// </summary>
        public bool imageProcessThreshold()
        {
            return abmipt.imageProcess();
        }

        public bool imageProcessCleanUp()
        {
            bool possible = true;

            // Code 0 skips clean-up and returns true. On failure the message is replaced, and
            // imageProcess then appends its own clean-up failure note after it.
            if (getCleanUpFilter() > 0) // 0 is for none
            {
                possible = abmipc.imageProcess();
            }


            if (possible == false)
            {
                setMessage("Clean Up Filter fail!\n");

                return false;
            }

            return possible;

        }



        
        /////////////////////////////////////////////////
        public bool imageProcess()
        {
            // Stages run in the order edge, threshold, clean-up. The first failure stops the run
            // and appends a stage note to the current message, so later stages and the second pass
            // are skipped. The threshold stage replaces the message with ColorMaskFilter's text on
            // each run, so the text a caller reads reflects the last stage that ran.
            bool b;

            //////////////////////////////////////////
            // Edge Filter

            b = imageProcessEdge();

            if (b == false)
            {
                setMessage(getMessage() + "Edge Filter fails!");
                return false;
            }

            //////////////////////////////////////////
            // Threshold Filter

            b = imageProcessThreshold();

            if (b == false)
            {
                setMessage(getMessage() + "Threshold Filter fails!");
                return false;
            }

            //////////////////////////////////////////
            // Clean Up Filter
            b = imageProcessCleanUp();


            if (b == false)
            {
                setMessage(getMessage() + "Clean Up Filter fails!");
                return false;
            }

            // With the flag at 1, the same three stages run again in the same order with the same
            // codes, on whatever the layer holds after the first pass. The same failure handling
            // applies.
            if (doubleImageProcessing == 1)
            {
                //////////////////////////////////////////
                // Edge Filter

                b = imageProcessEdge();

                if (b == false)
                {
                    setMessage(getMessage() + "Edge Filter fails!");
                    return false;
                }

                //////////////////////////////////////////
                // Threshold Filter

                b = imageProcessThreshold();

                if (b == false)
                {
                    setMessage(getMessage() + "Threshold Filter fails!");
                    return false;
                }

                //////////////////////////////////////////
                // Clean Up Filter
                b = imageProcessCleanUp();


                if (b == false)
                {
                    setMessage(getMessage() + "Clean Up Filter fails!");
                    return false;
                }

            }


            return true;
        }


        //////////////////////////////////////////////////


        public void setEdgeFilter(int x)
        {
            // Codes are stored in the layer. The edge and clean-up stages treat 0 as none.
            abmipl.setEdgeFilterCode(x);
        }

        public int getEdgeFilter()
        {
            return abmipl.getEdgeFilterCode();
        }

        public bool getEdgeFiltersStatus()
        {
            return abmipl.getEdgeFilterStatus();
        }



        //////////////////////
        // Threshold Filter
        public void setThresholdFilter(int x)
        {

            abmipl.setThresholdFilterCode(x);
        }

        public int getThresholdFilter()
        {
            return abmipl.getThresholdCode();
        }

        public bool getThresholdFiltersStatus()
        {
            return abmipl.getThresholdFilterStatus();
        }

        //////////////////////
        // Clean Up Filter
        public void setCleanUpFilter(int x)
        {
            abmipl.setCleanUpFilterCode(x);
        }

        public int getCleanUpFilter()
        {

            return abmipl.getCleanUpFilterCode();
        }

        public bool getCleanUpFilterStatus()
        {
            return abmipl.getCleanUpFilterStatus();
        }

        //////////////////////////////////



        private void rSegmentstart_click()
        {
            // Clamps the red range after its start changed. The start is held to 0..254 and the
            // end to 1..255, and if the start then exceeds the end, the end is pushed to start +
            // 1. Example: r1 = 300, r2 = 100 gives start 254 and end 100, then end 255. Here the
            // start wins, while rSegmentend_click lets the end win.
            int i = 0; int j = 255;

            i = abmipl.filterx.r1;
            j = abmipl.filterx.r2;


            if (i < 0)
            {
                i = 0;
            }


            // A top of 254 keeps start + 1 within 255 when the end is moved up.
            if (i > 254)
            {
                i = 254;
            }

            if (j < 1)
            {
                j = 1;
            }

            if (j > 255)
            {
                j = 255;
            }


            // Equal values pass unchanged. Only a start above the end moves the end.
            if (i > j)
            {
                j = i + 1;
            }

            abmipl.filterx.r1 = i;
            abmipl.filterx.r2 = j;

        }

        private void gSegmentstart_click()
        {
            // Same clamping as the red start, applied to g1 and g2.
            int i = 0; int j = 255;

            i = abmipl.filterx.g1;
            j = abmipl.filterx.g2;


            if (i < 0)
            {

                i = 0;
            }


            if (i > 254)
            {

                i = 254;
            }

            if (j < 1)
            {

                j = 1;
            }

            if (j > 255)
            {

                j = 255;
            }


            if (i > j)
            {
                j = i + 1;
            }

            abmipl.filterx.g1 = i;
            abmipl.filterx.g2 = j;

        }

        private void bSegmentstart_click()
        {
            // Same clamping as the red start, applied to b1 and b2.
            int i = 0; int j = 255;

            i = abmipl.filterx.b1;
            j = abmipl.filterx.b2;


            if (i < 0)
            {
                i = 0;
            }


            if (i > 254)
            {
                i = 254;
            }

            if (j < 1)
            {
                j = 1;
            }

            if (j > 255)
            {

                j = 255;
            }


            if (i > j)
            {
                j = i + 1;
            }

            abmipl.filterx.b1 = i;
            abmipl.filterx.b2 = j;
        }


        private void rSegmentend_click()
        {
            // Clamps the red range after its end changed. The bounds are the same, but when the
            // start is not below the end, the start is pulled to end - 1 so the pair ends up
            // strictly increasing. Example: r1 = 200, r2 = 50 gives start 49 and end 50. With r2 =
            // 0 the end first becomes 1, so the start becomes 0.
            int i = 0; int j = 255;

            i = abmipl.filterx.r1;
            j = abmipl.filterx.r2;


            if (i < 0)
            {
                i = 0;
            }


            if (i > 254)
            {
                i = 254;
            }

            if (j < 1)
            {
                j = 1;
            }

            if (j > 255)
            {
                j = 255;
            }


            if (i >= j)
            {
                i = j - 1;
            }
            abmipl.filterx.r1 = i;
            abmipl.filterx.r2 = j;

        }

        private void gSegmentend_click()
        {
            // Same end-side clamping as red, applied to g1 and g2.
            int i = 0; int j = 255;

            i = abmipl.filterx.g1;
            j = abmipl.filterx.g2;


            if (i < 0)
            {
                i = 0;
            }


            if (i > 254)
            {
                i = 254;
            }

            if (j < 1)
            {
                j = 1;
            }

            if (j > 255)
            {
                j = 255;
            }


            if (i >= j)
            {
                i = j - 1;
            }
            abmipl.filterx.g1 = i;
            abmipl.filterx.g2 = j;

        }



        private void bSegmentend_click()
        {
            // Same end-side clamping as red, applied to b1 and b2.
            int i = 0; int j = 255;

            i = abmipl.filterx.b1;
            j = abmipl.filterx.b2;


            if (i < 0)
            {
                i = 0;
            }


            if (i > 254)
            {
                i = 254;
            }

            if (j < 1)
            {
                j = 1;
            }

            if (j > 255)
            {
                j = 255;
            }


            if (i >= j)
            {
                i = j - 1;
            }
            abmipl.filterx.b1 = i;
            abmipl.filterx.b2 = j;

        }


        ///////////////////////////////////////////////////

        public void setR1(int x)
        {
            // Stores the raw value, then the start-side clamp fixes r1 and may move r2.
            abmipl.filterx.r1 = x;
            rSegmentstart_click();
        }

        public int getR1()
        {
            return abmipl.filterx.r1;
        }



        public void setR2(int x)
        {
            // Stores the raw value, then the end-side clamp may move r1 down to keep it below r2.
            abmipl.filterx.r2 = x;
            rSegmentend_click();
        }

        public int getR2()
        {
            return abmipl.filterx.r2;
        }


        public void setR3(int x)
        {

            // Values 0, 1 and 2 are kept. Anything else becomes 0.
            if (x >= 0 && x <= 2)
            {
                abmipl.filterx.r3 = x;
            }
            else
            {
                abmipl.filterx.r3 = 0;
            }
        }

        public int getR3()
        {

            return abmipl.filterx.r3;
        }

        /////////////////////////////////////////////

        public void setG1(int x)
        {
            // The start-side clamp may move g2.
            abmipl.filterx.g1 = x;
            gSegmentstart_click();
        }

        public int getG1()
        {
            return abmipl.filterx.g1;
        }



        public void setG2(int x)
        {
            // The end-side clamp may move g1.
            abmipl.filterx.g2 = x;
            gSegmentend_click();
        }

        public int getG2()
        {
            return abmipl.filterx.g2;
        }


        public void setG3(int x)
        {

            // Same 0..2 rule as setR3.
            if (x >= 0 && x <= 2)
            {
                abmipl.filterx.g3 = x;
            }
            else
            {
                abmipl.filterx.g3 = 0;
            }
        }

        public int getG3()
        {

            return abmipl.filterx.g3;
        }


        //////////////////////////////////////
        public void setB1(int x)
        {
            // The start-side clamp may move b2.
            abmipl.filterx.b1 = x;
            bSegmentstart_click();
        }

        public int getB1()
        {
            return abmipl.filterx.b1;
        }



        public void setB2(int x)
        {
            // The end-side clamp may move b1.
            abmipl.filterx.b2 = x;
            bSegmentend_click();
        }

        public int getB2()
        {
            return abmipl.filterx.b2;
        }


        public void setB3(int x)
        {

            // Same 0..2 rule as setR3.
            if (x >= 0 && x <= 2)
            {
                abmipl.filterx.b3 = x;
            }
            else
            {
                abmipl.filterx.b3 = 0;
            }
        }

        public int getB3()
        {

            return abmipl.filterx.b3;
        }




        //////////////////////////////////

        public string getInfomation() { return "Peldador.TransApplet"; }

        public string toString() { return "http://peldador.example"; }

        /// <summary>
        /// The message text lives in the layer. Stage objects writing to ip.abmipl directly and
        /// callers of this method share one string.
        /// </summary>
        public string getMessage()
        {
            return abmipl.getMessage();
        }

        public void setMessage(string s)
        {
            abmipl.setMessage(s);
        }

    }
}
