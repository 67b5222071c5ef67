/*
 * Converts between a bitmap and a flat greyscale byte array holding one byte per pixel, row by
 * row. getPixels averages each pixel's three colour bytes into that array, and setPixels writes
 * each array byte back into all three channels of the bitmap. When getPixels fails, it stores a
 * text in a shared static field that getMessage returns.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;

namespace Peldador.TransApplet80.ImageProcessing80
{
    internal class PixelGrabber
    {
        /// <summary>
        /// Holds the last failure text from getPixels; it is null until one occurs, and setPixels
        /// never changes it.
        /// </summary>
        private static String message;

        public PixelGrabber()
        {
           
        }

        /// <summary>
        /// Returns the greyscale bytes, or null after storing a failure message.
        /// </summary>
        public static unsafe byte[] getPixels(Bitmap b )
        {
            byte[] byArray;
            try
            {
                BitmapData bData =  b.LockBits( new Rectangle(0,0,b.Width,b.Height),
                                      ImageLockMode.ReadWrite,
                                      System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                /* get image stride */
                int stride = bData.Stride;
                /* get the address of the first line */
                IntPtr Scan0 = bData.Scan0;

                // This is the count of padding bytes at each row's end, since rows may be longer
                // than three bytes per pixel; for example, a width of 5 gives 15 pixel bytes in a
                // 16-byte stride, so the padding is 1.
                int nOffset = stride - b.Width * 3;

                byArray = new byte[ b.Height * b.Width ];

                int nWidth = b.Width;
                int nHeight = b.Height;
                int row, col;
                unsafe
                {
                    /* find start pixel */
                    byte* p = (byte*)(void*)Scan0;
                    byte red,green,blue;
                    int grey;


                    for (row = 0; row < nHeight; ++row)
                    {
                        for (col = 0; col < nWidth; ++col)
                        {
                            // In 24bpp data the bytes are laid out blue, green, red.
                            blue = p[0];
                            green = p[1];
                            red = p[2];
                            // Integer division truncates, so red 200, green 100 and blue 30 give
                            // 330/3 = 110.
                            grey = (red + green + blue)/3;
                            byArray[col + row * nWidth] = (byte)grey;
                            p += 3;

                        }
                        // Skips the row padding so p lands on the first pixel of the next row.
                        p += nOffset;
                    }
                }
                b.UnlockBits(bData);
            }
            catch (ArgumentException)
            {
                setMessage("Pixel Format Requirement:  24 bpp RGB Model\n");
                return null;
            }
            catch(Exception ex)
            {
                setMessage(ex.ToString() );
                return null;
            }
            
            return byArray;
        }

        /// <summary>
        /// Returns false instead of throwing on any failure.
        /// </summary>
        public static unsafe bool setPixels(Bitmap b, byte[] pixelData)
        {
            try
            {
                BitmapData bData = b.LockBits( new Rectangle(0, 0, b.Width, b.Height), 
                                               ImageLockMode.ReadWrite,
                                               System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                /* get image stride */
                int stride = bData.Stride;
                /* get the address of the first line */
                IntPtr Scan0 = bData.Scan0;

                int nOffset = stride - b.Width * 3; /* 0-3 bytes of padding for 4 byte alignment */

                byte grey;
                int nWidth = b.Width;
                int nHeight = b.Height;
                int row,col;
                unsafe
                {
               
                    /* find start pixel */
                    unsafe
                    {
                        byte* p = (byte*)(void*)Scan0;
                        for (row = 0; row < nHeight; ++row)
                        {
                            for (col = 0; col < nWidth; ++col)
                            {
                                // pixelData needs at least Width*Height entries; a shorter array
                                // throws inside the loop, and the method returns false.
                                grey = pixelData[col + row * nWidth];

                                // Equal channels make the pixel a shade of grey.
                                p[0] = p[1] = p[2] = grey;

                                p += 3;

                            }
                            p += nOffset;
                        }
                    }
                }
                b.UnlockBits(bData);
            }
            catch 
            {
                return false;
            }
            return true;
        }
        private static void setMessage( String s )
        {
            message = s;
        }
        /// <summary>
        /// Returns the message left by the most recent getPixels failure.
        /// </summary>
        public static String getMessage()
        {
            return message;
        }
    }
}
