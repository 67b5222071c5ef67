/*
 * Rewrites the pixels of a Bitmap in place using a family of static threshold, band, grayscale and
 * brightening filters. Most filters lock the image as 24-bit data and walk it row by row, three
 * bytes per pixel in blue, green, red order. Each reduces a pixel to one brightness value and
 * writes either that gray level or white into all three bytes, then skips the row padding. Several
 * filters first call getAverage, which samples the image and stores per-channel averages in the
 * shared static color array. They derive thresholds or a brightness shift from that array, so
 * getAverage must finish and release its own lock before they lock the bitmap. Each filter returns
 * true or false and leaves a status text in a shared static field that getMessage hands back.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using Peldador.TransApplet80;

namespace Peldador.TransApplet80.ImageProcessing80
{
    // Class ColorMaskFilter
    class ColorMaskFilter
    {
        /// <summary>
        /// Per-channel averages left by the most recent getAverage call, indexed red 0, green 1,
        /// blue 2. The array starts at mid-gray 128, and getAverage resets it to 128 when it gets
        /// no samples or fails. It is shared by every caller, and each later filter reads whatever
        /// the latest call wrote.
        /// </summary>
        private static int[] color = { 128, 128, 128 };
        /// <summary>
        /// Status text of the most recent filter call, empty until one runs. Each call overwrites
        /// it through setMessage, so only the last outcome can be read back with getMessage.
        /// </summary>
        private static string message = "";

        //Constructor
        public ColorMaskFilter()
        {
        }



        /// <summary>
        /// Estimates the mean red, green and blue of the bitmap from a sparse grid: the pixel at
        /// every third column of every third row. It stores the three integer means in color and
        /// returns them as text in red, green, blue order. The filters that call it ignore the
        /// string and read color instead. On any exception it stores 128 for each channel and
        /// returns the matching text.
        /// </summary>
        public static unsafe String getAverage(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            // The whole scan sits inside the try, so any failure while locking or reading ends in
            // the neutral gray default rather than an exception for the caller.
            try
            {
                // The lock is taken as 24 bits per pixel, which makes each pixel three bytes in
                // blue, green, red order; the reads below rely on that layout. On the normal path
                // the lock is released before returning, so a calling filter can lock the same
                // bitmap afterwards.
                bitmapData = b.LockBits(
                new Rectangle(0, 0, b.Width, b.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                // Stride is the byte length of one locked row, including the padding that rounds
                // it up, so it can be larger than Width * 3.
                int stride = bitmapData.Stride;
                // Plain int running sums; the means computed from them use integer division and
                // are therefore truncated.
                int sumb=0;
                int sumg = 0;
                int sumr = 0;
                int cnt = 0;             

                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                // Byte gap that, added after a row of samples, lands exactly on the start of the
                // next row. The inner loop takes (Width + 2) / 3 samples, the ceiling of Width /
                // 3, each moving 9 bytes. Example: Width 7 gives samples at columns 0, 3 and 6 and
                // 27 bytes of movement; with a 24-byte stride nOffset is -3, and 27 - 3 = 24 is
                // exactly one row.
                int nOffset = stride - ((b.Width + 2) / 3) * 9;
                byte red, green, blue;
                int r;
                int b1, g1, r1;
                // Visits rows 0, 3, 6 and so on; the two rows in between are skipped by the
                // pointer step after the inner loop.
                for (r = 0; r <b.Height; r += 3)
                {
                    for (int c = 0; c < b.Width; c += 3)
                    {
                        // Only the three bytes at each sampled position are read, and c stays
                        // below Width, so a read never starts past the last pixel of the row even
                        // when the stepping overshoots.
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        sumr += red;
                        sumg += green;
                        sumb  += blue;
                        // Counts sampled pixels; it is the divisor for all three means.
                        cnt++;
                        // Nine bytes is three pixels, which moves to the next sampled column.
                        ptr += 9;
                    }//for int c


                    // nOffset brings the pointer to the start of the next row, and 2 * stride then
                    // skips two more rows, matching the step of 3 in the row loop.
                    ptr += nOffset + 2 * stride;
                }//for int r                
                b.UnlockBits(bitmapData);
                // With no samples the division would fail, so the channels fall back to mid-gray
                // 128 instead.
                if (cnt > 0)
                {
                    // Example: four samples with red values 100, 101, 102 and 104 sum to 407, and
                    // 407 / 4 gives 101.
                    r1 = sumr / cnt;
                    g1 = sumg / cnt;
                    b1 = sumb / cnt;
                    color[0] = r1;
                    color[1] = g1;
                    color[2] = b1;
                }
                else {
                    color[0] = 128;
                    color[1] = 128;
                    color[2] = 128;
                }

            }//try

            catch
            {
                // Any failure, including a lock that cannot be taken, leaves color at 128 gray, so
                // filters that read color afterwards still get a neutral value.
                color[0] = 128;
                color[1] = 128;
                color[2] = 128;
                return "128 128 128";
            }


            // Red, green and blue separated by single spaces, for example 120 98 75.
            return color[0]+" "+color[1]+" "+color[2];
        }   //get average of the pixels of the whole bitmap

        //Dark Colors --> White
        public static Boolean F01_Dark128(Bitmap bitmap)
        {
            // Works through GetPixel and SetPixel over the size from PixelSize instead of locked
            // memory, so it needs no 24-bit lock and no unsafe code, but makes separate calls for
            // each pixel. Each pixel's plain channel mean is inverted. Inverted values below 128
            // are written as that gray and the rest become white. As a result, pixels with a mean
            // of 127 or less turn white and brighter ones become their dark negative.
            try
            {
                int threshold = 128;
                Point size = PixelSize(bitmap);
                // The outer loop runs over columns and the inner over rows; the order does not
                // change the result, because each pixel is read and written on its own.
                for (int j = 0; j < size.X; j++)
                {
                    for (int k = 0; k < size.Y; k++)
                    {
                        Color pixel = bitmap.GetPixel(j, k);
                        // Integer mean of the three channels, 0 to 255, truncated toward zero.
                        int ave = (pixel.R + pixel.G + pixel.B) / 3;
                        //reverse color
                        ave = 255 - ave;

                        // Example: a pixel of (200, 200, 200) has mean 200, inverts to 55 and is
                        // written as gray 55; a pixel of (30, 30, 30) has mean 30, inverts to 225
                        // and becomes white.
                        if (ave < threshold)
                        {
                            //fore color
                            bitmap.SetPixel(j, k, Color.FromArgb(ave, ave, ave));
                        }
                        else
                        {
                            //white
                            bitmap.SetPixel(j, k, Color.FromArgb(255, 255, 255));
                        }
                    }
                }
            }     // try
            catch (Exception e)
            {
                // Any exception, including one thrown by SetPixel, is caught here. Its full text
                // becomes the message and false is returned. Pixels already written before the
                // failure stay changed.
                setMessage(e.ToString());
                return false;
            }

            // The completion text and true are set only after every pixel has been visited.
            setMessage("Threshold Filter Completed!\n");
            return true;
        }   //F01


        /// <summary>
        /// Applies the same inverted-mean rule as F01_Dark128 on locked 24-bit memory, with a limit
        /// of 192. Pixels whose channel mean is 64 or more keep their inverted gray, and the rest
        /// turn white. The bitmap is changed in place.
        /// </summary>
        public static unsafe Boolean F02_Dark192(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold = 192;
            try
            {

                // Locked for both reading and writing, because each result is stored back into the
                // bytes it was read from.
                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                // Number of padding bytes at the end of each locked row. Example: Width 5 gives 15
                // pixel bytes; with a stride of 16, nOffset is 1.
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        // Format24bppRgb stores each pixel as blue, green, red, so ptr[0] is blue
                        // and ptr[2] is red.
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;


                        // Inverting makes dark pixels large, so the test below keeps the brighter
                        // part of the image and draws it as dark gray.
                        ave = 255 - ave;

                        // Example: mean 100 inverts to 155, below 192, so gray 155 is written;
                        // mean 40 inverts to 215 and the pixel turns white; the boundary is mean
                        // 63, which inverts to exactly 192 and turns white.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        // Moves past the three bytes of this pixel.
                        ptr += 3;
                    }
                    // Skips the row padding so that the next row starts at a stride boundary.
                    ptr += nOffset;
                }

                // Unlocking commits the written bytes to the bitmap. It sits inside the try and is
                // reached only when both loops finish without an exception.
                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                // An ArgumentException is reported with this fixed pixel-format text instead of
                // the exception's own text.
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                // Every other exception's full text becomes the message.
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }   //F02


        /// <summary>
        /// Inverted-mean filter with a limit of 96. Only pixels whose channel mean is 160 or more
        /// keep their inverted gray, which is then 95 or darker; all others turn white.
        /// </summary>
        public static unsafe Boolean F03_Dark96(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold = 96;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        ave = 255 - ave;

                        // Example: mean 200 inverts to 55 and is kept as gray 55; mean 150 inverts
                        // to 105, not below 96, so the pixel turns white; mean 159 inverts to
                        // exactly 96 and also turns white.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }  //F03

        /// <summary>
        /// Inverted-mean filter with a limit of 64. Only pixels whose channel mean is 192 or more
        /// survive, as grays from 0 to 63; everything else turns white.
        /// </summary>
        public static unsafe Boolean F04_Dark64(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold = 64;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        ave = 255 - ave;

                        // Example: mean 230 inverts to 25 and is kept; mean 180 inverts to 75 and
                        // turns white; mean 191 inverts to exactly 64 and turns white.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }  //F04


        // Light Color --> White
        public static unsafe Boolean F05_Light128(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            // Keeps dark pixels and whitens light ones, without inversion. A pixel whose channel
            // mean is below 128 is rewritten as that gray level, and anything from 128 up becomes
            // white.
            int threshold = 128;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        // Channel mean without inversion, so the stored gray keeps the brightness
                        // of the original pixel.
                        ave = (red + green + blue) / 3;

                        // Example: (90, 120, 60) has mean 90 and becomes gray 90; (140, 130, 120)
                        // has mean 130 and becomes white.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }    //F05

        /// <summary>
        /// Non-inverted mean filter with a limit of 192. Means 0 to 191 are kept as gray, and only
        /// the lightest pixels turn white.
        /// </summary>
        public static unsafe Boolean F06_Light192(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold = 192;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        // Example: mean 191 is kept as gray 191, while mean 192 turns white.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }   //F06


        /// <summary>
        /// Non-inverted mean filter with a limit of 96. Only pixels with a mean of 95 or less keep
        /// their gray.
        /// </summary>
        public static unsafe Boolean F07_Light96(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold = 96;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        // Example: mean 80 is kept as gray 80; mean 96 turns white.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }   //F07

        /// <summary>
        /// Non-inverted mean filter with a limit of 64. Only the darkest pixels, mean 63 or less,
        /// keep their gray.
        /// </summary>
        public static unsafe Boolean F08_Light64(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold = 64;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        // Example: mean 30 is kept as gray 30; mean 64 turns white.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }   //F08


        /// <summary>
        /// Judges each pixel by its red byte alone, ignoring green and blue. The red value is
        /// inverted and kept as gray when the result is below 128. Pixels with red of 128 or more
        /// therefore become gray 255 - red, and those with red up to 127 turn white.
        /// </summary>
        public static unsafe Boolean F09_RedDark128(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold = 128;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        // Only the red byte at offset 2 is read; the blue and green bytes are
                        // overwritten below without being examined.
                        red = ptr[2];
                        ave = red;

                        //reverse color
                        ave = 255 - ave;

                        // Example: red 200 inverts to 55 and all three bytes become 55; red 90
                        // inverts to 165 and the pixel turns white.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }  //F09


        /// <summary>
        /// Red-only test without inversion. A red value below 128 is copied into all three bytes,
        /// and red of 128 or more gives white, whatever green and blue hold.
        /// </summary>
        public static unsafe Boolean F10_RedLight128(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold = 128;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        red = ptr[2];
                        ave = red;

                        // Example: red 70 gives gray 70, even for a pixel that is bright in green;
                        // red 180 gives white.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }  //F10

        /// <summary>
        /// Uses the weighted luma 0.299 red + 0.587 green + 0.114 blue instead of the plain mean,
        /// then inverts it with a limit of 128. Pixels with a luma of 128 or more become their dark
        /// negative, and darker ones turn white.
        /// </summary>
        public static unsafe Boolean F11_GrayDark128(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold = 128;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        // The weighted sum is a double, truncated toward zero by the cast.
                        // Example: (100, 150, 50) gives 29.9 + 88.05 + 5.7 = 123.65, stored as
                        // 123.
                        ave = (int)(0.299 * red + 0.587 * green + 0.114 * blue);


                        //reverse color
                        ave = 255 - ave;

                        // Continuing the example, 123 inverts to 132, not below 128, so that pixel
                        // turns white; a luma of 200 inverts to 55 and is kept as gray 55.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }   //F11


        /// <summary>
        /// Weighted luma without inversion, limit 128. Luma below 128 is kept as gray and
        /// everything else becomes white.
        /// </summary>
        public static unsafe Boolean F12_GrayLight128(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold = 128;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (int)(0.299 * red + 0.587 * green + 0.114 * blue);

                        // Example: (100, 150, 50) has luma 123 and becomes gray 123, whereas the
                        // plain mean of that pixel would be 100.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }   //F12

        /// <summary>
        /// Band filter on brightness normalised to the image average. getAverage fills color,
        /// ave_color is the mean of its three entries, and each pixel mean is shifted so that
        /// ave_color lands on 128. Pixels whose shifted value lies strictly between 60 and 120 keep
        /// that value as gray, and all others turn white.
        /// </summary>
        public static unsafe Boolean F13_M1_60_120(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;

            try
            {
                int threshold1 = 120;
                int threshold2 = 60;
                // Must run before the LockBits below, because getAverage locks and unlocks the
                // same bitmap itself. Its return string is not used; the result arrives through
                // the shared color array. If it fails, that array holds 128 in each entry, which
                // makes the shift zero.
                getAverage(b);
                // Integer mean of the three channel averages, 0 to 255. Example: averages 170, 160
                // and 150 give 160.
                int ave_color = (color[0] + color[1] + color[2]) / 3;
                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;

                int y, x;
                for (y = 0; y < b.Height; ++y)
                {
                    for (x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;
                        // calculating final average
                        if (ave_color > 128)
                        {
                            // Both branches compute ave + 128 - ave_color. The result can fall
                            // below 0 or above 255, but only values inside the band are ever
                            // written as bytes. Example: ave_color 160 moves a pixel mean of 180
                            // to 148.
                            ave = ave - (ave_color - 128);
                        }
                        else
                        {
                            ave = ave + 128 - ave_color;
                        }

                        // Continuing the example, 148 is not below 120, so that pixel turns white;
                        // a mean of 120 moves to 88, inside the band, and is written as gray 88.
                        // With ave_color 100 the shift is +28 instead.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }  //F13

        /// <summary>
        /// Same average-centred shift as F13_M1_60_120, with an exclusive band of 0 to 127. A pixel
        /// is kept when its mean is between 2 and 127 levels darker than the image average. It is
        /// written as the shifted value, so the image average itself maps to white.
        /// </summary>
        public static unsafe Boolean F14_M1(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;

            try
            {
                int threshold1 = 127;
                int threshold2 = 0;
                // Runs before the lock for the same reason as in F13_M1_60_120, and feeds this
                // method only through color.
                getAverage(b);
                int ave_color = (color[0] + color[1] + color[2]) / 3;
                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;

                int y, x;
                for (y = 0; y < b.Height; ++y)
                {
                    for (x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;
                        // calculating final average
                        if (ave_color > 128)
                        {
                            ave = ave - (ave_color - 128);
                        }
                        else
                        {
                            ave = ave + 128 - ave_color;
                        }

                        // Example with ave_color 100: a mean of 60 shifts to 88 and is kept; a
                        // mean of 99 shifts to 127 and turns white; a mean of 0 shifts to 28 and
                        // is kept.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }//F14


        /// <summary>
        /// Inverted-mean band whose limits come from the image's average red. The upper limit is
        /// 255 minus that average and the lower limit is half of it, both exclusive. Pixels inside
        /// the band keep their inverted gray, and the rest turn white.
        /// </summary>
        public static unsafe Boolean F15_RedDark_5_10(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold1 = 128;
            int threshold2 = 64;
            try
            {
                getAverage(b);
                // Only the red average is used here; the green and blue entries of color play no
                // part in this filter.
                threshold1 = color[0];

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                // Example: a red average of 100 gives an upper limit of 155 and, on the next line,
                // a lower limit of 77.
                threshold1 = 255 - threshold1;
                threshold2 = threshold1 / 2;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        //reverse color
                        ave = 255 - ave;

                        // Continuing the example, a pixel mean of 150 inverts to 105, inside 77 to
                        // 155, and is kept; a mean of 200 inverts to 55, below 77, and turns
                        // white.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }    //F15


        /// <summary>
        /// Variant of F15_RedDark_5_10 where the band runs from one tenth to six tenths of 255
        /// minus the average red, both exclusive, applied to the inverted channel mean.
        /// </summary>
        public static unsafe Boolean F16_RedDark_1_6(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold1 = 128;
            int threshold2 = 64;
            try
            {
                getAverage(b);
                threshold1 = color[0];

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                threshold1 = 255 - threshold1;
                // The lower limit is taken from the unscaled value, so it must be computed before
                // threshold1 is rescaled on the next line. Example: a red average of 55 gives 200,
                // so the lower limit is 20 and the upper limit is 200 * 6 / 10 = 120.
                threshold2 = threshold1 / 10;
                threshold1 = (threshold1 * 6) / 10;

                //restrict the color overflow
                if (threshold1 > 255)
                {
                    threshold1 = 255;
                }
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        //reverse color
                        ave = 255 - ave;

                        // Continuing the example, a pixel mean of 150 inverts to 105 and is kept;
                        // a mean of 240 inverts to 15, not above 20, and turns white.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }   //F16

        /// <summary>
        /// Inverted-mean band from 0 to four tenths of 255 minus the average red, both exclusive;
        /// in practice it keeps only pixels somewhat lighter than that reference.
        /// </summary>
        public static unsafe Boolean F17_RedDark_0_4(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold1 = 128;
            int threshold2 = 64;
            try
            {
                getAverage(b);
                threshold1 = color[0];

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                threshold1 = 255 - threshold1;
                threshold2 = 0;
                // Example: a red average of 55 gives 200 and an upper limit of 80; a red average
                // of 255 gives an upper limit of 0, and then no pixel can pass.
                threshold1 = (threshold1 * 4) / 10;

                //restrict the color overflow
                if (threshold1 > 255)
                {
                    threshold1 = 255;
                }
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        //reverse color
                        ave = 255 - ave;

                        // A pure white source pixel inverts to 0, fails the strict lower test and
                        // stays white.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }    //F17


        /// <summary>
        /// Inverted-mean band from eight tenths to twelve tenths of 255 minus the average red, both
        /// exclusive, which is a window around that reference value.
        /// </summary>
        public static unsafe Boolean F18_RedDark_8_12(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold1 = 128;
            int threshold2 = 64;
            try
            {
                getAverage(b);
                threshold1 = color[0];

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                threshold1 = 255 - threshold1;
                // The lower limit comes from the unscaled value before the upper limit is scaled.
                // Example: a red average of 105 gives 150, a lower limit of 120 and an upper limit
                // of 180.
                threshold2 = (threshold1 * 8) / 10;
                threshold1 = (threshold1 * 12) / 10;

                //restrict the color overflow
                if (threshold1 > 255)
                {
                    // Twelve tenths can pass 255: a red average of 0 gives 255 * 12 / 10 = 306,
                    // which is capped here to 255, with a lower limit of 204.
                    threshold1 = 255;
                }
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        //reverse color
                        ave = 255 - ave;

                        // With limits 120 and 180, a pixel mean of 100 inverts to 155 and is kept;
                        // a mean of 50 inverts to 205 and turns white.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }
                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }   //F18

        /// <summary>
        /// Inverted-mean band from ten tenths to twelve tenths of 255 minus the average red, both
        /// exclusive, so only values above the reference itself pass.
        /// </summary>
        public static unsafe Boolean F19_RedDark_10_12(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold1 = 128;
            int threshold2 = 64;
            try
            {
                getAverage(b);
                threshold1 = color[0];

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                threshold1 = 255 - threshold1;
                // Ten tenths leaves the value unchanged, so the lower limit equals 255 minus the
                // average red. Example: a red average of 105 gives a lower limit of 150 and an
                // upper limit of 180.
                threshold2 = (threshold1 * 10) / 10;
                threshold1 = (threshold1 * 12) / 10;

                //restrict the color overflow
                if (threshold1 > 255)
                {
                    // Example: a red average of 20 gives 235, an upper limit of 282 capped to 255,
                    // and a lower limit of 235.
                    threshold1 = 255;
                }
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        //reverse color
                        ave = 255 - ave;

                        // With limits 150 and 180, a mean of 90 inverts to 165 and is kept; a mean
                        // of 105 inverts to 150, not above the lower limit, and turns white.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }
                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }  //F19

        /// <summary>
        /// Two-level result: pixels whose channel mean is below 128 become black and the others
        /// white. Unlike the other single-limit filters, no intermediate gray is kept.
        /// </summary>
        public static unsafe Boolean F20_CD1(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold = 128;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        // Example: mean 127 gives black and mean 128 gives white; a pixel of (255,
                        // 0, 0) has mean 85 and becomes black.
                        if (ave < threshold)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = 0;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }  //F20



        /// <summary>
        /// Band filter on the plain, non-inverted mean, with limits taken from the image average:
        /// upper seven tenths and lower one tenth of ave_color, both exclusive.
        /// </summary>
        public static unsafe Boolean F21_Light_1_7(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold1 = 128;
            int threshold2 = 64;
            try
            {
                getAverage(b);
                int ave_color = (color[0] + color[1] + color[2]) / 3;
                // Example: ave_color 150 gives an upper limit of 105 and a lower limit of 15. If
                // getAverage failed, ave_color is 128 and the limits are 89 and 12.
                threshold1 = (ave_color * 7) / 10;
                threshold2 = ave_color / 10;

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        // Continuing with limits 15 and 105, a mean of 60 stays gray 60, while a
                        // mean of 105 or of 10 turns white.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }   //F21

        /// <summary>
        /// Same as F21_Light_1_7 with a narrower band, from two tenths to six tenths of ave_color,
        /// both exclusive.
        /// </summary>
        public static unsafe Boolean F22_Light_2_6(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold1 = 128;
            int threshold2 = 64;
            try
            {
                getAverage(b);
                int ave_color = (color[0] + color[1] + color[2]) / 3;
                // Example: ave_color 150 gives limits 90 and 30; a dark image with ave_color 40
                // gives 24 and 8.
                threshold1 = (ave_color * 6) / 10;
                threshold2 = (ave_color * 2) / 10;

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        // With limits 30 and 90, a mean of 50 is kept as gray 50 and a mean of 90
                        // turns white.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }//F22

        /// <summary>
        /// Band of seven tenths to thirteen tenths of ave_color, both exclusive, which keeps pixels
        /// near the image's own average brightness.
        /// </summary>
        public static unsafe Boolean F23_Light_7_13(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold1 = 128;
            int threshold2 = 64;
            try
            {
                getAverage(b);
                int ave_color = (color[0] + color[1] + color[2]) / 3;
                // Thirteen tenths can exceed 255: ave_color 220 gives an upper limit of 286, so
                // every mean above the lower limit of 154 is kept. Example: ave_color 150 gives
                // limits 195 and 105.
                threshold1 = (ave_color * 13) / 10;
                threshold2 = (ave_color * 7) / 10;

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        // With limits 105 and 195, means 106 through 194 keep their gray and all
                        // others turn white.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }//F23

        /// <summary>
        /// Band from one tenth of ave_color up to ave_color itself, both exclusive, which keeps
        /// pixels darker than the image average but not the darkest tenth.
        /// </summary>
        public static unsafe Boolean F24_Light_1_10(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;
            int threshold1 = 128;
            int threshold2 = 64;
            try
            {
                getAverage(b);
                int ave_color = (color[0] + color[1] + color[2]) / 3;
                // Ten tenths equals ave_color itself. Example: ave_color 150 gives an upper limit
                // of 150 and a lower limit of 15.
                threshold1 = (ave_color * 10) / 10;
                threshold2 = ave_color / 10;

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;

                        // With limits 15 and 150, means 16 through 149 are kept.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }//F24

        /// <summary>
        /// Marks pixels whose mean lies far from mid-gray. Each mean is turned into a doubled
        /// distance from the middle, and pixels scoring above 10 become black while the rest become
        /// white.
        /// </summary>
        public static unsafe Boolean F25_FD2(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;


            try
            {
                // Scores run from 0 to 254, all below 255, so the outcome is decided by
                // threshold1.
                int threshold2 = 255;
                int threshold1 = 10;
                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;
                        int final = 0;
                        // 128 and 127 both score 0, and 0 and 255 both score 254, so dark and
                        // light extremes are treated alike.
                        if (ave >= 128)
                        {
                            final = (ave - 128) * 2;
                        }
                        else
                        {
                            final = (127 - ave) * 2;
                        }
                        ave = final;

                        // Example: mean 100 scores 54 and becomes black; mean 133 scores 10, not
                        // above 10, and becomes white. Overall, means of 121 or lower and 134 or
                        // higher turn black.
                        if (ave < threshold2 && ave > threshold1)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = 0;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }  //FD2

        /// <summary>
        /// Same distance scoring as F25_FD2 with a lower limit of 65, so only pixels well away from
        /// mid-gray turn black.
        /// </summary>
        public static unsafe Boolean F26_FD1(Bitmap b)
        {
            // access image data
            BitmapData bitmapData;


            try
            {
                int threshold2 = 255;
                int threshold1 = 65;
                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;
                        int final = 0;
                        if (ave >= 128)
                        {
                            final = (ave - 128) * 2;
                        }
                        else
                        {
                            final = (127 - ave) * 2;
                        }
                        ave = final;

                        // A score of at least 66 is needed, so means of 94 or lower and 161 or
                        // higher turn black. Example: mean 94 scores 66 and is black; means 95 and
                        // 160 both score 64 and are white.
                        if (ave < threshold2 && ave > threshold1)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = 0;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }  //FD1



        //****************************Direct Filtering***

        public static unsafe Boolean F27_MFilter(Bitmap b)
        {





            // access image data
            BitmapData bitmapData;
            // Same average-centred shift and exclusive 0 to 127 band as F14_M1. A pixel is kept as
            // its shifted gray when it lies between 2 and 127 levels below the image average.
            try
            {
                int threshold1 = 127;
                int threshold2 = 0;
                // Must finish before the lock below, because it takes its own lock on the same
                // bitmap.
                getAverage(b);
                int ave_color = (color[0] + color[1] + color[2]) / 3;
                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;
                        //final average
                        if (ave_color > 128)
                        {
                            // ave + 128 - ave_color in both branches. Example: ave_color 200 moves
                            // a mean of 250 to 178 and a mean of 150 to 78.
                            ave = ave - (ave_color - 128);
                        }
                        else
                        {
                            ave = ave + 128 - ave_color;
                        }
                        // Continuing the example, 178 turns white and 78 is kept as gray 78.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }       //MFilter 0-127

        /// <summary>
        /// Average-centred shift with an exclusive band of 50 to 100, so kept pixels lie 29 to 77
        /// levels below the image average.
        /// </summary>
        public static unsafe Boolean F28_MFilter_50_100(Bitmap b)
        {





            // access image data
            BitmapData bitmapData;
            try
            {
                int threshold1 = 100;
                int threshold2 = 50;
                // Runs before LockBits and supplies ave_color through the shared color array.
                getAverage(b);
                int ave_color = (color[0] + color[1] + color[2]) / 3;
                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;
                        //final average
                        if (ave_color > 128)
                        {
                            ave = ave - (ave_color - 128);
                        }
                        else
                        {
                            ave = ave + 128 - ave_color;
                        }
                        // Example: with ave_color 128 the shift is zero, so means 51 to 99 are
                        // kept unchanged and everything else turns white.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }  //MFilter 50-100

        /// <summary>
        /// Average-centred shift with an exclusive band of 60 to 120, the same band as
        /// F13_M1_60_120.
        /// </summary>
        public static unsafe Boolean F29_MFilter_60_120(Bitmap b)
        {





            // access image data
            BitmapData bitmapData;
            try
            {
                int threshold1 = 120;
                int threshold2 = 60;
                // Runs before the lock for the same reason as in the other average-centred
                // filters.
                getAverage(b);
                int ave_color = (color[0] + color[1] + color[2]) / 3;
                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        ave = (red + green + blue) / 3;
                        //final average
                        if (ave_color > 128)
                        {
                            ave = ave - (ave_color - 128);
                        }
                        else
                        {
                            ave = ave + 128 - ave_color;
                        }
                        // Example with ave_color 90: means 50 and 30 shift to 88 and 68 and are
                        // kept; mean 20 shifts to 58 and turns white.
                        if (ave < threshold1 && ave > threshold2)
                        {
                            //fore color
                            ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        }
                        else
                        {
                            //white
                            ptr[0] = ptr[1] = ptr[2] = 255;
                        }
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }  //MFilter 60-120

        //******************************************
        //     RED : 0
        //     GREEN : 1
        //     BLUE : 2
        //******************************************

        //F30 Design
        public static unsafe Boolean F30_Average(Bitmap b, abmImageProcessLayerThresholdParameter fp)
        {
            // access image data
            BitmapData bitmapData;
            // Per-channel stretch followed by per-channel range selection driven by fp. After
            // getAverage, each channel is remapped by a two-segment line that sends 0 to 0, that
            // channel's image average to 128 and 255 to 255. The remapped channels are then kept,
            // inverted or ignored according to their fp mode and averaged into one gray.
            // threshold1 is used only in the fallback when every channel is ignored.
            int threshold1 = 128;
            try
            {

                // Must complete before the LockBits below; it fills color, which the curves read
                // as the pivot of each channel.
                getAverage(b);

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];

                        // Each channel result starts at white and stays white when its mode is
                        // neither 0 nor 1.
                        int r = 255;
                        int g = 255;
                        int b1 = 255;


                        // Defaults to the raw value, which remains when a guard below skips the
                        // division.
                        int r_curve = red;
                        int g_curve = green;
                        int b_curve = blue;

                        // Calculating CurveLine
                        if (red <= color[0])
                        {
                            if (color[0] > 0)
                            {
                                // Lower segment maps 0..color[0] onto 0..128. Example: with
                                // average red 100, a red of 50 gives 64. The guard avoids dividing
                                // by zero when the average is 0, in which case red can only be 0
                                // here.
                                r_curve = red * 128 / color[0];
                            }
                        }
                        else
                        {
                            if (color[0] < 255)
                            {
                                // Upper segment maps color[0]..255 onto 128..255. Example: with
                                // average 100, a red of 200 gives 128 + 100 * 127 / 155 = 128 + 81
                                // = 209. Both segments stay within 0 to 255, so the byte cast
                                // keeps the value.
                                r_curve = 128 + (red - color[0]) * 127 / (255 - color[0]);
                            }
                        }
                        red = (byte)r_curve;

                        if (green <= color[1])
                        {
                            if (color[1] > 0)
                            {
                                // Green uses the same two-segment curve, pivoting on the green
                                // average.
                                g_curve = green * 128 / color[1];
                            }
                        }
                        else
                        {
                            if (color[1] < 255)
                            {
                                g_curve = 128 + (green - color[1]) * 127 / (255 - color[1]);
                            }
                        }
                        green = (byte)g_curve;

                        if (blue <= color[2])
                        {
                            if (color[2] > 0)
                            {
                                // Blue likewise, pivoting on the blue average.
                                b_curve = blue * 128 / color[2];
                            }
                        }
                        else
                        {
                            if (color[2] < 255)
                            {
                                b_curve = 128 + (blue - color[2]) * 127 / (255 - color[2]);
                            }
                        }
                        blue = (byte)b_curve;

                        // With mode 0, the remapped red is kept when it lies within fp.r1 to fp.r2
                        // inclusive; otherwise white is used.
                        if (fp.r3 == 0)
                        {
                            if (red >= fp.r1 && red <= fp.r2)
                            {
                                r = red;
                            }
                            else
                            {
                                r = 255;
                            }
                        }
                        else if (fp.r3 == 1)
                        {
                            if (red >= fp.r1 && red <= fp.r2)
                            {
                                // Mode 1 applies the same inclusive range test but keeps the
                                // negative, so a remapped red of 64 inside the range gives 191.
                                r = 255 - red;
                            }
                            else
                            {
                                r = 255;
                            }
                        }

                        // Green follows the same two modes with its own fp fields.
                        if (fp.g3 == 0)
                        {
                            if (green >= fp.g1 && green <= fp.g2)
                            {
                                g = green;
                            }
                            else
                            {
                                g = 255;
                            }
                        }
                        else if (fp.g3 == 1)
                        {
                            if (green >= fp.g1 && green <= fp.g2)
                            {
                                g = 255 - green;
                            }
                            else
                            {
                                g = 255;
                            }
                        }
                        // Blue follows the same two modes with its own fp fields.
                        if (fp.b3 == 0)
                        {
                            if (blue >= fp.b1 && blue <= fp.b2)
                            {
                                b1 = blue;
                            }
                            else
                            {
                                b1 = 255;
                            }
                        }
                        else if (fp.b3 == 1)
                        {
                            if (blue >= fp.b1 && blue <= fp.b2)
                            {
                                b1 = 255 - blue;
                            }
                            else
                            {
                                b1 = 255;
                            }
                        }

                        // Get Average 
                        int n = 0;
                        int final = 0;

                        // Any mode other than 2 counts the channel, including values other than 0
                        // and 1, which contribute the white they were initialised with.
                        if (fp.r3 != 2)
                        {
                            final += r;
                            n++;
                        }
                        if (fp.g3 != 2)
                        {
                            final += g;
                            n++;
                        }
                        if (fp.b3 != 2)
                        {
                            final += b1;
                            n++;
                        }

                        // With all three modes at 2 there is nothing to average. The mean of the
                        // remapped channels is compared against 128 instead: below 128 gives that
                        // gray, otherwise white.
                        if (n == 0)
                        {
                            //average
                            final = (red + green + blue) / 3;

                            if (final < threshold1)
                            {
                                ptr[0] = ptr[1] = ptr[2] = (Byte)final;
                            }
                            else
                            {
                                //white
                                ptr[0] = ptr[1] = ptr[2] = 255;
                            }

                        }
                        else
                        {
                            // Integer mean of the counted channels. Example: red kept at 80, green
                            // excluded with mode 2, and blue inverted from 150 to 105 give (80 +
                            // 105) / 2 = 92 in all three bytes. Each term is 0 to 255, so the mean
                            // fits a byte.
                            final = final / n;
                            ptr[0] = ptr[1] = ptr[2] = (Byte)final;
                        }

                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }    //F30

        //******************************************
        //     RED : 0
        //     GREEN : 1
        //     BLUE : 2
        //******************************************

        //F31 Design
        public static unsafe Boolean F31_Customized(Bitmap b, abmImageProcessLayerThresholdParameter fp)
        {

            // access image data
            BitmapData bitmapData;
            // Applies the same per-channel range selection as F30_Average directly to the raw
            // bytes, with no getAverage call and no average-centred curves. Each channel is kept,
            // inverted or ignored according to its fp mode, and the counted channels are averaged
            // into one gray.
            int threshold1 = 128;
            try
            {


                // No average is needed first, so the bitmap is locked straight away.
                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;

                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];

                        // Results default to white, the value used for a channel outside its range
                        // or with a mode other than 0, 1 or 2.
                        int r = 255;
                        int g = 255;
                        int b1 = 255;

                        if (fp.r3 == 0)
                        {
                            // Inclusive range test on the raw red byte. Example: with fp.r1 40 and
                            // fp.r2 160, reds of 40 and 160 are kept, but 39 gives white.
                            if (red >= fp.r1 && red <= fp.r2)
                            {
                                r = red;
                            }
                            else
                            {
                                r = 255;
                            }
                        }
                        else if (fp.r3 == 1)
                        {
                            if (red >= fp.r1 && red <= fp.r2)
                            {
                                // Example: a red of 100 inside the range is stored as 155.
                                r = 255 - red;
                            }
                            else
                            {
                                r = 255;
                            }
                        }

                        // Green is handled the same way, using fp.g1, fp.g2 and fp.g3.
                        if (fp.g3 == 0)
                        {
                            if (green >= fp.g1 && green <= fp.g2)
                            {
                                g = green;
                            }
                            else
                            {
                                g = 255;
                            }
                        }
                        else if (fp.g3 == 1)
                        {
                            if (green >= fp.g1 && green <= fp.g2)
                            {
                                g = 255 - green;
                            }
                            else
                            {
                                g = 255;
                            }
                        }
                        // Blue is handled the same way, using fp.b1, fp.b2 and fp.b3.
                        if (fp.b3 == 0)
                        {
                            if (blue >= fp.b1 && blue <= fp.b2)
                            {
                                b1 = blue;
                            }
                            else
                            {
                                b1 = 255;
                            }
                        }
                        else if (fp.b3 == 1)
                        {
                            if (blue >= fp.b1 && blue <= fp.b2)
                            {
                                b1 = 255 - blue;
                            }
                            else
                            {
                                b1 = 255;
                            }
                        }

                        // Get the Average 
                        int n = 0;
                        int final = 0;

                        // n counts the channels whose mode is not 2 and becomes the divisor below;
                        // it ranges from 0 to 3.
                        if (fp.r3 != 2)
                        {
                            final += r;
                            n++;
                        }
                        if (fp.g3 != 2)
                        {
                            final += g;
                            n++;
                        }
                        if (fp.b3 != 2)
                        {
                            final += b1;
                            n++;
                        }

                        // Fallback when every mode is 2: the plain mean of the raw bytes is kept
                        // below 128, otherwise the pixel turns white.
                        if (n == 0)
                        {
                            //average
                            final = (red + green + blue) / 3;

                            if (final < threshold1)
                            {
                                ptr[0] = ptr[1] = ptr[2] = (Byte)final;
                            }
                            else
                            {
                                //white
                                ptr[0] = ptr[1] = ptr[2] = 255;
                            }

                        }
                        else
                        {
                            // Example: red 30 kept, green 200 outside its range and so 255, blue
                            // excluded: (30 + 255) / 2 = 142.
                            final = final / n;
                            ptr[0] = ptr[1] = ptr[2] = (Byte)final;
                        }

                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());

                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }   // F31 Customized


        //Brighten the existing 
        public static unsafe Boolean Brighten(Bitmap b)
        {
            // access image data
            try
            {
                // Adds 50 to every color byte, blue, green and red alike, and caps each result at
                // 255. Row padding is skipped by walking Width * 3 bytes per row and then adding
                // nOffset. It reports the same completion text as the threshold filters.
                BitmapData bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                int t;
                // Example: a byte of 100 becomes 150, while 230 would be 280 and is capped to 255.
                const int brightenAmount = 50;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                // Counts bytes rather than pixels, because the inner loop steps one byte at a
                // time.
                int nWidth = b.Width * 3;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < nWidth; ++x)
                    {
                        // The sum is computed in an int, so it can exceed 255 before the cap
                        // instead of wrapping around in a byte.
                        t = *ptr + brightenAmount;
                        if (t < 0) t = 0;
                        if (t > 255) t = 255;
                        *ptr = (byte)t;

                        ++ptr;
                    }
                    ptr += nOffset;
                }
                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());
                return false;
            }

            setMessage("Threshold Filter Completed!\n");
            return true;
        }


        //Contract
        public static unsafe Boolean GrayScaleFilter(Bitmap b)
        {
            // Converts every pixel to its weighted luma gray (0.299 red, 0.587 green, 0.114 blue)
            // with no threshold, storing the truncated result in all three bytes.
            BitmapData bitmapData;
            try
            {

                bitmapData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = bitmapData.Stride;
                IntPtr Scan0 = bitmapData.Scan0;
                Byte* ptr = (byte*)(void*)Scan0;
                int nOffset = stride - b.Width * 3;
                byte red, green, blue;
                int ave;
                for (int y = 0; y < b.Height; ++y)
                {
                    for (int x = 0; x < b.Width; ++x)
                    {
                        blue = ptr[0];
                        green = ptr[1];
                        red = ptr[2];
                        // Example: (255, 0, 0) gives 76.245, stored as 76; (0, 0, 255) gives
                        // 29.07, stored as 29.
                        ave = (int)((0.299) * red + (0.587) * green + (0.114) * blue);
                        ptr[0] = ptr[1] = ptr[2] = (Byte)ave;
                        ptr += 3;
                    }
                    ptr += nOffset;
                }

                b.UnlockBits(bitmapData);
            }     // try
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return false;
            }
            catch (Exception e)
            {
                setMessage(e.ToString());
                return false;
            }
            // Reports the same completion text as the threshold filters, so callers cannot tell
            // from the message which filter ran.
            setMessage("Threshold Filter Completed!\n");
            return true;
        }



        //Contract
        private static void setMessage(String s)
        {
            // A single shared slot: each call replaces the previous text, and every filter reports
            // through here.
            message = s;
        }

        //Contract
        public static String getMessage()
        {
            // Returns the text from the most recent filter call, which is the full exception text,
            // the pixel-format notice or the completion notice; it is empty before any filter has
            // run.
            return message;
        }





        //Contract
        public static Point PixelSize(Bitmap b)
        {
            // Asks for the bounds in pixel units and truncates width and height to int.
            // F01_Dark128 uses the result as its loop limits, with X as the width and Y as the
            // height.
            GraphicsUnit units = GraphicsUnit.Pixel;
            RectangleF bounds = b.GetBounds(ref units);

            return new Point((int)bounds.Width, (int)bounds.Height);


        }






    } //End of Class ColorMaskFilter
}
