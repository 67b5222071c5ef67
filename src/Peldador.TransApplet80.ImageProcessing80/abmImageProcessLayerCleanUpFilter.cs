/*
 * Removes isolated dark specks from a grey pixel buffer. setPixels stores the buffer, its size and
 * a same-length mark array, and sets status. getPixels then runs the clean-up chosen by a code
 * from 1 to 30 and returns mark as the result, or null when the code is unknown, status is false
 * or the pass throws. Codes 1–18 use a square ring test in fCleanUp, and codes 19–30 call
 * fCleanUpCircular, inherited from the base class. Each square pass fills mark with a keep flag
 * and zeroes the inside of every window whose border holds at most cut dark pixels. It then turns
 * zeroes into white 255 and copies the source everywhere else.
 */
namespace Peldador.TransApplet80.ImageProcessing80
{
    class abmImageProcessLayerCleanUpFilter : abmImageProcessLayerCleanUpFilterCircular
    {

        public abmImageProcessLayerCleanUpFilter()
        {
        }

        public bool setPixels(byte[] pixData1, int w, int h)
        {

            // A null buffer returns false before any field is touched, so status and the previous
            // buffer stay as they were.
            if (pixData1 == null)
            {
                return false;
            }

            // The caller's array is kept by reference. The square passes here only read it, and
            // all their output goes to mark.
            pixels = pixData1;

            // A fresh mark array is made per call, so an array returned by an earlier getPixels is
            // not overwritten for the next image.
            mark = new byte[pixels.Length];

            width = w;
            height = h;
            // Status is true only if the buffer holds at least w*h entries. Example: w = 4, h = 3
            // needs 12 entries, so a length of 10 gives false and every later getPixels returns
            // null.
            if (w * h > pixels.Length)
            {
                status = false;
            }
            else
            {
                status = true;
            }

            return status;
        }

        ///////////////////////////////
        public byte[] getPixels(int cleanUpFilterCode)
        {
            // The returned array is the mark field itself, and a second getPixels call on the same
            // instance refills it.
            if (cleanUpFilter1(cleanUpFilterCode) == true)
            {
                return mark;
            }

            return null;

        }

        private bool cleanUpFilter1(int Code)
        {
            // Without a successful setPixels nothing runs, and the caller gets null.
            if (!status)
            {
                return false;
            }

            bool b = false;



            // Codes 1–18 pick the square border test and 19–30 the circular one, each with a fixed
            // window half-size m and dark-pixel limit cut. Any code outside 1–30, 0 included,
            // leaves b false.
            if (Code == 1)  { b = f1(); }
            else if (Code == 2) { b = f2(); }
            else if (Code == 3) { b = f3(); }
            else if (Code == 4) { b = f4(); }
            else if (Code == 5) { b = f5(); }
            else if (Code == 6) { b = f6(); }
            else if (Code == 7) { b = f7(); }
            else if (Code == 8) { b = f8(); }
            else if (Code == 9) { b = f9(); }
            else if (Code == 10) { b = f10(); }
            else if (Code == 11) { b = f11(); }
            else if (Code == 12) { b = f12(); }
            else if (Code == 13) { b = f13(); }
            else if (Code == 14) { b = f14(); }
            else if (Code == 15) { b = f15(); }
            else if (Code == 16) { b = f16(); }
            else if (Code == 17) { b = f17(); }
            else if (Code == 18) { b = f18(); }
            else if (Code == 19) { b = f19(); }
            else if (Code == 20) { b = f20(); }
            else if (Code == 21) { b = f21(); }
            else if (Code == 22) { b = f22(); }
            else if (Code == 23) { b = f23(); }
            else if (Code == 24) { b = f24(); }
            else if (Code == 25) { b = f25(); }
            else if (Code == 26) { b = f26(); }
            else if (Code == 27) { b = f27(); }
            else if (Code == 28) { b = f28(); }
            else if (Code == 29) { b = f29(); }
            else if (Code == 30) { b = f30(); }

            if (b == false)
            {
                return false;
            }

            return b;


        }

        /// <summary>
        /// Fixed 11 × 11 form of the square test at m = 5. It reads the 40 ring pixels around (x,
        /// y) but counts only the 36 that are not corners. When none of them is dark, it zeroes
        /// mark entries inside the ring. The centre loop keeps 5 pixels from every edge so each
        /// index stays inside the image.
        /// </summary>
        private bool f1_old()
        {
            int x, y, k;

            int total;

            int k1, k2, k3, k4, k5, k6, k7, k8, k9, k10;
            int k11, k12, k13, k14, k15, k16, k17, k18, k19, k20;
            int k21, k22, k23, k24, k25, k26, k27, k28, k29, k30;
            int k31, k32, k33, k34, k35, k36, k37, k38, k39, k40;
            int m = width * height;

            try
            {
                // Every entry starts at 1, the keep flag. A 0 later marks an entry to whiten.
                for (k = 0; k < m; k++)
                {
                    mark[k] = 1;
                }

                for (y = 5; y < height - 5; y++)
                {
                    for (x = 5; x < width - 5; x++)
                    {
                        k1 = pixels[x - 5 + (y - 5) * width];
                        k2 = pixels[x - 4 + (y - 5) * width];
                        k3 = pixels[x - 3 + (y - 5) * width];
                        k4 = pixels[x - 2 + (y - 5) * width];
                        k5 = pixels[x - 1 + (y - 5) * width];
                        k6 = pixels[x + (y - 5) * width];
                        k7 = pixels[x + 1 + (y - 5) * width];
                        k8 = pixels[x + 2 + (y - 5) * width];
                        k9 = pixels[x + 3 + (y - 5) * width];
                        k10 = pixels[x + 4 + (y - 5) * width];

                        k11 = pixels[x + 5 + (y - 5) * width];

                        k12 = pixels[x - 5 + (y - 4) * width];
                        k13 = pixels[x + 5 + (y - 4) * width];

                        k14 = pixels[x - 5 + (y - 3) * width];
                        k15 = pixels[x + 5 + (y - 3) * width];

                        k16 = pixels[x - 5 + (y - 2) * width];
                        k17 = pixels[x + 5 + (y - 2) * width];

                        k18 = pixels[x - 5 + (y - 1) * width];
                        k19 = pixels[x + 5 + (y - 1) * width];

                        k20 = pixels[x - 5 + (y) * width];
                        k21 = pixels[x + 5 + (y) * width];

                        k22 = pixels[x - 5 + (y + 1) * width];
                        k23 = pixels[x + 5 + (y + 1) * width];

                        k24 = pixels[x - 5 + (y + 2) * width];

                        k25 = pixels[x + 5 + (y + 2) * width];

                        k26 = pixels[x - 5 + (y + 3) * width];
                        k27 = pixels[x + 5 + (y + 3) * width];

                        k28 = pixels[x - 5 + (y + 4) * width];
                        k29 = pixels[x + 5 + (y + 4) * width];

                        k30 = pixels[x - 5 + (y + 5) * width];
                        k31 = pixels[x - 4 + (y + 5) * width];
                        k32 = pixels[x - 3 + (y + 5) * width];
                        k33 = pixels[x - 2 + (y + 5) * width];
                        k34 = pixels[x - 1 + (y + 5) * width];
                        k35 = pixels[x + (y + 5) * width];
                        k36 = pixels[x + 1 + (y + 5) * width];
                        k37 = pixels[x + 2 + (y + 5) * width];
                        k38 = pixels[x + 3 + (y + 5) * width];
                        k39 = pixels[x + 4 + (y + 5) * width];

                        k40 = pixels[x + 5 + (y + 5) * width];

                        total = f9_assist(k2) + f9_assist(k3) + f9_assist(k4) + f9_assist(k5) + f9_assist(k6) + f9_assist(k7) + f9_assist(k8) + f9_assist(k9) + f9_assist(k10)
                            + f9_assist(k12) + f9_assist(k14) + f9_assist(k16) + f9_assist(k18) + f9_assist(k20) + f9_assist(k22) + f9_assist(k24) + f9_assist(k26) + f9_assist(k28)
                            + f9_assist(k31) + f9_assist(k32) + f9_assist(k33) + f9_assist(k34) + f9_assist(k35) + f9_assist(k36) + f9_assist(k37) + f9_assist(k38) + f9_assist(k39)
                            + f9_assist(k13) + f9_assist(k15) + f9_assist(k17) + f9_assist(k19) + f9_assist(k21) + f9_assist(k23) + f9_assist(k25) + f9_assist(k27)+f9_assist(k29) ;
                                    
                        // No dark pixel lies on the non-corner ring, so the inner block is
                        // cleared.
                        if (total == 0)
                        {
                            mark[x + (y) * width] = 0;
                            mark[x - 1 + (y) * width] = 0;
                            mark[x + 1 + (y) * width] = 0;
                            mark[x - 2 + (y) * width] = 0;
                            mark[x + 2 + (y) * width] = 0;
                            mark[x - 3 + (y) * width] = 0;
                            mark[x + 3 + (y) * width] = 0;
                            mark[x - 4 + (y) * width] = 0;
                            mark[x + 4 + (y) * width] = 0;

                            mark[x + (y - 1) * width] = 0;
                            mark[x - 1 + (y - 1) * width] = 0;
                            mark[x + 1 + (y - 1) * width] = 0;
                            mark[x - 2 + (y - 1) * width] = 0;
                            mark[x + 2 + (y - 1) * width] = 0;
                            mark[x - 3 + (y - 1) * width] = 0;
                            mark[x + 3 + (y - 1) * width] = 0;
                            mark[x - 4 + (y - 1) * width] = 0;
                            mark[x + 4 + (y - 1) * width] = 0;

                            mark[x + (y - 2) * width] = 0;
                            mark[x - 1 + (y - 2) * width] = 0;
                            mark[x + 1 + (y - 2) * width] = 0;
                            mark[x - 2 + (y - 2) * width] = 0;
                            mark[x + 2 + (y - 2) * width] = 0;
                            mark[x - 3 + (y - 2) * width] = 0;
                            mark[x + 3 + (y - 2) * width] = 0;
                            mark[x - 4 + (y - 2) * width] = 0;
                            mark[x + 4 + (y - 2) * width] = 0;

                            mark[x + (y - 3) * width] = 0;
                            mark[x - 1 + (y - 3) * width] = 0;
                            mark[x + 1 + (y - 3) * width] = 0;
                            mark[x - 2 + (y - 3) * width] = 0;
                            mark[x + 2 + (y - 3) * width] = 0;
                            mark[x - 3 + (y - 3) * width] = 0;
                            mark[x + 3 + (y - 3) * width] = 0;
                            mark[x - 4 + (y - 3) * width] = 0;
                            mark[x + 4 + (y - 3) * width] = 0;

                            mark[x + (y - 4) * width] = 0;
                            mark[x - 1 + (y - 4) * width] = 0;
                            mark[x + 1 + (y - 4) * width] = 0;
                            mark[x - 2 + (y - 4) * width] = 0;
                            mark[x + 2 + (y - 4) * width] = 0;
                            mark[x - 3 + (y - 4) * width] = 0;
                            mark[x + 3 + (y - 4) * width] = 0;
                            mark[x - 4 + (y - 4) * width] = 0;
                            mark[x + 4 + (y - 4) * width] = 0;

                            mark[x + (y + 1) * width] = 0;
                            mark[x - 1 + (y + 1) * width] = 0;
                            mark[x + 1 + (y + 1) * width] = 0;
                            mark[x - 2 + (y + 1) * width] = 0;
                            mark[x + 2 + (y + 1) * width] = 0;
                            mark[x - 3 + (y + 1) * width] = 0;
                            mark[x + 3 + (y + 1) * width] = 0;
                            mark[x - 4 + (y + 1) * width] = 0;
                            mark[x + 4 + (y + 1) * width] = 0;

                            mark[x + (y + 2) * width] = 0;
                            mark[x - 1 + (y + 2) * width] = 0;
                            mark[x + 1 + (y + 2) * width] = 0;
                            mark[x - 2 + (y + 2) * width] = 0;
                            mark[x + 2 + (y + 2) * width] = 0;
                            mark[x - 2 + (y + 2) * width] = 0;
                            mark[x + 3 + (y + 2) * width] = 0;
                            mark[x - 4 + (y + 2) * width] = 0;
                            mark[x + 4 + (y + 2) * width] = 0;

                            mark[x + (y + 3) * width] = 0;
                            mark[x - 1 + (y + 3) * width] = 0;
                            mark[x + 1 + (y + 3) * width] = 0;
                            mark[x - 2 + (y + 3) * width] = 0;
                            mark[x + 2 + (y + 3) * width] = 0;
                            mark[x - 3 + (y + 3) * width] = 0;
                            mark[x + 3 + (y + 3) * width] = 0;
                            mark[x - 4 + (y + 3) * width] = 0;
                            mark[x + 4 + (y + 3) * width] = 0;

                            mark[x + (y + 4) * width] = 0;
                            mark[x - 1 + (y + 4) * width] = 0;
                            mark[x + 1 + (y + 4) * width] = 0;
                            mark[x - 2 + (y + 4) * width] = 0;
                            mark[x + 2 + (y + 4) * width] = 0;
                            mark[x - 3 + (y + 4) * width] = 0;
                            mark[x + 3 + (y + 4) * width] = 0;
                            mark[x - 4 + (y + 4) * width] = 0;
                            mark[x + 4 + (y + 4) * width] = 0;

                        }

                    }
                }

                // Zeroed entries become 255 and the rest take the source value, so the output is
                // the image with enclosed specks painted white.
                for (k = 0; k < m; k++)
                {
                    if (mark[k] == 0)
                    {
                        mark[k] = 255;
                    }
                    else
                    {
                        mark[k] = pixels[k];
                    }
                }

                

            }
            catch
            {
                // Any exception, such as an index outside the buffer, makes the pass report
                // failure. Mark may then be partly written.
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns 1 for a dark pixel and 0 otherwise: 255 - i falls in 128..255 exactly when i is
        /// 0..127. Example: i = 100 gives 155, which is counted, while i = 128 gives 127, which is
        /// not. Byte inputs never leave 0..255, so the upper test always holds.
        /// </summary>
        private int f9_assist(int i) 
        {
            int upper=255;
            int lower=128;

            int k;
            k=255-i;
            if (k >= lower && k <= upper) { return 1; }
            return 0;
        }

        /// <summary>
        /// Counts dark pixels on the row m above the centre, from column ix - m to ix + m. That is
        /// 2m + 1 pixels, corners included.
        /// </summary>
        private int getTopEdge(int ix, int iy, int m)
        {
            int d;
            int sum;

            sum = 0;

          
            for (d = -m; d <= m; d++)
            {
                sum = sum + f9_assist(pixels[ix + d + (iy - m) * width]);
            }

            return sum;
        }
        /// <summary>
        /// Same count on the row m below the centre, corners included.
        /// </summary>
        private int getBottomEdge(int ix, int iy, int m)
        {
            int d;
            int sum;

            sum = 0;

          
            for (d = -m; d <= m; d++)
            {
                sum = sum + f9_assist(pixels[ix + d + (iy + m) * width]);
            }

            return sum;
        }
        /// <summary>
        /// Counts the column m left of the centre for rows iy - m + 1 to iy + m - 1, which is 2m -
        /// 1 pixels. The corners are left out because the top and bottom rows already hold them.
        /// The four sides together cover the full ring of 8m pixels once, which is 40 for m = 5.
        /// </summary>
        private int getLeftEdge(int ix, int iy, int m)
        {
            int d;
            int sum;

            sum = 0;

            for (d = -m + 1; d < m; d++)
            {
                sum = sum + f9_assist(pixels[ix - m + (iy + d) * width]);
            }

            return sum;
        }
        /// <summary>
        /// Right column, with the same span as getLeftEdge.
        /// </summary>
        private int getRightEdge(int ix, int iy, int m)
        {
            int d;
            int sum;

            sum = 0;

            for (d = -m + 1; d < m; d++)
            {
                sum = sum + f9_assist(pixels[ix +m + (iy + d) * width]);
            }

            return sum;
        }

        /// <summary>
        /// Zeroes mark over the (2m - 1) × (2m - 1) block strictly inside the ring, for example 9 ×
        /// 9 for m = 5. The ring pixels themselves keep their flag.
        /// </summary>
        private void setMarker(int ix, int iy, int m)
        {
            int dx;
            int dy;
            for (dx = -m + 1; dx < m; dx++)
            {
                for (dy = -m + 1; dy < m; dy++)
                {
                    mark[ix + dx + (iy + dy) * width] = 0;
                }
            }
        }

        /// <summary>
        /// Square clean-up. A window with half-size m is tested at every centre whose ring fits in
        /// the image, and if the ring holds cut or fewer dark pixels, the inside is cleared. Dark
        /// counts always come from pixels, never from mark, so overlapping windows do not affect
        /// one another and scan order does not change the result. Example: m = 3, cut = 2 checks a
        /// 24-pixel ring and whitens the 5 × 5 inside when at most 2 ring pixels are dark. When
        /// width or height is at most 2m, no centre qualifies and the output is a plain copy of the
        /// source.
        /// </summary>
        private bool fCleanUp(int m, int cut)
        {
            int top, bottom, right, left, t;

            try
            {

                // Reset to the keep flag on each call, so marks from an earlier code do not carry
                // over. Entries past width*height in a longer buffer are never written and stay 0.
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        mark[x + y * width] = 1;
                    }
                }


                // Centres run from m to size - m - 1, which keeps every ring and marker index
                // inside the width × height area.
                for (int y = m; y < height - m; y++)
                {
                    for (int x = m; x < width - m; x++)
                    {
                        top = getTopEdge(x, y, m);
                        left = getLeftEdge(x, y, m);
                        right = getRightEdge(x, y, m);
                        bottom = getBottomEdge(x, y, m);
                        t = top + left + right + bottom;
                        // A cut of 0 needs an entirely light ring. Larger values allow a few dark
                        // ring pixels, so more areas get whitened.
                        if (t <= cut)
                        {
                            setMarker(x, y, m);
                        }
                    }
                }

                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Zeroed entries become white, and kept entries copy the source, so
                        // untouched pixels pass through unchanged.
                        if (mark[x + y * width] == 0)
                        {
                            mark[x + y * width] = 255;
                        }
                        else
                        {
                            mark[x + y * width] = pixels[x + y * width];
                        }
                    }
                }


            }
            catch
            {
                // Exceptions turn into false, which makes getPixels return null.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Square test with a 40-pixel ring around a 9 × 9 inside and a dark limit of 0. f7 uses
        /// the same pair.
        /// </summary>
        private bool f1()
        {
            int cut=0;
            int m=5;

            return fCleanUp(m, cut);

        }
        /// <summary>
        /// m = 7 gives a 56-pixel ring and a 13 × 13 inside.
        /// </summary>
        private bool f2()
        {
            int cut=0;
            int m=7;

            return fCleanUp(m, cut);

        }
        /// <summary>
        /// m = 9 gives a 72-pixel ring and a 17 × 17 inside.
        /// </summary>
        private bool f3()
        {
            int cut=0;
            int m=9;

            return fCleanUp(m, cut);

        }
        /// <summary>
        /// m = 3 gives a 24-pixel ring and a 5 × 5 inside. f4, f5 and f6 allow 0, 2 and 4 dark ring
        /// pixels.
        /// </summary>
        private bool f4()
        {
            int cut = 0;
            int m = 3;

            return fCleanUp(m, cut);

        }
        private bool f5()
        {
            int cut = 2;
            int m = 3;

            return fCleanUp(m, cut);

        }
        private bool f6()
        {
            int cut = 4;
            int m = 3;

            return fCleanUp(m, cut);

        }
        private bool f7()
        {
            // Codes 7–18 step m through 5, 7, 9 and 11. For each m, the three limits are 0, (m +
            // 1) / 2 and m + 1 dark ring pixels, for example 0, 4 and 8 for m = 7.
            int cut = 0;
            int m = 5;

            return fCleanUp(m, cut);

        }
        private bool f8()
        {
            int cut = 3;
            int m = 5;

            return fCleanUp(m, cut);

        }
        private bool f9()
        {
            int cut = 6;
            int m = 5;

            return fCleanUp(m, cut);

        }
        private bool f10()
        {
            int cut = 0;
            int m = 7;

            return fCleanUp(m, cut);

        }
        private bool f11()
        {
            int cut = 4;
            int m = 7;

            return fCleanUp(m, cut);

        }
        private bool f12()
        {
            int cut = 8;
            int m = 7;

            return fCleanUp(m, cut);

        }
        private bool f13()
        {
            int cut = 0;
            int m = 9;

            return fCleanUp(m, cut);

        }
        private bool f14()
        {
            int cut = 5;
            int m = 9;

            return fCleanUp(m, cut);

        }
        private bool f15()
        {
            int cut = 10;
            int m = 9;

            return fCleanUp(m, cut);

        }
        private bool f16()
        {
            // m = 11 gives an 88-pixel ring and a 21 × 21 inside, the largest window. A centre
            // must lie at least 11 pixels from each edge.
            int cut = 0;
            int m = 11;

            return fCleanUp(m, cut);

        }
        private bool f17()
        {
            int cut = 6;
            int m = 11;

            return fCleanUp(m, cut);

        }
        private bool f18()
        {
            int cut = 12;
            int m = 11;

            return fCleanUp(m, cut);

        }
        ///////////////////////
        private bool f19()
        {
            // Codes 19–30 repeat the (m, cut) pairs of codes 7–18 but call the inherited
            // fCleanUpCircular instead of the square test.
            int cut = 0;
            int m = 5;

            return fCleanUpCircular(m, cut);

        }
        private bool f20()
        {
            int cut = 3;
            int m = 5;

            return fCleanUpCircular(m, cut);

        }
        private bool f21()
        {
            int cut = 6;
            int m = 5;

            return fCleanUpCircular(m, cut);

        }
        private bool f22()
        {
            int cut = 0;
            int m = 7;

            return fCleanUpCircular(m, cut);

        }
        private bool f23()
        {
            int cut = 4;
            int m = 7;

            return fCleanUpCircular(m, cut);

        }
        private bool f24()
        {
            int cut = 8;
            int m = 7;

            return fCleanUpCircular(m, cut);

        }
        private bool f25()
        {
            int cut = 0;
            int m = 9;

            return fCleanUpCircular(m, cut);

        }
        private bool f26()
        {
            int cut = 5;
            int m = 9;

            return fCleanUpCircular(m, cut);

        }
        private bool f27()
        {
            int cut = 10;
            int m = 9;

            return fCleanUpCircular(m, cut);

        }
        private bool f28()
        {
            int cut = 0;
            int m = 11;

            return fCleanUpCircular(m, cut);

        }
        private bool f29()
        {
            int cut = 6;
            int m = 11;

            return fCleanUpCircular(m, cut);

        }
        private bool f30()
        {
            // Largest circular setting, m = 11 with a limit of 12, the same pair as the square
            // f18.
            int cut = 12;
            int m = 11;

            return fCleanUpCircular(m, cut);

        }
        
    }
}
