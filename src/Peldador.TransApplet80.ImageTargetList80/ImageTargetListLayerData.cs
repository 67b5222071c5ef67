/*
 * Cuts one input bitmap into an NX by NY grid of windowX by windowY crops, spread evenly so the
 * first touches the left or top edge and the last reaches the right or bottom edge. Three classes
 * stack by inheritance: ImageTargetListLayerData holds the shared state and routes messages to the
 * owning ImageTargetList80, ImageTargetListLayerLow computes steps and walks the grid, and
 * ImageTargetListLayer validates settings and offers the public calls. Setters only record values
 * and flags. Each list call checks that all three settings are present, rebuilds the position
 * arrays, then keeps bitmaps, writes JPEG files or records positions only.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Peldador.TransApplet80.ImageTargetList80
{
    /// <summary>
    /// Shared state for the whole stack; the per-window arrays are indexed row-major, index = i + j
    /// * NX, and are reallocated by each list call.
    /// </summary>
    class ImageTargetListLayerData
    {
        /// <summary>
        /// Gates only the diagnostic messages; failure messages are written whether or not it is
        /// set.
        /// </summary>
        internal bool canPrint;
        internal  ImageTargetList80 a;
        internal Bitmap inputBitmap;
        internal Bitmap bTemp;
        internal Bitmap[] bArray;
        /// <summary>
        /// Scratch bitmap for the file-writing path; it is disposed right after each save, so it
        /// holds no usable image afterwards.
        /// </summary>
        internal Bitmap outputBitmap;
        /// <summary>
        /// Paths of the JPEG files written by the last getListLarge(folder, file) call.
        /// </summary>
        internal string[] bArraylarge;
        internal int[] xArray, yArray;
        internal int[] wArray, hArray;
        /// <summary>
        /// N is the requested count; NX and NY are the columns and rows actually used, which list
        /// calls may lower or reset to 1.
        /// </summary>
        internal int N, NX, NY;
        internal int windowX, windowY;
        /// <summary>
        /// Each flag is set by its setter and cleared by a rejected call, even though an earlier
        /// valid value stays stored; getStatus needs all three.
        /// </summary>
        internal bool statusBitmap;
        internal bool status_NX_NY;
        internal bool status_WindowsXY;
        internal double deltaX, deltaY;
        internal ImageTargetListLayerData(ImageTargetList80 a1)
        {
            a = a1;
        }
        internal void appendText( string s )
        {
            a.appendText(s);
        }
        internal void setText(string s)
        {
            a.setText(s);
        }
    }
    /// <summary>
    /// Grid arithmetic and cropping; g is a Graphics created and disposed again for every crop.
    /// </summary>
    class ImageTargetListLayerLow:ImageTargetListLayerData
    {
        internal Graphics g;
        internal ImageTargetListLayerLow(ImageTargetList80 a1)
            :
            base(a1)
        {
        }
        /// <summary>
        /// Clamps the grid so neighbouring windows differ by at least one pixel, then computes the
        /// steps. For example, width 1000, windowX 200 and NX 5 give x_Max 800 and deltaX 800 / 4 =
        /// 200, so origins are 0, 200, 400, 600 and 800, and the last window ends at 1000. Asking
        /// for NX 1000 there lowers NX to 800, which gives a step just over 1.
        /// </summary>
        internal bool computeDeltas()
        {
            if (inputBitmap.Width <= windowX)
            {
                NX = 1;
            }
            if (inputBitmap.Height <= windowY)
            {
                NY = 1;
            }
            // x_Max is the largest left edge that still keeps a full window inside the image.
            int x_Max = inputBitmap.Width - windowX;
            if (NX > x_Max)
            {
                NX = x_Max;
            }
            int y_Max = inputBitmap.Height - windowY;
            if (NY > y_Max)
            {
                NY = y_Max;
            }
            // Reached when a grid side was set to zero or was clamped to zero or below; the list
            // call then returns null or false.
            if (NX <= 0)
            {
                appendText(" Output Array Size : " + NX + " "  +NY + " !\n");
                return false;

            }
            if (NY <= 0)
            {
                appendText(" Output Array Size : " + NX + " "  +NY + " !\n");
                return false;
            }
            // Dividing by NX - 1 puts the last origin at x_Max; with one column the step is 0, so
            // every window starts at x 0.
            deltaX = NX > 1 ? (double)x_Max / (double)(NX - 1) : 0.0;
            deltaY = NY > 1 ? (double)y_Max / (double)(NY - 1) : 0.0;
            if (canPrint)
            {
                appendText(" Input image size: " + inputBitmap.Width + " "  +inputBitmap.Height + "\n");
                appendText(" Output Window Size : " +windowX + " " + windowY + "!\n");
                appendText(" Output Array Size : " + NX + " " +NY + " !\n");
                appendText(" Increaments in pixels : " + deltaX + " "  +deltaY + " !\n");
            }
            return true;

        }
        /// <summary>
        /// Walks the grid row by row and crops each window into bArray. Origins are truncated to
        /// int, so a step of 233.33 gives 0, 233 and 466 for the first three columns. The walk
        /// stops at the first failing crop and returns false.
        /// </summary>
        internal bool computePosition()
        {
            for (int j = 0; j < NY; j++)
            {
                for (int i = 0; i < NX; i++)
                {
                    int index = i + j * NX;
                    double xValue  = (double)i * deltaX;
                    double yValue = (double)j * deltaY;
                    int iX = windowX;
                    int iY = windowY;
                    bool status;
                    if (canPrint)
                    {
                        appendText("\n\nindex = " + index + " \n");
                        appendText("i, j = " + i + " "  +j + " \n");
                        appendText("x, y = " + xValue + " " + yValue + " \n");
                    }
                    status = getCurrentImage(index, (int)xValue, (int)yValue, iX, iY);
                    if (!status)
                    {
                        appendText("\n\nGet Image fails: \n");
                        appendText("index = " + index + " \n");
                        appendText("i, j = " + i + " "  +j + " \n");
                        appendText("x, y , w, h = " + xValue + " " + yValue + iX + " " + iY + " \n");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same walk as computePosition, but each crop goes to a JPEG file and only its path is
        /// kept.
        /// </summary>
        internal bool computePositionLarge( string depositeFolter, string fileName)
        {
            for (int j = 0; j < NY; j++)
            {
                for (int i = 0; i < NX; i++)
                {
                    int index = i + j * NX;
                    double xValue = (double)i * deltaX;
                    double yValue = (double)j * deltaY;
                    int iX = windowX;
                    int iY = windowY;
                    bool status;
                    if (canPrint)
                    {
                        appendText("\n\nindex = " + index + " \n");
                        appendText("i, j = " + i + " " + j + " \n");
                        appendText("x, y = " + xValue + " " + yValue + " \n");
                    }
                    status = getCurrentImageLarge(index, (int)xValue, (int)yValue, iX, iY, depositeFolter, fileName);
                    if (!status)
                    {
                        appendText("\n\nGet Image fails: \n");
                        appendText("index = " + index + " \n");
                        appendText("i, j = " + i + " " + j + " \n");
                        appendText("x, y , w, h = " + xValue + " " + yValue + iX + " " + iY + " \n");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Same walk again, recording only positions and sizes with no pixels copied; because the
        /// step it calls always reports true, this returns true.
        /// </summary>
        internal bool computePositionLarge()
        {
            for (int j = 0; j < NY; j++)
            {
                for (int i = 0; i < NX; i++)
                {
                    int index = i + j * NX;
                    double xValue = (double)i * deltaX;
                    double yValue = (double)j * deltaY;
                    int iX = windowX;
                    int iY = windowY;
                    bool status;
                    if (canPrint)
                    {
                        appendText("\n\nindex = " + index + " \n");
                        appendText("i, j = " + i + " " + j + " \n");
                        appendText("x, y = " + xValue + " " + yValue + " \n");
                    }
                    status = getCurrentImageLarge(index, (int)xValue, (int)yValue, iX, iY);
                    if (!status)
                    {
                        appendText("\n\nGet Image fails: \n");
                        appendText("index = " + index + " \n");
                        appendText("i, j = " + i + " " + j + " \n");
                        appendText("x, y , w, h = " + xValue + " " + yValue + iX + " " + iY + " \n");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Crops one window into a new bitmap and saves it as depositeFolter + fileName + "_" +
        /// index + ".jpg"; for example, "out/" and "tile" at index 7 give "out/tile_7.jpg". Any
        /// exception is logged and gives false. The bitmap and the Graphics are both disposed here,
        /// so the caller keeps only the path.
        /// </summary>
        bool getCurrentImageLarge(int index, int xStart, int yStart,
            int xLength, int yLength, string depositeFolter, string fileName)
        {
            try
            {
                outputBitmap = new Bitmap(xLength, yLength);
                bArraylarge[index] = depositeFolter + fileName + "_"+index +".jpg" ;
                xArray[index] = xStart;
                yArray[index] = yStart;
                wArray[index] = xLength;
                hArray[index] = yLength;

                g = Graphics.FromImage(outputBitmap);
                if (g == null)
                {
                    appendText("Graphics fails!\n");
                    return false;
                }
                Rectangle rect1 = new Rectangle(0, 0, xLength, yLength);
                Rectangle rect2 = new Rectangle(xStart, yStart, xLength, yLength);
                // Source and destination rectangles have the same size, so the region is copied
                // pixel for pixel at (xStart, yStart) without scaling.
                g.DrawImage(inputBitmap, rect1, rect2, GraphicsUnit.Pixel);
                g.Dispose();
                outputBitmap.Save(bArraylarge[index], ImageFormat.Jpeg);
                outputBitmap.Dispose();
            }
            catch ( Exception e)
            {
                appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Records one window's position and size only; an exception, such as an index past the
        /// arrays, is logged, but the method still returns true.
        /// </summary>
        bool getCurrentImageLarge(int index, int xStart, int yStart,
            int xLength, int yLength)
        {
            try
            {
                xArray[index] = xStart;
                yArray[index] = yStart;
                wArray[index] = xLength;
                hArray[index] = yLength;
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
            }
            return true;
        }
        /// <summary>
        /// Allocates a bitmap for one window and draws the matching input region into it. Unlike
        /// the file variant it has no try block, so exceptions from allocation or drawing pass to
        /// the caller of getList.
        /// </summary>
        bool getCurrentImage(int index, int xStart, int yStart, 
            int xLength, int yLength)
        {
            bArray[index] = new Bitmap(xLength, yLength);
            xArray[index] = xStart;
            yArray[index] = yStart;
            wArray[index] = xLength;
            hArray[index] = yLength;

            g = Graphics.FromImage(bArray[index]);
            if (g == null)
            {
                appendText("Graphics fails!\n");
                return false;
            }
            Rectangle rect1 = new Rectangle(0, 0, xLength, yLength);
            Rectangle rect2 = new Rectangle(xStart, yStart, xLength, yLength);
            g.DrawImage(inputBitmap, rect1, rect2, GraphicsUnit.Pixel);
            g.Dispose();
            return true;
        }
    }
    /// <summary>
    /// Public surface of the engine: setters validate and record, and the list calls build the
    /// grid.
    /// </summary>
    class ImageTargetListLayer : ImageTargetListLayerLow
    {
        internal ImageTargetListLayer(ImageTargetList80 a1)
            : base(a1)
        {
        }
        /// <summary>
        /// Keeps a reference to the caller's bitmap, not a copy, so the bitmap must stay alive and
        /// unchanged until the list calls finish; null clears the image flag.
        /// </summary>
        public bool setBitmap( Bitmap bInput )
        {
            if (bInput == null)
            {
                statusBitmap = false;
                return false;
            }
            inputBitmap = bInput;
            statusBitmap = true;
            return true;
        }
        /// <summary>
        /// Turns a count into a square grid with NX = NY = ceil(sqrt(N)); N 10 gives 4 by 4, 16
        /// windows, while N stays 10. N 0 gives a 0 by 0 grid, and negative values are refused.
        /// </summary>
        public bool setN(int n1)
        {
            if (n1 < 0)
            {
                status_NX_NY = false;
                return false;
            }
            N = n1;
            NX = (int)Math.Ceiling(Math.Sqrt((double) N));
            NY = NX;
            status_NX_NY = true;
            return true;
        }
        public int getN()
        {
            return N;
        }
        /// <summary>
        /// Sets the grid directly with N = NX * NY. Zero is accepted here, but a list call then
        /// returns null or false unless the image is no larger than the window.
        /// </summary>
        public bool setData(int NX1, int NY1)
        {
            if (NX1 < 0)
            {
                status_NX_NY = false;
                return false;

            }
            if (NY1 < 0)
            {
                status_NX_NY = false;
                return false;
            }
            NX = NX1;
            NY = NY1;
            N = NX * NY;
            status_NX_NY = true;
            return true;

        }
        public int getNX()
        {
            return NX;
        }
        public int getNY()
        {
            return NY;
        }
        /// <summary>
        /// Both sides must be positive; crops have this size except in the single-window cases,
        /// which return the whole image.
        /// </summary>
        public bool setWindow( int x1, int y1)
        {
            if (x1 <= 0)
            {
                status_WindowsXY = false;
                return false;
            }
            if (y1 <= 0)
            {
                status_WindowsXY = false;
                return false;
            }
            windowX = x1;
            windowY = y1;
            status_WindowsXY = true;
            return true;
        }
        public int getWindowX()
        {
            return windowX;
        }

        public int getWindowY()
        {
            return windowY;
        }
        /// <summary>
        /// Builds the in-memory crop list. If the image is no wider or no taller than the window,
        /// or the grid is 1 by 1, the result is one copy of the whole image at (0, 0). In that case
        /// N becomes 1 and the window size is ignored. Otherwise it sizes the arrays, computes the
        /// steps and crops every window.
        /// </summary>
        public Bitmap [] getList()
        {

            bool status = getStatus();
            if (!status)
            {
                if (!statusBitmap)
                {
                    appendText(" Input image required!\n");
                }
                if (!status_WindowsXY)
                {
                    appendText(" Output Window Size required!\n");
                }
                if (!status_NX_NY)
                {
                    appendText(" Output Array Size required!\n");
                }
                appendText(" Input incomplete!\n");
                return null;
            }
            if (canPrint)
            {
                appendText(" inputBitmap .Width <= windowX , inputBitmap .Height  <= windowY " + 
                    inputBitmap.Width + " "  +windowX + " "  +inputBitmap.Height + " "  +windowY + " \n");
            }
            // Either dimension alone triggers this; for example, a 300 by 100 image with a 200 by
            // 200 window returns the whole 300 by 100 image and resets NX and NY to 1.
            if (inputBitmap.Width <= windowX || inputBitmap.Height <= windowY)
            {
                bArray = new Bitmap[1];
                xArray = new int[1];
                yArray = new int[1];
                wArray = new int[1];
                hArray = new int[1];
                // new Bitmap(inputBitmap) makes a separate bitmap, so the result does not share
                // pixels with the caller's image.
                bArray[0] = new Bitmap(inputBitmap);
                xArray[0] = 0;
                yArray[0] = 0;
                wArray[0] = inputBitmap.Width;
                hArray[0] = inputBitmap.Height;
                NX = 1;
                NY = 1;
                N = 1;
               return bArray;
            }
            // The image exceeds the window in both directions here, yet a 1 by 1 grid still
            // returns the whole image rather than one window.
            if (NX == 1 && NY == 1)
            {
                bArray = new Bitmap[1];
                xArray = new int[1];
                yArray = new int[1];
                wArray = new int[1];
                hArray = new int[1];
                bArray[0] = new Bitmap(inputBitmap);
                xArray[0] = 0;
                yArray[0] = 0;
                wArray[0] = inputBitmap.Width;
                hArray[0] = inputBitmap.Height;
                N = 1;
                return bArray;
            }
            bArray = new Bitmap[NX*NY];
            xArray = new int[NX * NY];
            yArray = new int[NX * NY];
            wArray = new int[NX * NY];
            hArray = new int[NX * NY];
            // computeDeltas must run before computePosition, since it sets deltaX, deltaY and the
            // final NX and NY that the walk uses.
            status = computeDeltas();
            if (!status )
            {
                return null;
            }
            status = computePosition();
            if (!status)
            {
                return null;
            }
            return bArray;
        }
        /// <summary>
        /// Follows the same decisions as getList, but writes crops to JPEG files and returns their
        /// paths. In both single-window cases the whole input is saved as depositeFolter + fileName
        /// + ".jpg" with no index suffix. A failed save returns null.
        /// </summary>
        public string [] getListLarge(string  depositeFolter, string fileName)
        {

            bool status = getStatus();
            if (!status)
            {
                if (!statusBitmap)
                {
                    appendText(" Input image required!\n");
                }
                if (!status_WindowsXY)
                {
                    appendText(" Output Window Size required!\n");
                }
                if (!status_NX_NY)
                {
                    appendText(" Output Array Size required!\n");
                }
                appendText(" Input incomplete!\n");
                return null;
            }
            if (canPrint)
            {
                appendText(" inputBitmap .Width <= windowX , inputBitmap .Height  <= windowY " +
                    inputBitmap.Width + " "  +windowX + " "  +inputBitmap.Height + " "  +windowY + " \n");
            }
            if (inputBitmap.Width <= windowX || inputBitmap.Height <= windowY)
            {
                bArraylarge = new string [1];
                xArray = new int[1];
                yArray = new int[1];
                wArray = new int[1];
                hArray = new int[1];
                bArraylarge[0] = depositeFolter +fileName + ".jpg";
                try { inputBitmap.Save(bArraylarge[0], ImageFormat.Jpeg); } catch (Exception e) { appendText(e.ToString() + "\n"); return null; }
                xArray[0] = 0;
                yArray[0] = 0;
                wArray[0] = inputBitmap.Width;
                hArray[0] = inputBitmap.Height;
                NX = 1;
                NY = 1;
                N = 1;
                return bArraylarge;
            }
            if (NX == 1 && NY == 1)
            {
                bArraylarge = new string[1];
                xArray = new int[1];
                yArray = new int[1];
                wArray = new int[1];
                hArray = new int[1];
                bArraylarge[0] = depositeFolter +fileName + ".jpg";
                try { inputBitmap.Save(bArraylarge[0], ImageFormat.Jpeg); } catch (Exception e) { appendText(e.ToString() + "\n"); return null; }
                xArray[0] = 0;
                yArray[0] = 0;
                wArray[0] = inputBitmap.Width;
                hArray[0] = inputBitmap.Height;
                NX = 1;
                NY = 1;
                N = 1;
                return bArraylarge;
            }
            bArraylarge = new string[NX * NY];
            xArray = new int[NX * NY];
            yArray = new int[NX * NY];
            wArray = new int[NX * NY];
            hArray = new int[NX * NY];
            status = computeDeltas();
            if (!status)
            {
                return null;
            }
            status = computePositionLarge(depositeFolter, fileName);
            if (!status)
            {
                return null;
            }
            return bArraylarge;
        }
        
        /// <summary>
        /// Follows the same checks and grid but fills only xArray, yArray, wArray and hArray.
        /// bArray and bArraylarge are left as they were, so getElement may still return crops from
        /// an earlier getList.
        /// </summary>
        public bool getListLarge()
        {

            bool status = getStatus();
            if (!status)
            {
                if (!statusBitmap)
                {
                    appendText(" Input image required!\n");
                }
                if (!status_WindowsXY)
                {
                    appendText(" Output Window Size required!\n");
                }
                if (!status_NX_NY)
                {
                    appendText(" Output Array Size required!\n");
                }
                appendText(" Input incomplete!\n");
                return false;
            }
            if (canPrint)
            {
                appendText(" inputBitmap .Width <= windowX , inputBitmap .Height  <= windowY " +
                    inputBitmap.Width + " "  +windowX + " "  +inputBitmap.Height + " "  +windowY + " \n");
            }
            if (inputBitmap.Width <= windowX || inputBitmap.Height <= windowY)
            {

                xArray = new int[1];
                yArray = new int[1];
                wArray = new int[1];
                hArray = new int[1];

                xArray[0] = 0;
                yArray[0] = 0;
                wArray[0] = inputBitmap.Width;
                hArray[0] = inputBitmap.Height;
                NX = 1;
                NY = 1;
                N = 1;
                return true;
            }
            if (NX == 1 && NY == 1)
            {

                xArray = new int[1];
                yArray = new int[1];
                wArray = new int[1];
                hArray = new int[1];

                xArray[0] = 0;
                yArray[0] = 0;
                wArray[0] = inputBitmap.Width;
                hArray[0] = inputBitmap.Height;
                NX = 1;
                NY = 1;
                N = 1;
                return true;
            }

            xArray = new int[NX * NY];
            yArray = new int[NX * NY];
            wArray = new int[NX * NY];
            hArray = new int[NX * NY];
            status = computeDeltas();
            if (!status)
            {
                return false;
            }
            status = computePositionLarge();
            if (!status)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads from bArray as the last getList left it and builds nothing. Indices outside
        /// 0..NX-1 or 0..NY-1 return null; with NX 4, the pair (1, 2) maps to index 9.
        /// </summary>
        public Bitmap getElement(int ix, int iy)
        {
            if ( ix < 0)
            {
                return null;
            }
            if ( ix >= NX)
            {
                return null;
            }
            if ( iy < 0)
            {
                return null;
            }
            if ( iy >= NY)
            {
                return null;
            }
            int index = ix + iy * NX;
            if ( index < 0)
            {
                return null;
            }
            if ( index >= NX * NY)
            {
                return null;
            }
            return bArray[index];
        }
        /// <summary>
        /// Rebuilds the list through getList, so the current settings apply, then writes entry i as
        /// folder + filename + "_" + i + ".jpg". It stops at the first null entry or exception and
        /// returns false, and files already written stay on disk.
        /// </summary>
        public bool saveList(string folder, string filename)
        {
            try
            {
                if (getList() == null)
                {
                    appendText("Empty list!\n");
                    return false;
                }
                for (int i = 0; i < bArray.Length; i++)
                {
                    appendText("save to " + folder + filename + "_" + i + ".jpg\n");
                    if (bArray[i] == null)
                    {
                        appendText("Empty element at: " + i + "!\n");
                        return false;
                    }
                    bArray[i].Save(folder + filename + "_" + i + ".jpg", ImageFormat.Jpeg);
                }
                return true;
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return false;

            }

        }
        /// <summary>
        /// True only when the image, the grid and the window were each last set successfully.
        /// </summary>
        public bool getStatus()
        {
            return statusBitmap &&
                status_NX_NY &&
                status_WindowsXY;

        }
    }
}
