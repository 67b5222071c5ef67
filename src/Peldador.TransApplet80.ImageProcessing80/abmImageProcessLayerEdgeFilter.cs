/*
 * Turns a single-channel 8-bit image, stored row by row as width*height bytes, into an edge or
 * texture map picked by a numeric code. A caller first passes the source bytes and size to
 * setPixels, which also allocates an output buffer of the same length; getPixels then sends the
 * code to one of nineteen filters and afterwards runs edge2 to fill the outer two-pixel frame.
 * None of the dispatched filters writes to the source array: each reads it and writes only into
 * the shared output buffer. Codes 1–8 and 15–19 rewrite the interior and then stretch it toward
 * 0–255. Codes 9–14 only stamp a fixed value onto blocks whose surrounding ring passes a
 * brightness test, and leave every other output byte as it was.
 */
using System;

namespace Peldador.TransApplet80.ImageProcessing80
{
    /// <summary>
    /// State lives between calls. The source reference and size are set once by setPixels, and
    /// every getPixels call writes into the same output array, so results from one call stay in any
    /// output bytes the next filter does not overwrite.
    /// </summary>
    class abmImageProcessLayerEdgeFilter
    {
        /// <summary>
        /// Row stride for every index of the form x + y * width; it is not checked against the
        /// array length.
        /// </summary>
        private int width;
        /// <summary>
        /// Number of rows. Together with width it sets the loop bounds of every filter, and the
        /// array must hold at least width * height bytes.
        /// </summary>
        private int height;
        /// <summary>
        /// The caller's source array itself, stored by reference, so the caller's later changes to
        /// it are seen by the next getPixels call.
        /// </summary>
        private byte[] pixels;
        /// <summary>
        /// Output buffer, one byte per source byte. It is freshly zeroed by each setPixels and
        /// reused by every getPixels until the next setPixels.
        /// </summary>
        private byte[] pixels1;
        /// <summary>
        /// Leaves every field at its default, so setPixels must run before getPixels. Otherwise the
        /// output is null, edge2 throws and catches the error, and getPixels returns null.
        /// </summary>
        public abmImageProcessLayerEdgeFilter()
        {

        }
        /// <summary>
        /// A null array is rejected with false and the previous state is kept; w and h are taken as
        /// given, without checking them against the array length.
        /// </summary>
        public Boolean setPixels(byte[] pixData1, int w, int h)
        {
            if (pixData1 == null) return false;
            pixels = pixData1;
            // Allocating here instead of in getPixels means the output starts as all zeros only
            // for the first call after each setPixels.
            pixels1 = new byte[pixels.Length];
            width = w;
            height = h;
            return true;
        }
        /// <summary>
        /// Returns the instance's own output array rather than a copy, so a caller holding the
        /// result from an earlier call sees its contents overwritten by the next call.
        /// </summary>
        public byte[] getPixels(int edgeFilterCode)
        {
            edgeFileter1(edgeFilterCode);
            return pixels1;
        }


        /// <summary>
        /// Saturating conversion: for example -5 becomes 0, 300 becomes 255 and 128 stays 128, so
        /// arithmetic results never wrap around when stored as bytes.
        /// </summary>
        private byte intToByte(int x)
        {
            if (x >= 255)
                return 255;
            if (x < 0)
                return 0;
            return (Byte)x;
        }

        /// <summary>
        /// Each code from 1 to 19 selects one filter, and any other value runs none; edge2 runs in
        /// every case. The Boolean each filter returns is ignored, so a filter that failed part way
        /// still hands back its partly written buffer.
        /// </summary>
        private void edgeFileter1(int Code)
        {
            if (Code == 1) f01();
            if (Code == 2) f02();
            if (Code == 3) f03();
            if (Code == 4) f04();
            if (Code == 5) f05();
            if (Code == 6) f06();
            if (Code == 7) f07();
            if (Code == 8) f08();
            if (Code == 9) f09();
            if (Code == 10) f10();
            if (Code == 11) f11();
            if (Code == 12) f12();
            if (Code == 13) f13();
            if (Code == 14) f14();
            if (Code == 15) f15();
            if (Code == 16) f16();
            if (Code == 17) f17();
            if (Code == 18) f18();
            if (Code == 19) f19();
            // Filters write only pixels that have a full neighbourhood, so this pass replaces the
            // outer two rows and columns by copying inward values outward.
            edge2();
        }
        /// <summary>
        /// Equal-weight 3x3 gradient (Prewitt kernels). The magnitude of each interior pixel is
        /// written to the output, and then the whole interior is scaled so that its largest value
        /// becomes 255.
        /// </summary>
        private Boolean f01()
        {
            int i1, i2, dx, dy, p1, p2, p3, p4, p5, p6, p7, p8, p9;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                // Starts and stops one pixel in from each side so that all nine neighbours exist;
                // the skipped border is filled later by edge2.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        // The nine samples form the 3x3 block row by row: p1 p2 p3 above, p4 p5 p6
                        // on the current row, p7 p8 p9 below.
                        p1 = pixels[i1 - 1 + (i2 - 1) * width];
                        p2 = pixels[i1 + (i2 - 1) * width];
                        p3 = pixels[i1 + 1 + (i2 - 1) * width];
                        p4 = pixels[i1 - 1 + i2 * width];
                        p5 = pixels[i1 + i2 * width];
                        p6 = pixels[i1 + 1 + i2 * width];
                        p7 = pixels[i1 - 1 + (i2 + 1) * width];
                        p8 = pixels[i1 + (i2 + 1) * width];
                        p9 = pixels[i1 + 1 + (i2 + 1) * width];

                        // dx is the right column minus the left column, and dy is the top row
                        // minus the bottom row. A vertical step from 0 to 100 gives dx = 300 and
                        // dy = 0.
                        dx = p3 + p6 + p9 - (p1 + p4 + p7);
                        dy = p1 + p2 + p3 - (p7 + p8 + p9);

                        // Euclidean magnitude, truncated. The squares cannot overflow: at most
                        // 765² + 765² = 1,170,450, whose root of about 1081 is then clamped to
                        // 255.
                        vv = (Int32)Math.Sqrt(dx * dx + dy * dy);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        // mi2 ends as the largest magnitude written, which the stretch below
                        // divides by.
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }

                // Linear stretch that maps the maximum to 255. With mi2 = 120, a value of 60
                // becomes 60*255/120 = 127 after integer division.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        // When every magnitude is zero (a flat image), mi2 stays 0, and this check
                        // skips the division so the interior stays at zero.
                        if (mi2 > 0)
                            pixels1[i1 + i2 * width] = intToByte(pixels1[i1 + i2 * width] * 255 / mi2);
                    }
            }
            catch
            {
                // Any exception, such as a source array shorter than width*height, ends the filter
                // here, and the output keeps whatever had been written up to that point.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fills the two outermost rows and columns by copying inward values outward, so the frame
        /// looks like the nearest pixel that was fully computed. It assumes the image is at least 3
        /// pixels in each direction.
        /// </summary>
        private Boolean edge2()
        {
            int i1, i2;
            try
            {
                // Chained assignment: pixel (2,2) is read once and copied into the 2x2 top-left
                // corner at (0,0), (0,1), (1,0) and (1,1).
                pixels1[0] = pixels1[width] = pixels1[1] = pixels1[1 + width] = pixels1[2 + 2 * width];
                // Top-right 2x2 corner, columns width-2 and width-1 of rows 0 and 1, all take the
                // value at (width-3, 2).
                pixels1[width - 1] = pixels1[width - 1 + width] = pixels1[width - 2] = pixels1[width - 2 + width] = pixels1[width - 3 + 2 * width];
                // Bottom-left 2x2 corner, columns 0 and 1 of rows height-2 and height-1, all take
                // the value at (2, height-3).
                pixels1[(height - 1) * width] = pixels1[(height - 2) * width] = pixels1[1 + (height - 1) * width] = pixels1[1 + (height - 2) * width] = pixels1[2 + (height - 3) * width];
                // Bottom-right 2x2 corner takes the value at (width-3, height-3), the nearest
                // pixel with a full 5x5 neighbourhood.
                pixels1[width - 1 + (height - 1) * width] = pixels1[width - 1 + (height - 2) * width] = pixels1[width - 2 + (height - 1) * width] = pixels1[width - 2 + (height - 2) * width] = pixels1[width - 3 + (height - 3) * width];
                // For rows 2 through height-3, columns 0 and 1 take the value in column 2 of the
                // same row.
                i1 = 0; for (i2 = 2; i2 < height - 2; i2++) { pixels1[i2 * width] = pixels1[2 + i2 * width]; pixels1[1 + i2 * width] = pixels1[2 + i2 * width]; }
                // For rows 2 through height-3, columns width-1 and width-2 take the value in
                // column width-3.
                i1 = width - 1; for (i2 = 2; i2 < height - 2; i2++) { pixels1[width - 1 + i2 * width] = pixels1[width - 3 + i2 * width]; pixels1[width - 2 + i2 * width] = pixels1[width - 3 + i2 * width]; }
                // For columns 2 through width-3, rows 0 and 1 take the value in row 2 of the same
                // column.
                i2 = 0; for (i1 = 2; i1 < width - 2; i1++) { pixels1[i1] = pixels1[i1 + 2 * width]; pixels1[i1 + width] = pixels1[i1 + 2 * width]; }
                // For columns 2 through width-3, rows height-1 and height-2 take the value in row
                // height-3. Together with the corners this covers the whole two-pixel frame, which
                // also replaces the ring one pixel in that the 3x3 filters computed.
                i2 = height - 1; for (i1 = 2; i1 < width - 2; i1++) { pixels1[i1 + (height - 1) * width] = pixels1[i1 + (height - 3) * width]; pixels1[i1 + (height - 2) * width] = pixels1[i1 + (height - 3) * width]; }
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Same two passes as f01, but the middle row and middle column carry weight 2, which
        /// favours the pixels directly beside the centre.
        /// </summary>
        private Boolean f02()
        {    // Sobel operator
            int i1, i2, dx, dy, p1, p2, p3, p4, p5, p6, p7, p8, p9;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        p1 = pixels[i1 - 1 + (i2 - 1) * width];
                        p2 = pixels[i1 + (i2 - 1) * width];
                        p3 = pixels[i1 + 1 + (i2 - 1) * width];
                        p4 = pixels[i1 - 1 + i2 * width];
                        p5 = pixels[i1 + i2 * width];
                        p6 = pixels[i1 + 1 + i2 * width];
                        p7 = pixels[i1 - 1 + (i2 + 1) * width];
                        p8 = pixels[i1 + (i2 + 1) * width];
                        p9 = pixels[i1 + 1 + (i2 + 1) * width];

                        // A vertical step from 0 on the left to 100 on the right gives dx = 100 +
                        // 200 + 100 = 400 and dy = 0, so the magnitude of 400 is clamped to 255.
                        dx = p3 + 2 * p6 + p9 - (p1 + 2 * p4 + p7);
                        dy = p1 + 2 * p2 + p3 - (p7 + 2 * p8 + p9);
                        vv = (Int32)Math.Sqrt(dx * dx + dy * dy);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }

                // Unlike f01, there is no check for mi2 being zero. For a flat image the first
                // division throws, and the catch returns false with the interior already holding
                // the zeros from the first pass.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(pixels1[i1 + i2 * width] * 255 / mi2);
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 3x3 gradient whose middle taps have weight 3, combined as the larger absolute component
        /// instead of the Euclidean length, followed by the same stretch to a maximum of 255.
        /// </summary>
        private Boolean f03()
        {
            int i1, i2, dx, dy, p1, p2, p3, p4, p5, p6, p7, p8, p9;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        p1 = pixels[i1 - 1 + (i2 - 1) * width];
                        p2 = pixels[i1 + (i2 - 1) * width];
                        p3 = pixels[i1 + 1 + (i2 - 1) * width];
                        p4 = pixels[i1 - 1 + i2 * width];
                        p5 = pixels[i1 + i2 * width];
                        p6 = pixels[i1 + 1 + i2 * width];
                        p7 = pixels[i1 - 1 + (i2 + 1) * width];
                        p8 = pixels[i1 + (i2 + 1) * width];
                        p9 = pixels[i1 + 1 + (i2 + 1) * width];

                        // With weight 3, a vertical step from 0 to 40 gives dx = 40 + 120 + 40 =
                        // 200.
                        dx = p3 + 3 * p6 + p9 - (p1 + 3 * p4 + p7);
                        dy = p1 + 3 * p2 + p3 - (p7 + 3 * p8 + p9);
                        dx = Math.Abs(dx);
                        dy = Math.Abs(dy);
                        // Chessboard magnitude: dx = -120 and dy = 50 give 120, where the
                        // Euclidean form would give 130.
                        vv = Math.Max(dx, dy);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }

                // As in f02, a flat image leaves mi2 at 0, and the division throws into the catch.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(pixels1[i1 + i2 * width] * 255 / mi2);
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same as f03 with middle taps of weight 4, so steps saturate sooner: a vertical step from
        /// 0 to 50 gives dx = 50 + 200 + 50 = 300, which is clamped to 255.
        /// </summary>
        private Boolean f04()
        {
            int i1, i2, dx, dy, p1, p2, p3, p4, p5, p6, p7, p8, p9;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {

                        p1 = pixels[i1 - 1 + (i2 - 1) * width];
                        p2 = pixels[i1 + (i2 - 1) * width];
                        p3 = pixels[i1 + 1 + (i2 - 1) * width];
                        p4 = pixels[i1 - 1 + i2 * width];
                        p5 = pixels[i1 + i2 * width];
                        p6 = pixels[i1 + 1 + i2 * width];
                        p7 = pixels[i1 - 1 + (i2 + 1) * width];
                        p8 = pixels[i1 + (i2 + 1) * width];
                        p9 = pixels[i1 + 1 + (i2 + 1) * width];

                        dx = p3 + 4 * p6 + p9 - (p1 + 4 * p4 + p7);
                        dy = p1 + 4 * p2 + p3 - (p7 + 4 * p8 + p9);
                        dx = Math.Abs(dx);
                        dy = Math.Abs(dy);
                        vv = Math.Max(dx, dy);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }

                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(pixels1[i1 + i2 * width] * 255 / mi2);
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Central differences over the four direct neighbours only; the diagonals and the centre
        /// are not read.
        /// </summary>
        private Boolean f05()
        {
            int i1, i2, dx, dy, p4, p7, p8, p9;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {

                        // Despite the names, p8 is the pixel above, p4 the one to the left, p7 the
                        // one to the right and p9 the one below.
                        p8 = pixels[i1 + (i2 - 1) * width];
                        p4 = pixels[i1 - 1 + i2 * width];
                        p7 = pixels[i1 + 1 + i2 * width];
                        p9 = pixels[i1 + (i2 + 1) * width];

                        // dx is right minus left and dy is below minus above; a neighbourhood with
                        // left 10, right 70, above 20 and below 20 gives a magnitude of 60.
                        dx = p7 - p4;
                        dy = p9 - p8;

                        vv = (Int32)Math.Sqrt(dx * dx + dy * dy);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }

                // Same stretch with no zero check, so a flat image ends in the catch, as in f02.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(pixels1[i1 + i2 * width] * 255 / mi2);
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }
        private Boolean f06_1()
        {
            int i1, i2, dx, dy, p3, p1, p9, p7;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {

                        p1 = pixels[i1 - 1 + (i2 - 1) * width];
                        p3 = pixels[i1 + 1 + (i2 - 1) * width];

                        p7 = pixels[i1 - 1 + (i2 + 1) * width];
                        p9 = pixels[i1 + 1 + (i2 + 1) * width];
                        dx = p3 - p7;
                        dy = p9 - p1;


                        vv = (Int32)Math.Sqrt(dx * dx + dy * dy);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }

                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(pixels1[i1 + i2 * width] * 255 / mi2);
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Diagonal differences across the corners of the 3x3 block: top-right against bottom-left,
        /// and bottom-right against top-left.
        /// </summary>
        private Boolean f06()
        {
            int i1, i2, dx, dy, p3, p1, p9, p7;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {

                        p1 = pixels[i1 - 1 + (i2 - 1) * width];
                        p3 = pixels[i1 + 1 + (i2 - 1) * width];

                        p7 = pixels[i1 - 1 + (i2 + 1) * width];
                        p9 = pixels[i1 + 1 + (i2 + 1) * width];
                        // Corners of 0, 30, 40 and 0 (top-left, top-right, bottom-left,
                        // bottom-right) give dx = 30 - 40 = -10 and dy = 0 - 0 = 0, so the
                        // magnitude is 10.
                        dx = p3 - p7;
                        dy = p9 - p1;


                        vv = (Int32)Math.Sqrt(dx * dx + dy * dy);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }

                // The largest diagonal magnitude is mapped to 255; a flat image leaves mi2 at 0
                // and the division throws.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {

                        pixels1[i1 + i2 * width] = intToByte(pixels1[i1 + i2 * width] * 255 / mi2);
                    }
            }
            catch
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// Diagonal gradient with equal weights that skips the centre: each component compares the
        /// three pixels on one corner side of the block with the three on the opposite side.
        /// </summary>
        private Boolean f07()
        {
            int i1, i2, dx, dy, p1, p2, p3, p4, p6, p7, p8, p9;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        p1 = pixels[i1 - 1 + (i2 - 1) * width];
                        p2 = pixels[i1 + (i2 - 1) * width];
                        p3 = pixels[i1 + 1 + (i2 - 1) * width];
                        p4 = pixels[i1 - 1 + i2 * width];
                        p6 = pixels[i1 + 1 + i2 * width];
                        p7 = pixels[i1 - 1 + (i2 + 1) * width];
                        p8 = pixels[i1 + (i2 + 1) * width];
                        p9 = pixels[i1 + 1 + (i2 + 1) * width];

                        // dx is the upper-left three (p1, p2, p4) minus the lower-right three (p6,
                        // p8, p9); dy is the upper-right three (p2, p3, p6) minus the lower-left
                        // three (p4, p7, p8).
                        dx = p1 + p2 + p4 - (p6 + p8 + p9);
                        dy = p2 + p3 + p6 - (p4 + p7 + p8);
                        vv = (Int32)Math.Sqrt(dx * dx + dy * dy);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }

                // Stretch to a maximum of 255; as in f02, a zero maximum makes the division throw.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(pixels1[i1 + i2 * width] * 255 / mi2);
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same diagonal layout as f07, but the corner that lies on each diagonal axis (p1 against
        /// p9 for dx, p3 against p7 for dy) has weight 2.
        /// </summary>
        private Boolean f08()
        {
            int i1, i2, dx, dy, p1, p2, p3, p4, p6, p7, p8, p9;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        p1 = pixels[i1 - 1 + (i2 - 1) * width];
                        p2 = pixels[i1 + (i2 - 1) * width];
                        p3 = pixels[i1 + 1 + (i2 - 1) * width];
                        p4 = pixels[i1 - 1 + i2 * width];
                        p6 = pixels[i1 + 1 + i2 * width];
                        p7 = pixels[i1 - 1 + (i2 + 1) * width];
                        p8 = pixels[i1 + (i2 + 1) * width];
                        p9 = pixels[i1 + 1 + (i2 + 1) * width];

                        // A bright upper-left corner of 100 against zeros elsewhere gives dx = 200
                        // and dy = 0.
                        dx = 2 * p1 + p2 + p4 - (p6 + p8 + 2 * p9);
                        dy = p2 + 2 * p3 + p6 - (p4 + 2 * p7 + p8);
                        vv = (Int32)Math.Sqrt(dx * dx + dy * dy);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }

                // Same stretch, again with no check for a zero maximum.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(pixels1[i1 + i2 * width] * 255 / mi2);
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }
        private Boolean f09_old()
        {

            int i1, i2, p1, p2, p3, p4, p5;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels[i1 + i2 * width] = intToByte(pixels[i1 + i2 * width] / 10 * 10);
                    }
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        p1 = pixels[i1 + (i2 - 1) * width];
                        p2 = pixels[i1 - 1 + i2 * width];
                        p3 = pixels[i1 + i2 * width];
                        p4 = pixels[i1 + 1 + i2 * width];
                        p5 = pixels[i1 + (i2 + 1) * width];

                        vv = (4 * p3 - (p1 + p5 + p2 + p4));
                        vv = Math.Abs(vv);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(((pixels1[i1 + i2 * width] - mi1) * 255 / Math.Max(mi2 - mi1, 1)));
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cross-shaped sharpen: five times the centre minus its four direct neighbours. The
        /// weights sum to 1, so a flat area of value c gives c instead of 0, and the result mixes
        /// brightness with edges.
        /// </summary>
        private Boolean f15()
        {

            int i1, i2, p1, p2, p3, p4, p5;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        p1 = pixels[i1 + (i2 - 1) * width];
                        p2 = pixels[i1 - 1 + i2 * width];
                        p3 = pixels[i1 + i2 * width];
                        p4 = pixels[i1 + 1 + i2 * width];
                        p5 = pixels[i1 + (i2 + 1) * width];

                        // Flat area of 100: 500 - 400 = 100. A centre of 100 among neighbours of
                        // 80 gives 500 - 320 = 180.
                        vv = (5 * p3 - (p1 + p5 + p2 + p4));
                        vv = Math.Abs(vv);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }
                // Min-max stretch: (v - mi1) * 255 / (mi2 - mi1). With mi1 = 10 and mi2 = 210, v =
                // 110 becomes 100*255/200 = 127. Math.Max keeps the divisor at least 1, so a
                // uniform result becomes all zeros instead of throwing.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(((pixels1[i1 + i2 * width] - mi1) * 255 / Math.Max(mi2 - mi1, 1)));
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 3x3 Laplacian with all eight neighbours; the weights sum to 0, so flat areas give 0 and
        /// only local changes remain, followed by the min-max stretch.
        /// </summary>
        private Boolean f16()
        {

            int i1, i2, p1, p2, p3, p4, p5, p6, p7, p8, p9;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        p1 = pixels[i1 - 1 + (i2 - 1) * width];
                        p2 = pixels[i1 + (i2 - 1) * width];
                        p3 = pixels[i1 + 1 + (i2 - 1) * width];
                        p4 = pixels[i1 - 1 + i2 * width];
                        p5 = pixels[i1 + i2 * width];
                        p6 = pixels[i1 + 1 + i2 * width];
                        p7 = pixels[i1 - 1 + (i2 + 1) * width];
                        p8 = pixels[i1 + (i2 + 1) * width];
                        p9 = pixels[i1 + 1 + (i2 + 1) * width];

                        // A centre of 120 with every neighbour at 100 gives 960 - 800 = 160.
                        vv = 8 * p5 - (p1 + p2 + p3 + p4 + p6 + p7 + p8 + p9);
                        vv = Math.Abs(vv);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }
                // Same min-max stretch, with a divisor of at least 1.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(((pixels1[i1 + i2 * width] - mi1) * 255 / Math.Max(mi2 - mi1, 1)));
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Like f16 with a centre weight of 9, so the weights sum to 1 and a flat area of value c
        /// keeps c: for a flat 100, 900 - 800 = 100.
        /// </summary>
        private Boolean f17()
        {

            int i1, i2, p1, p2, p3, p4, p5, p6, p7, p8, p9;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        p1 = pixels[i1 - 1 + (i2 - 1) * width];
                        p2 = pixels[i1 + (i2 - 1) * width];
                        p3 = pixels[i1 + 1 + (i2 - 1) * width];
                        p4 = pixels[i1 - 1 + i2 * width];
                        p5 = pixels[i1 + i2 * width];
                        p6 = pixels[i1 + 1 + i2 * width];
                        p7 = pixels[i1 - 1 + (i2 + 1) * width];
                        p8 = pixels[i1 + (i2 + 1) * width];
                        p9 = pixels[i1 + 1 + (i2 + 1) * width];

                        vv = 9 * p5 - (p1 + p2 + p3 + p4 + p6 + p7 + p8 + p9);
                        vv = Math.Abs(vv);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }
                // Min-max stretch as in f15.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(((pixels1[i1 + i2 * width] - mi1) * 255 / Math.Max(mi2 - mi1, 1)));
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 5x5 operator that reads only 13 of the 25 samples: the centre with weight 16, the four
        /// direct neighbours with weight 2 each, and eight further samples with weight 1. The loop
        /// keeps a two-pixel margin.
        /// </summary>
        private Boolean f18()
        {

            int i1, i2, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 2; i2 < height - 2; i2++)
                    for (i1 = 2; i1 < width - 2; i1++)
                    {
                        p1 = pixels[i1 - 2 + (i2 - 2) * width];
                        p2 = pixels[i1 - 1 + (i2 - 2) * width];
                        p3 = pixels[i1 + (i2 - 2) * width];
                        p4 = pixels[i1 + 1 + (i2 - 2) * width];
                        p5 = pixels[i1 + 2 + (i2 - 2) * width];

                        p6 = pixels[i1 - 2 + (i2 - 1) * width];
                        p7 = pixels[i1 - 1 + (i2 - 1) * width];
                        p8 = pixels[i1 + (i2 - 1) * width];
                        p9 = pixels[i1 + 1 + (i2 - 1) * width];
                        p10 = pixels[i1 + 2 + (i2 - 1) * width];

                        p11 = pixels[i1 - 2 + (i2) * width];
                        p12 = pixels[i1 - 1 + (i2) * width];
                        p13 = pixels[i1 + (i2) * width];
                        p14 = pixels[i1 + 1 + (i2) * width];
                        p15 = pixels[i1 + 2 + (i2) * width];

                        p16 = pixels[i1 - 2 + (i2 + 1) * width];
                        p17 = pixels[i1 - 1 + (i2 + 1) * width];
                        p18 = pixels[i1 + (i2 + 1) * width];
                        p19 = pixels[i1 + 1 + (i2 + 1) * width];
                        p20 = pixels[i1 + 2 + (i2 + 1) * width];

                        p21 = pixels[i1 - 2 + (i2 + 2) * width];
                        p22 = pixels[i1 - 1 + (i2 + 2) * width];
                        p23 = pixels[i1 + (i2 + 2) * width];
                        p24 = pixels[i1 + 1 + (i2 + 2) * width];
                        p25 = pixels[i1 + 2 + (i2 + 2) * width];

                        // The weights total 16 - 2*4 - 8 = 0, so a flat area gives 0; a lone
                        // bright centre of 10 on zeros gives 160.
                        vv = 16 * p13 - 2 * (p8 + p12 + p18 + p14) - (p11 + p7 + p17 + p3 + p22 + p9 + p19 + p15);
                        vv = Math.Abs(vv);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }
                // This pass also covers the ring one pixel in, which the first loop never wrote,
                // so those bytes are stretched from whatever they held before. edge2 replaces that
                // ring afterwards.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                    {
                        pixels1[i1 + i2 * width] = intToByte(((pixels1[i1 + i2 * width] - mi1) * 255 / Math.Max(mi2 - mi1, 1)));
                    }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Region marker on the raw source. Each pixel with a five-pixel margin is tested on the
        /// ring of its 11x11 square, and when the ring passes, a 9x9 block around the pixel is
        /// stamped 255 in the output. No other output bytes are written.
        /// </summary>
        private Boolean f09()
        {

            int i1, i2, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25, p26, p27, p28, p29, p30, p31, p32, p33, p34, p35, p36, p37, p38, p39, p40;
            // rows holds the width and is used as the row stride; pix_num is the total pixel count
            // and sizes the mask.
            int rows = width;
            int cols = height;
            int pix_num = cols * rows;
            try
            {
                int i;
                // Mask over the whole image: 1 means leave alone, and 0 means stamp in the final
                // pass. Keeping marks in a separate mask stops stamped values from affecting later
                // ring tests, which read only the source.
                int[] ps = new int[pix_num];
                for (i = 0; i < pix_num; i++)
                    ps[i] = 1;
                // The five-pixel margin keeps every ring sample, up to five pixels away in each
                // direction, inside the image.
                for (i2 = 5; i2 < height - 5; i2++)
                {
                    for (i1 = 5; i1 < width - 5; i1++)
                    {
                        // p1–p11 form the ring's top row from -5 to +5; p12–p29 alternate left and
                        // right edges for rows -4 to +4; p30–p40 form the bottom row.
                        p1 = pixels[i1 - 5 + (i2 - 5) * rows];
                        p2 = pixels[i1 - 4 + (i2 - 5) * rows];
                        p3 = pixels[i1 - 3 + (i2 - 5) * rows];
                        p4 = pixels[i1 - 2 + (i2 - 5) * rows];
                        p5 = pixels[i1 - 1 + (i2 - 5) * rows];
                        p6 = pixels[i1 + (i2 - 5) * rows];
                        p7 = pixels[i1 + 1 + (i2 - 5) * rows];
                        p8 = pixels[i1 + 2 + (i2 - 5) * rows];
                        p9 = pixels[i1 + 3 + (i2 - 5) * rows];
                        p10 = pixels[i1 + 4 + (i2 - 5) * rows];
                        p11 = pixels[i1 + 5 + (i2 - 5) * rows];

                        p12 = pixels[i1 - 5 + (i2 - 4) * rows];
                        p13 = pixels[i1 + 5 + (i2 - 4) * rows];

                        p14 = pixels[i1 - 5 + (i2 - 3) * rows];
                        p15 = pixels[i1 + 5 + (i2 - 3) * rows];

                        p16 = pixels[i1 - 5 + (i2 - 2) * rows];
                        p17 = pixels[i1 + 5 + (i2 - 2) * rows];

                        p18 = pixels[i1 - 5 + (i2 - 1) * rows];
                        p19 = pixels[i1 + 5 + (i2 - 1) * rows];

                        p20 = pixels[i1 - 5 + (i2) * rows];
                        p21 = pixels[i1 + 5 + (i2) * rows];

                        p22 = pixels[i1 - 5 + (i2 + 1) * rows];
                        p23 = pixels[i1 + 5 + (i2 + 1) * rows];

                        p24 = pixels[i1 - 5 + (i2 + 2) * rows];
                        p25 = pixels[i1 + 5 + (i2 + 2) * rows];

                        p26 = pixels[i1 - 5 + (i2 + 3) * rows];
                        p27 = pixels[i1 + 5 + (i2 + 3) * rows];

                        p28 = pixels[i1 - 5 + (i2 + 4) * rows];
                        p29 = pixels[i1 + 5 + (i2 + 4) * rows];

                        p30 = pixels[i1 - 5 + (i2 + 5) * rows];
                        p31 = pixels[i1 - 4 + (i2 + 5) * rows];
                        p32 = pixels[i1 - 3 + (i2 + 5) * rows];
                        p33 = pixels[i1 - 2 + (i2 + 5) * rows];
                        p34 = pixels[i1 - 1 + (i2 + 5) * rows];
                        p35 = pixels[i1 + (i2 + 5) * rows];
                        p36 = pixels[i1 + 1 + (i2 + 5) * rows];
                        p37 = pixels[i1 + 2 + (i2 + 5) * rows];
                        p38 = pixels[i1 + 3 + (i2 + 5) * rows];
                        p39 = pixels[i1 + 4 + (i2 + 5) * rows];
                        p40 = pixels[i1 + 5 + (i2 + 5) * rows];

                        int v;
                        // Counts the ring samples at or below 190 (see f9_assist). Thirty-five of
                        // the forty samples are counted: the four corners and p25 are not.
                        v = f9_assist(p2) + f9_assist(p3) + f9_assist(p4) + f9_assist(p5) +
                            f9_assist(p6) + f9_assist(p7) + f9_assist(p8) + f9_assist(p9)
                            + f9_assist(p10) + f9_assist(p12) + f9_assist(p14) +
                            f9_assist(p16) + f9_assist(p18) + f9_assist(p20) +
                            f9_assist(p22) + f9_assist(p24) + f9_assist(p26)
                            + f9_assist(p28) + f9_assist(p31) + f9_assist(p32) +
                            f9_assist(p33) + f9_assist(p34) + f9_assist(p35) + f9_assist(p36) +
                            f9_assist(p37) + f9_assist(p38) + f9_assist(p39) +
                            f9_assist(p13) + f9_assist(p15) + f9_assist(p17) +
                            f9_assist(p19) + f9_assist(p21) + f9_assist(p23) + f9_assist(p27) + f9_assist(p29);

                        // v == 0 means every counted ring sample is 191 or brighter. The 81 cells
                        // at offsets -4 to +4 in both directions, everything inside the ring, are
                        // then marked, and overlapping marks from neighbouring centres simply mark
                        // again.
                        if (v == 0)
                        {
                            ps[i1 + i2 * rows] = 0;
                            ps[i1 - 1 + i2 * rows] = 0;
                            ps[i1 + 1 + i2 * rows] = 0;
                            ps[i1 - 2 + i2 * rows] = 0;
                            ps[i1 + 2 + i2 * rows] = 0;
                            ps[i1 - 3 + i2 * rows] = 0;
                            ps[i1 + 3 + i2 * rows] = 0;
                            ps[i1 - 4 + i2 * rows] = 0;
                            ps[i1 + 4 + i2 * rows] = 0;

                            ps[i1 + (i2 - 1) * rows] = 0;
                            ps[i1 - 1 + (i2 - 1) * rows] = 0;
                            ps[i1 + 1 + (i2 - 1) * rows] = 0;
                            ps[i1 - 2 + (i2 - 1) * rows] = 0;
                            ps[i1 + 2 + (i2 - 1) * rows] = 0;
                            ps[i1 - 3 + (i2 - 1) * rows] = 0;
                            ps[i1 + 3 + (i2 - 1) * rows] = 0;
                            ps[i1 - 4 + (i2 - 1) * rows] = 0;
                            ps[i1 + 4 + (i2 - 1) * rows] = 0;

                            ps[i1 + (i2 - 2) * rows] = 0;
                            ps[i1 - 1 + (i2 - 2) * rows] = 0;
                            ps[i1 + 1 + (i2 - 2) * rows] = 0;
                            ps[i1 - 2 + (i2 - 2) * rows] = 0;
                            ps[i1 + 2 + (i2 - 2) * rows] = 0;
                            ps[i1 - 3 + (i2 - 2) * rows] = 0;
                            ps[i1 + 3 + (i2 - 2) * rows] = 0;
                            ps[i1 - 4 + (i2 - 2) * rows] = 0;
                            ps[i1 + 4 + (i2 - 2) * rows] = 0;

                            ps[i1 + (i2 - 3) * rows] = 0;
                            ps[i1 - 1 + (i2 - 3) * rows] = 0;
                            ps[i1 + 1 + (i2 - 3) * rows] = 0;
                            ps[i1 - 2 + (i2 - 3) * rows] = 0;
                            ps[i1 + 2 + (i2 - 3) * rows] = 0;
                            ps[i1 - 3 + (i2 - 3) * rows] = 0;
                            ps[i1 + 3 + (i2 - 3) * rows] = 0;
                            ps[i1 - 4 + (i2 - 3) * rows] = 0;
                            ps[i1 + 4 + (i2 - 3) * rows] = 0;

                            ps[i1 + (i2 - 4) * rows] = 0;
                            ps[i1 - 1 + (i2 - 4) * rows] = 0;
                            ps[i1 + 1 + (i2 - 4) * rows] = 0;
                            ps[i1 - 2 + (i2 - 4) * rows] = 0;
                            ps[i1 + 2 + (i2 - 4) * rows] = 0;
                            ps[i1 - 3 + (i2 - 4) * rows] = 0;
                            ps[i1 + 3 + (i2 - 4) * rows] = 0;
                            ps[i1 - 4 + (i2 - 4) * rows] = 0;
                            ps[i1 + 4 + (i2 - 4) * rows] = 0;

                            ps[i1 + (i2 + 1) * rows] = 0;
                            ps[i1 - 1 + (i2 + 1) * rows] = 0;
                            ps[i1 + 1 + (i2 + 1) * rows] = 0;
                            ps[i1 - 2 + (i2 + 1) * rows] = 0;
                            ps[i1 + 2 + (i2 + 1) * rows] = 0;
                            ps[i1 - 3 + (i2 + 1) * rows] = 0;
                            ps[i1 + 3 + (i2 + 1) * rows] = 0;
                            ps[i1 - 4 + (i2 + 1) * rows] = 0;
                            ps[i1 + 4 + (i2 + 1) * rows] = 0;

                            ps[i1 + (i2 + 2) * rows] = 0;
                            ps[i1 - 1 + (i2 + 2) * rows] = 0;
                            ps[i1 + 1 + (i2 + 2) * rows] = 0;
                            ps[i1 - 2 + (i2 + 2) * rows] = 0;
                            ps[i1 + 2 + (i2 + 2) * rows] = 0;
                            ps[i1 - 3 + (i2 + 2) * rows] = 0;
                            ps[i1 + 3 + (i2 + 2) * rows] = 0;
                            ps[i1 - 4 + (i2 + 2) * rows] = 0;
                            ps[i1 + 4 + (i2 + 2) * rows] = 0;

                            ps[i1 + (i2 + 3) * rows] = 0;
                            ps[i1 - 1 + (i2 + 3) * rows] = 0;
                            ps[i1 + 1 + (i2 + 3) * rows] = 0;
                            ps[i1 - 2 + (i2 + 3) * rows] = 0;
                            ps[i1 + 2 + (i2 + 3) * rows] = 0;
                            ps[i1 - 3 + (i2 + 3) * rows] = 0;
                            ps[i1 + 3 + (i2 + 3) * rows] = 0;
                            ps[i1 - 4 + (i2 + 3) * rows] = 0;
                            ps[i1 + 4 + (i2 + 3) * rows] = 0;

                            ps[i1 + (i2 + 4) * rows] = 0;
                            ps[i1 - 1 + (i2 + 4) * rows] = 0;
                            ps[i1 + 1 + (i2 + 4) * rows] = 0;
                            ps[i1 - 2 + (i2 + 4) * rows] = 0;
                            ps[i1 + 2 + (i2 + 4) * rows] = 0;
                            ps[i1 - 3 + (i2 + 4) * rows] = 0;
                            ps[i1 + 3 + (i2 + 4) * rows] = 0;
                            ps[i1 - 4 + (i2 + 4) * rows] = 0;
                            ps[i1 + 4 + (i2 + 4) * rows] = 0;
                        }
                    }
                }
                // Stamps every marked pixel with 255. Unmarked output bytes keep their earlier
                // contents: zeros after setPixels, or the previous filter's result.
                for (i = 0; i < pix_num; i++)
                {
                    if (ps[i] == 0)
                        pixels1[i] = 255;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Inverts the value (red = 255 - i) and returns 1 when red is between 65 and 255, so only
        /// source values of 190 or less count: 190 gives 65 and counts, while 191 gives 64 and does
        /// not.
        /// </summary>
        private int f9_assist(int i)
        {
            int max = 255;
            int min = 65;
            int red = 0;
            {
                red = (255 - i);
            }
            if (red <= max && red >= min) return 1;
            return 0;
        }


        /// <summary>
        /// Same 11x11 ring and 9x9 stamp as f09, but each sample is tested with f14_assist, so the
        /// ring passes only when every counted sample is mid-grey (95–160), and marked pixels
        /// become 255.
        /// </summary>
        private Boolean f10()
        {

            int i1, i2, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25, p26, p27, p28, p29, p30, p31, p32, p33, p34, p35, p36, p37, p38, p39, p40;
            int rows = width;
            int cols = height;
            int pix_num = cols * rows;
            try
            {
                int i;
                int[] ps = new int[pix_num];
                for (i = 0; i < pix_num; i++)
                    ps[i] = 1;
                for (i2 = 5; i2 < height - 5; i2++)
                {
                    for (i1 = 5; i1 < width - 5; i1++)
                    {
                        p1 = pixels[i1 - 5 + (i2 - 5) * rows];
                        p2 = pixels[i1 - 4 + (i2 - 5) * rows];
                        p3 = pixels[i1 - 3 + (i2 - 5) * rows];
                        p4 = pixels[i1 - 2 + (i2 - 5) * rows];
                        p5 = pixels[i1 - 1 + (i2 - 5) * rows];
                        p6 = pixels[i1 + (i2 - 5) * rows];
                        p7 = pixels[i1 + 1 + (i2 - 5) * rows];
                        p8 = pixels[i1 + 2 + (i2 - 5) * rows];
                        p9 = pixels[i1 + 3 + (i2 - 5) * rows];
                        p10 = pixels[i1 + 4 + (i2 - 5) * rows];
                        p11 = pixels[i1 + 5 + (i2 - 5) * rows];

                        p12 = pixels[i1 - 5 + (i2 - 4) * rows];
                        p13 = pixels[i1 + 5 + (i2 - 4) * rows];

                        p14 = pixels[i1 - 5 + (i2 - 3) * rows];
                        p15 = pixels[i1 + 5 + (i2 - 3) * rows];

                        p16 = pixels[i1 - 5 + (i2 - 2) * rows];
                        p17 = pixels[i1 + 5 + (i2 - 2) * rows];

                        p18 = pixels[i1 - 5 + (i2 - 1) * rows];
                        p19 = pixels[i1 + 5 + (i2 - 1) * rows];

                        p20 = pixels[i1 - 5 + (i2) * rows];
                        p21 = pixels[i1 + 5 + (i2) * rows];

                        p22 = pixels[i1 - 5 + (i2 + 1) * rows];
                        p23 = pixels[i1 + 5 + (i2 + 1) * rows];

                        p24 = pixels[i1 - 5 + (i2 + 2) * rows];
                        p25 = pixels[i1 + 5 + (i2 + 2) * rows];

                        p26 = pixels[i1 - 5 + (i2 + 3) * rows];
                        p27 = pixels[i1 + 5 + (i2 + 3) * rows];

                        p28 = pixels[i1 - 5 + (i2 + 4) * rows];
                        p29 = pixels[i1 + 5 + (i2 + 4) * rows];

                        p30 = pixels[i1 - 5 + (i2 + 5) * rows];
                        p31 = pixels[i1 - 4 + (i2 + 5) * rows];
                        p32 = pixels[i1 - 3 + (i2 + 5) * rows];
                        p33 = pixels[i1 - 2 + (i2 + 5) * rows];
                        p34 = pixels[i1 - 1 + (i2 + 5) * rows];
                        p35 = pixels[i1 + (i2 + 5) * rows];
                        p36 = pixels[i1 + 1 + (i2 + 5) * rows];
                        p37 = pixels[i1 + 2 + (i2 + 5) * rows];
                        p38 = pixels[i1 + 3 + (i2 + 5) * rows];
                        p39 = pixels[i1 + 4 + (i2 + 5) * rows];
                        p40 = pixels[i1 + 5 + (i2 + 5) * rows];

                        int v;
                        // Counts samples outside the mid-grey band; the same 35 ring positions as
                        // in f09 are used.
                        v = f14_assist(p2) + f14_assist(p3) + f14_assist(p4) + f14_assist(p5) +
                            f14_assist(p6) + f14_assist(p7) + f14_assist(p8) + f14_assist(p9)
                            + f14_assist(p10) + f14_assist(p12) + f14_assist(p14) +
                            f14_assist(p16) + f14_assist(p18) + f14_assist(p20) +
                            f14_assist(p22) + f14_assist(p24) + f14_assist(p26)
                            + f14_assist(p28) + f14_assist(p31) + f14_assist(p32) +
                            f14_assist(p33) + f14_assist(p34) + f14_assist(p35) + f14_assist(p36) +
                            f14_assist(p37) + f14_assist(p38) + f14_assist(p39) +
                            f14_assist(p13) + f14_assist(p15) + f14_assist(p17) +
                            f14_assist(p19) + f14_assist(p21) + f14_assist(p23) + f14_assist(p27) + f14_assist(p29);

                        // A zero count marks the 81 cells at offsets -4 to +4 around the centre.
                        if (v == 0)
                        {
                            ps[i1 + i2 * rows] = 0;
                            ps[i1 - 1 + i2 * rows] = 0;
                            ps[i1 + 1 + i2 * rows] = 0;
                            ps[i1 - 2 + i2 * rows] = 0;
                            ps[i1 + 2 + i2 * rows] = 0;
                            ps[i1 - 3 + i2 * rows] = 0;
                            ps[i1 + 3 + i2 * rows] = 0;
                            ps[i1 - 4 + i2 * rows] = 0;
                            ps[i1 + 4 + i2 * rows] = 0;

                            ps[i1 + (i2 - 1) * rows] = 0;
                            ps[i1 - 1 + (i2 - 1) * rows] = 0;
                            ps[i1 + 1 + (i2 - 1) * rows] = 0;
                            ps[i1 - 2 + (i2 - 1) * rows] = 0;
                            ps[i1 + 2 + (i2 - 1) * rows] = 0;
                            ps[i1 - 3 + (i2 - 1) * rows] = 0;
                            ps[i1 + 3 + (i2 - 1) * rows] = 0;
                            ps[i1 - 4 + (i2 - 1) * rows] = 0;
                            ps[i1 + 4 + (i2 - 1) * rows] = 0;

                            ps[i1 + (i2 - 2) * rows] = 0;
                            ps[i1 - 1 + (i2 - 2) * rows] = 0;
                            ps[i1 + 1 + (i2 - 2) * rows] = 0;
                            ps[i1 - 2 + (i2 - 2) * rows] = 0;
                            ps[i1 + 2 + (i2 - 2) * rows] = 0;
                            ps[i1 - 3 + (i2 - 2) * rows] = 0;
                            ps[i1 + 3 + (i2 - 2) * rows] = 0;
                            ps[i1 - 4 + (i2 - 2) * rows] = 0;
                            ps[i1 + 4 + (i2 - 2) * rows] = 0;

                            ps[i1 + (i2 - 3) * rows] = 0;
                            ps[i1 - 1 + (i2 - 3) * rows] = 0;
                            ps[i1 + 1 + (i2 - 3) * rows] = 0;
                            ps[i1 - 2 + (i2 - 3) * rows] = 0;
                            ps[i1 + 2 + (i2 - 3) * rows] = 0;
                            ps[i1 - 3 + (i2 - 3) * rows] = 0;
                            ps[i1 + 3 + (i2 - 3) * rows] = 0;
                            ps[i1 - 4 + (i2 - 3) * rows] = 0;
                            ps[i1 + 4 + (i2 - 3) * rows] = 0;

                            ps[i1 + (i2 - 4) * rows] = 0;
                            ps[i1 - 1 + (i2 - 4) * rows] = 0;
                            ps[i1 + 1 + (i2 - 4) * rows] = 0;
                            ps[i1 - 2 + (i2 - 4) * rows] = 0;
                            ps[i1 + 2 + (i2 - 4) * rows] = 0;
                            ps[i1 - 3 + (i2 - 4) * rows] = 0;
                            ps[i1 + 3 + (i2 - 4) * rows] = 0;
                            ps[i1 - 4 + (i2 - 4) * rows] = 0;
                            ps[i1 + 4 + (i2 - 4) * rows] = 0;

                            ps[i1 + (i2 + 1) * rows] = 0;
                            ps[i1 - 1 + (i2 + 1) * rows] = 0;
                            ps[i1 + 1 + (i2 + 1) * rows] = 0;
                            ps[i1 - 2 + (i2 + 1) * rows] = 0;
                            ps[i1 + 2 + (i2 + 1) * rows] = 0;
                            ps[i1 - 3 + (i2 + 1) * rows] = 0;
                            ps[i1 + 3 + (i2 + 1) * rows] = 0;
                            ps[i1 - 4 + (i2 + 1) * rows] = 0;
                            ps[i1 + 4 + (i2 + 1) * rows] = 0;

                            ps[i1 + (i2 + 2) * rows] = 0;
                            ps[i1 - 1 + (i2 + 2) * rows] = 0;
                            ps[i1 + 1 + (i2 + 2) * rows] = 0;
                            ps[i1 - 2 + (i2 + 2) * rows] = 0;
                            ps[i1 + 2 + (i2 + 2) * rows] = 0;
                            ps[i1 - 3 + (i2 + 2) * rows] = 0;
                            ps[i1 + 3 + (i2 + 2) * rows] = 0;
                            ps[i1 - 4 + (i2 + 2) * rows] = 0;
                            ps[i1 + 4 + (i2 + 2) * rows] = 0;

                            ps[i1 + (i2 + 3) * rows] = 0;
                            ps[i1 - 1 + (i2 + 3) * rows] = 0;
                            ps[i1 + 1 + (i2 + 3) * rows] = 0;
                            ps[i1 - 2 + (i2 + 3) * rows] = 0;
                            ps[i1 + 2 + (i2 + 3) * rows] = 0;
                            ps[i1 - 3 + (i2 + 3) * rows] = 0;
                            ps[i1 + 3 + (i2 + 3) * rows] = 0;
                            ps[i1 - 4 + (i2 + 3) * rows] = 0;
                            ps[i1 + 4 + (i2 + 3) * rows] = 0;

                            ps[i1 + (i2 + 4) * rows] = 0;
                            ps[i1 - 1 + (i2 + 4) * rows] = 0;
                            ps[i1 + 1 + (i2 + 4) * rows] = 0;
                            ps[i1 - 2 + (i2 + 4) * rows] = 0;
                            ps[i1 + 2 + (i2 + 4) * rows] = 0;
                            ps[i1 - 3 + (i2 + 4) * rows] = 0;
                            ps[i1 + 3 + (i2 + 4) * rows] = 0;
                            ps[i1 - 4 + (i2 + 4) * rows] = 0;
                            ps[i1 + 4 + (i2 + 4) * rows] = 0;
                        }
                    }
                }
                // Marked pixels become 255; all others keep their earlier output values.
                for (i = 0; i < pix_num; i++)
                {
                    if (ps[i] == 0)
                        pixels1[i] = 255;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same as f10, the 11x11 ring with a mid-grey test and a 9x9 stamp, except that marked
        /// pixels become 128.
        /// </summary>
        private Boolean f11()
        {

            int i1, i2, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25, p26, p27, p28, p29, p30, p31, p32, p33, p34, p35, p36, p37, p38, p39, p40;
            int rows = width;
            int cols = height;
            int pix_num = cols * rows;
            try
            {
                int i;
                int[] ps = new int[pix_num];
                for (i = 0; i < pix_num; i++)
                    ps[i] = 1;
                for (i2 = 5; i2 < height - 5; i2++)
                {
                    for (i1 = 5; i1 < width - 5; i1++)
                    {
                        p1 = pixels[i1 - 5 + (i2 - 5) * rows];
                        p2 = pixels[i1 - 4 + (i2 - 5) * rows];
                        p3 = pixels[i1 - 3 + (i2 - 5) * rows];
                        p4 = pixels[i1 - 2 + (i2 - 5) * rows];
                        p5 = pixels[i1 - 1 + (i2 - 5) * rows];
                        p6 = pixels[i1 + (i2 - 5) * rows];
                        p7 = pixels[i1 + 1 + (i2 - 5) * rows];
                        p8 = pixels[i1 + 2 + (i2 - 5) * rows];
                        p9 = pixels[i1 + 3 + (i2 - 5) * rows];
                        p10 = pixels[i1 + 4 + (i2 - 5) * rows];
                        p11 = pixels[i1 + 5 + (i2 - 5) * rows];

                        p12 = pixels[i1 - 5 + (i2 - 4) * rows];
                        p13 = pixels[i1 + 5 + (i2 - 4) * rows];

                        p14 = pixels[i1 - 5 + (i2 - 3) * rows];
                        p15 = pixels[i1 + 5 + (i2 - 3) * rows];

                        p16 = pixels[i1 - 5 + (i2 - 2) * rows];
                        p17 = pixels[i1 + 5 + (i2 - 2) * rows];

                        p18 = pixels[i1 - 5 + (i2 - 1) * rows];
                        p19 = pixels[i1 + 5 + (i2 - 1) * rows];

                        p20 = pixels[i1 - 5 + (i2) * rows];
                        p21 = pixels[i1 + 5 + (i2) * rows];

                        p22 = pixels[i1 - 5 + (i2 + 1) * rows];
                        p23 = pixels[i1 + 5 + (i2 + 1) * rows];

                        p24 = pixels[i1 - 5 + (i2 + 2) * rows];
                        p25 = pixels[i1 + 5 + (i2 + 2) * rows];

                        p26 = pixels[i1 - 5 + (i2 + 3) * rows];
                        p27 = pixels[i1 + 5 + (i2 + 3) * rows];

                        p28 = pixels[i1 - 5 + (i2 + 4) * rows];
                        p29 = pixels[i1 + 5 + (i2 + 4) * rows];

                        p30 = pixels[i1 - 5 + (i2 + 5) * rows];
                        p31 = pixels[i1 - 4 + (i2 + 5) * rows];
                        p32 = pixels[i1 - 3 + (i2 + 5) * rows];
                        p33 = pixels[i1 - 2 + (i2 + 5) * rows];
                        p34 = pixels[i1 - 1 + (i2 + 5) * rows];
                        p35 = pixels[i1 + (i2 + 5) * rows];
                        p36 = pixels[i1 + 1 + (i2 + 5) * rows];
                        p37 = pixels[i1 + 2 + (i2 + 5) * rows];
                        p38 = pixels[i1 + 3 + (i2 + 5) * rows];
                        p39 = pixels[i1 + 4 + (i2 + 5) * rows];
                        p40 = pixels[i1 + 5 + (i2 + 5) * rows];

                        int v;
                        // Counts ring samples at or below 94 or at or above 161; any such sample
                        // keeps this centre from being marked.
                        v = f14_assist(p2) + f14_assist(p3) + f14_assist(p4) + f14_assist(p5) +
                            f14_assist(p6) + f14_assist(p7) + f14_assist(p8) + f14_assist(p9)
                            + f14_assist(p10) + f14_assist(p12) + f14_assist(p14) +
                            f14_assist(p16) + f14_assist(p18) + f14_assist(p20) +
                            f14_assist(p22) + f14_assist(p24) + f14_assist(p26)
                            + f14_assist(p28) + f14_assist(p31) + f14_assist(p32) +
                            f14_assist(p33) + f14_assist(p34) + f14_assist(p35) + f14_assist(p36) +
                            f14_assist(p37) + f14_assist(p38) + f14_assist(p39) +
                            f14_assist(p13) + f14_assist(p15) + f14_assist(p17) +
                            f14_assist(p19) + f14_assist(p21) + f14_assist(p23) + f14_assist(p27) + f14_assist(p29);

                        if (v == 0)
                        {
                            ps[i1 + i2 * rows] = 0;
                            ps[i1 - 1 + i2 * rows] = 0;
                            ps[i1 + 1 + i2 * rows] = 0;
                            ps[i1 - 2 + i2 * rows] = 0;
                            ps[i1 + 2 + i2 * rows] = 0;
                            ps[i1 - 3 + i2 * rows] = 0;
                            ps[i1 + 3 + i2 * rows] = 0;
                            ps[i1 - 4 + i2 * rows] = 0;
                            ps[i1 + 4 + i2 * rows] = 0;

                            ps[i1 + (i2 - 1) * rows] = 0;
                            ps[i1 - 1 + (i2 - 1) * rows] = 0;
                            ps[i1 + 1 + (i2 - 1) * rows] = 0;
                            ps[i1 - 2 + (i2 - 1) * rows] = 0;
                            ps[i1 + 2 + (i2 - 1) * rows] = 0;
                            ps[i1 - 3 + (i2 - 1) * rows] = 0;
                            ps[i1 + 3 + (i2 - 1) * rows] = 0;
                            ps[i1 - 4 + (i2 - 1) * rows] = 0;
                            ps[i1 + 4 + (i2 - 1) * rows] = 0;

                            ps[i1 + (i2 - 2) * rows] = 0;
                            ps[i1 - 1 + (i2 - 2) * rows] = 0;
                            ps[i1 + 1 + (i2 - 2) * rows] = 0;
                            ps[i1 - 2 + (i2 - 2) * rows] = 0;
                            ps[i1 + 2 + (i2 - 2) * rows] = 0;
                            ps[i1 - 3 + (i2 - 2) * rows] = 0;
                            ps[i1 + 3 + (i2 - 2) * rows] = 0;
                            ps[i1 - 4 + (i2 - 2) * rows] = 0;
                            ps[i1 + 4 + (i2 - 2) * rows] = 0;

                            ps[i1 + (i2 - 3) * rows] = 0;
                            ps[i1 - 1 + (i2 - 3) * rows] = 0;
                            ps[i1 + 1 + (i2 - 3) * rows] = 0;
                            ps[i1 - 2 + (i2 - 3) * rows] = 0;
                            ps[i1 + 2 + (i2 - 3) * rows] = 0;
                            ps[i1 - 3 + (i2 - 3) * rows] = 0;
                            ps[i1 + 3 + (i2 - 3) * rows] = 0;
                            ps[i1 - 4 + (i2 - 3) * rows] = 0;
                            ps[i1 + 4 + (i2 - 3) * rows] = 0;

                            ps[i1 + (i2 - 4) * rows] = 0;
                            ps[i1 - 1 + (i2 - 4) * rows] = 0;
                            ps[i1 + 1 + (i2 - 4) * rows] = 0;
                            ps[i1 - 2 + (i2 - 4) * rows] = 0;
                            ps[i1 + 2 + (i2 - 4) * rows] = 0;
                            ps[i1 - 3 + (i2 - 4) * rows] = 0;
                            ps[i1 + 3 + (i2 - 4) * rows] = 0;
                            ps[i1 - 4 + (i2 - 4) * rows] = 0;
                            ps[i1 + 4 + (i2 - 4) * rows] = 0;

                            ps[i1 + (i2 + 1) * rows] = 0;
                            ps[i1 - 1 + (i2 + 1) * rows] = 0;
                            ps[i1 + 1 + (i2 + 1) * rows] = 0;
                            ps[i1 - 2 + (i2 + 1) * rows] = 0;
                            ps[i1 + 2 + (i2 + 1) * rows] = 0;
                            ps[i1 - 3 + (i2 + 1) * rows] = 0;
                            ps[i1 + 3 + (i2 + 1) * rows] = 0;
                            ps[i1 - 4 + (i2 + 1) * rows] = 0;
                            ps[i1 + 4 + (i2 + 1) * rows] = 0;

                            ps[i1 + (i2 + 2) * rows] = 0;
                            ps[i1 - 1 + (i2 + 2) * rows] = 0;
                            ps[i1 + 1 + (i2 + 2) * rows] = 0;
                            ps[i1 - 2 + (i2 + 2) * rows] = 0;
                            ps[i1 + 2 + (i2 + 2) * rows] = 0;
                            ps[i1 - 3 + (i2 + 2) * rows] = 0;
                            ps[i1 + 3 + (i2 + 2) * rows] = 0;
                            ps[i1 - 4 + (i2 + 2) * rows] = 0;
                            ps[i1 + 4 + (i2 + 2) * rows] = 0;

                            ps[i1 + (i2 + 3) * rows] = 0;
                            ps[i1 - 1 + (i2 + 3) * rows] = 0;
                            ps[i1 + 1 + (i2 + 3) * rows] = 0;
                            ps[i1 - 2 + (i2 + 3) * rows] = 0;
                            ps[i1 + 2 + (i2 + 3) * rows] = 0;
                            ps[i1 - 3 + (i2 + 3) * rows] = 0;
                            ps[i1 + 3 + (i2 + 3) * rows] = 0;
                            ps[i1 - 4 + (i2 + 3) * rows] = 0;
                            ps[i1 + 4 + (i2 + 3) * rows] = 0;

                            ps[i1 + (i2 + 4) * rows] = 0;
                            ps[i1 - 1 + (i2 + 4) * rows] = 0;
                            ps[i1 + 1 + (i2 + 4) * rows] = 0;
                            ps[i1 - 2 + (i2 + 4) * rows] = 0;
                            ps[i1 + 2 + (i2 + 4) * rows] = 0;
                            ps[i1 - 3 + (i2 + 4) * rows] = 0;
                            ps[i1 + 3 + (i2 + 4) * rows] = 0;
                            ps[i1 - 4 + (i2 + 4) * rows] = 0;
                            ps[i1 + 4 + (i2 + 4) * rows] = 0;
                        }
                    }
                }
                // Marked pixels become 128; unmarked bytes keep their earlier output values.
                for (i = 0; i < pix_num; i++)
                {
                    if (ps[i] == 0)
                        pixels1[i] = 128;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Smaller version of f11: the ring of a 9x9 square four pixels out, tested for mid-grey,
        /// with a 7x7 block stamped 128 when it passes.
        /// </summary>
        private Boolean f12()
        {
            int i1, i2, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25, p26, p27, p28, p29, p30, p31, p32;
            int rows = width;
            int cols = height;
            int pix_num = cols * rows;
            try
            {
                int i;
                int[] ps = new int[pix_num];
                for (i = 0; i < pix_num; i++)
                    ps[i] = 1;
                // A four-pixel margin keeps the ring samples, up to four pixels out, inside the
                // image.
                for (i2 = 4; i2 < height - 4; i2++)
                {
                    for (i1 = 4; i1 < width - 4; i1++)
                    {
                        // p1–p9 form the top row from -4 to +4, p10–p23 alternate left and right
                        // edges for rows -3 to +3, and p24–p32 form the bottom row.
                        p1 = pixels[i1 - 4 + (i2 - 4) * rows];
                        p2 = pixels[i1 - 3 + (i2 - 4) * rows];
                        p3 = pixels[i1 - 2 + (i2 - 4) * rows];
                        p4 = pixels[i1 - 1 + (i2 - 4) * rows];
                        p5 = pixels[i1 + (i2 - 4) * rows];
                        p6 = pixels[i1 + 1 + (i2 - 4) * rows];
                        p7 = pixels[i1 + 2 + (i2 - 4) * rows];
                        p8 = pixels[i1 + 3 + (i2 - 4) * rows];
                        p9 = pixels[i1 + 4 + (i2 - 4) * rows];

                        p10 = pixels[i1 - 4 + (i2 - 3) * rows];
                        p11 = pixels[i1 + 4 + (i2 - 3) * rows];

                        p12 = pixels[i1 - 4 + (i2 - 2) * rows];
                        p13 = pixels[i1 + 4 + (i2 - 2) * rows];

                        p14 = pixels[i1 - 4 + (i2 - 1) * rows];
                        p15 = pixels[i1 + 4 + (i2 - 1) * rows];

                        p16 = pixels[i1 - 4 + (i2) * rows];
                        p17 = pixels[i1 + 4 + (i2) * rows];

                        p18 = pixels[i1 - 4 + (i2 + 1) * rows];
                        p19 = pixels[i1 + 4 + (i2 + 1) * rows];

                        p20 = pixels[i1 - 4 + (i2 + 2) * rows];
                        p21 = pixels[i1 + 4 + (i2 + 2) * rows];

                        p22 = pixels[i1 - 4 + (i2 + 3) * rows];
                        p23 = pixels[i1 + 4 + (i2 + 3) * rows];

                        p24 = pixels[i1 - 4 + (i2 + 4) * rows];
                        p25 = pixels[i1 - 3 + (i2 + 4) * rows];
                        p26 = pixels[i1 - 2 + (i2 + 4) * rows];
                        p27 = pixels[i1 - 1 + (i2 + 4) * rows];
                        p28 = pixels[i1 + (i2 + 4) * rows];
                        p29 = pixels[i1 + 1 + (i2 + 4) * rows];
                        p30 = pixels[i1 + 2 + (i2 + 4) * rows];
                        p31 = pixels[i1 + 3 + (i2 + 4) * rows];
                        p32 = pixels[i1 + 4 + (i2 + 4) * rows];

                        int v;
                        // Counts all 28 ring samples except the four corners (p1, p9, p24, p32)
                        // that fall outside the mid-grey band.
                        v = f14_assist(p2) + f14_assist(p3) + f14_assist(p4) + f14_assist(p5) +
                            f14_assist(p6) + f14_assist(p7) + f14_assist(p8) + f14_assist(p10)
                            + f14_assist(p11) + f14_assist(p13) + f14_assist(p15) +
                            f14_assist(p17) + f14_assist(p19) + f14_assist(p21) +
                            f14_assist(p23) + f14_assist(p25) + f14_assist(p26)
                            + f14_assist(p27) + f14_assist(p28) + f14_assist(p29) + f14_assist(p30) +
                            f14_assist(p31) + f14_assist(p12) + f14_assist(p14) + f14_assist(p16) +
                            f14_assist(p18) + f14_assist(p20) + f14_assist(p22);

                        // A zero count marks the 49 cells at offsets -3 to +3, the whole area
                        // inside the ring.
                        if (v == 0)
                        {
                            ps[i1 + i2 * rows] = 0;
                            ps[i1 - 1 + i2 * rows] = 0;
                            ps[i1 + 1 + i2 * rows] = 0;
                            ps[i1 - 2 + i2 * rows] = 0;
                            ps[i1 + 2 + i2 * rows] = 0;
                            ps[i1 - 3 + i2 * rows] = 0;
                            ps[i1 + 3 + i2 * rows] = 0;

                            ps[i1 + (i2 - 1) * rows] = 0;
                            ps[i1 - 1 + (i2 - 1) * rows] = 0;
                            ps[i1 + 1 + (i2 - 1) * rows] = 0;
                            ps[i1 - 2 + (i2 - 1) * rows] = 0;
                            ps[i1 + 2 + (i2 - 1) * rows] = 0;
                            ps[i1 - 3 + (i2 - 1) * rows] = 0;
                            ps[i1 + 3 + (i2 - 1) * rows] = 0;

                            ps[i1 + (i2 - 2) * rows] = 0;
                            ps[i1 - 1 + (i2 - 2) * rows] = 0;
                            ps[i1 + 1 + (i2 - 2) * rows] = 0;
                            ps[i1 - 2 + (i2 - 2) * rows] = 0;
                            ps[i1 + 2 + (i2 - 2) * rows] = 0;
                            ps[i1 - 3 + (i2 - 2) * rows] = 0;
                            ps[i1 + 3 + (i2 - 2) * rows] = 0;

                            ps[i1 + (i2 - 3) * rows] = 0;
                            ps[i1 - 1 + (i2 - 3) * rows] = 0;
                            ps[i1 + 1 + (i2 - 3) * rows] = 0;
                            ps[i1 - 2 + (i2 - 3) * rows] = 0;
                            ps[i1 + 2 + (i2 - 3) * rows] = 0;
                            ps[i1 - 3 + (i2 - 3) * rows] = 0;
                            ps[i1 + 3 + (i2 - 3) * rows] = 0;

                            ps[i1 + (i2 + 1) * rows] = 0;
                            ps[i1 - 1 + (i2 + 1) * rows] = 0;
                            ps[i1 + 1 + (i2 + 1) * rows] = 0;
                            ps[i1 - 2 + (i2 + 1) * rows] = 0;
                            ps[i1 + 2 + (i2 + 1) * rows] = 0;
                            ps[i1 - 3 + (i2 + 1) * rows] = 0;
                            ps[i1 + 3 + (i2 + 1) * rows] = 0;

                            ps[i1 + (i2 + 2) * rows] = 0;
                            ps[i1 - 1 + (i2 + 2) * rows] = 0;
                            ps[i1 + 1 + (i2 + 2) * rows] = 0;
                            ps[i1 - 2 + (i2 + 2) * rows] = 0;
                            ps[i1 + 2 + (i2 + 2) * rows] = 0;
                            ps[i1 - 3 + (i2 + 2) * rows] = 0;
                            ps[i1 + 3 + (i2 + 2) * rows] = 0;

                            ps[i1 + (i2 + 3) * rows] = 0;
                            ps[i1 - 1 + (i2 + 3) * rows] = 0;
                            ps[i1 + 1 + (i2 + 3) * rows] = 0;
                            ps[i1 - 2 + (i2 + 3) * rows] = 0;
                            ps[i1 + 2 + (i2 + 3) * rows] = 0;
                            ps[i1 - 3 + (i2 + 3) * rows] = 0;
                            ps[i1 + 3 + (i2 + 3) * rows] = 0;
                        }
                    }
                }
                // Marked pixels become 128.
                for (i = 0; i < pix_num; i++)
                {
                    if (ps[i] == 0)
                        pixels1[i] = 128;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Smallest fixed version of the ring test: the 7x7 neighbourhood is read, only its 20
        /// non-corner ring samples are tested for mid-grey, and a 5x5 block is stamped 128 when
        /// they all pass.
        /// </summary>
        private Boolean f13()
        {
            int i1, i2, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25, p26, p27, p28, p29, p30, p31, p32, p33, p34, p35, p36, p37, p38, p39, p40, p41, p42, p43, p44, p45, p46, p47, p48, p49;
            int rows = width;
            int cols = height;
            int pix_num = cols * rows;
            try
            {
                int i;
                int[] ps = new int[pix_num];
                for (i = 0; i < pix_num; i++)
                    ps[i] = 1;
                for (i2 = 3; i2 < height - 3; i2++)
                {
                    for (i1 = 3; i1 < width - 3; i1++)
                    {
                        // The whole 7x7 block is loaded row by row (p1–p7 top row, p43–p49 bottom
                        // row), although only the outer ring enters the count.
                        p1 = pixels[i1 - 3 + (i2 - 3) * rows];
                        p2 = pixels[i1 - 2 + (i2 - 3) * rows];
                        p3 = pixels[i1 - 1 + (i2 - 3) * rows];
                        p4 = pixels[i1 + (i2 - 3) * rows];
                        p5 = pixels[i1 + 1 + (i2 - 3) * rows];
                        p6 = pixels[i1 + 2 + (i2 - 3) * rows];
                        p7 = pixels[i1 + 3 + (i2 - 3) * rows];

                        p8 = pixels[i1 - 3 + (i2 - 2) * rows];
                        p9 = pixels[i1 - 2 + (i2 - 2) * rows];
                        p10 = pixels[i1 - 1 + (i2 - 2) * rows];
                        p11 = pixels[i1 + (i2 - 2) * rows];
                        p12 = pixels[i1 + 1 + (i2 - 2) * rows];
                        p13 = pixels[i1 + 2 + (i2 - 2) * rows];
                        p14 = pixels[i1 + 3 + (i2 - 2) * rows];

                        p15 = pixels[i1 - 3 + (i2 - 1) * rows];
                        p16 = pixels[i1 - 2 + (i2 - 1) * rows];
                        p17 = pixels[i1 - 1 + (i2 - 1) * rows];
                        p18 = pixels[i1 + (i2 - 1) * rows];
                        p19 = pixels[i1 + 1 + (i2 - 1) * rows];
                        p20 = pixels[i1 + 2 + (i2 - 1) * rows];
                        p21 = pixels[i1 + 3 + (i2 - 1) * rows];

                        p22 = pixels[i1 - 3 + (i2) * rows];
                        p23 = pixels[i1 - 2 + (i2) * rows];
                        p24 = pixels[i1 - 1 + (i2) * rows];
                        p25 = pixels[i1 + (i2) * rows];
                        p26 = pixels[i1 + 1 + (i2) * rows];
                        p27 = pixels[i1 + 2 + (i2) * rows];
                        p28 = pixels[i1 + 3 + (i2) * rows];

                        p29 = pixels[i1 - 3 + (i2 + 1) * rows];
                        p30 = pixels[i1 - 2 + (i2 + 1) * rows];
                        p31 = pixels[i1 - 1 + (i2 + 1) * rows];
                        p32 = pixels[i1 + (i2 + 1) * rows];
                        p33 = pixels[i1 + 1 + (i2 + 1) * rows];
                        p34 = pixels[i1 + 2 + (i2 + 1) * rows];
                        p35 = pixels[i1 + 3 + (i2 + 1) * rows];

                        p36 = pixels[i1 - 3 + (i2 + 2) * rows];
                        p37 = pixels[i1 - 2 + (i2 + 2) * rows];
                        p38 = pixels[i1 - 1 + (i2 + 2) * rows];
                        p39 = pixels[i1 + (i2 + 2) * rows];
                        p40 = pixels[i1 + 1 + (i2 + 2) * rows];
                        p41 = pixels[i1 + 2 + (i2 + 2) * rows];
                        p42 = pixels[i1 + 3 + (i2 + 2) * rows];

                        p43 = pixels[i1 - 3 + (i2 + 3) * rows];
                        p44 = pixels[i1 - 2 + (i2 + 3) * rows];
                        p45 = pixels[i1 - 1 + (i2 + 3) * rows];
                        p46 = pixels[i1 + (i2 + 3) * rows];
                        p47 = pixels[i1 + 1 + (i2 + 3) * rows];
                        p48 = pixels[i1 + 2 + (i2 + 3) * rows];
                        p49 = pixels[i1 + 3 + (i2 + 3) * rows];

                        int v;
                        // Top row p2–p6, left column p8, p15, p22, p29 and p36, bottom row
                        // p44–p48, right column p14, p21, p28, p35 and p42: 20 samples in all.
                        v = f14_assist(p2) + f14_assist(p3) + f14_assist(p4) + f14_assist(p5) +
                            f14_assist(p6) + f14_assist(p8) + f14_assist(p15) + f14_assist(p22) + f14_assist(p29) +
                            f14_assist(p36) + f14_assist(p44) + f14_assist(p45) + f14_assist(p46) +
                            f14_assist(p47) + f14_assist(p48) + f14_assist(p14) + f14_assist(p21) +
                            f14_assist(p28) + f14_assist(p35) + f14_assist(p42);

                        // A zero count marks the 25 cells at offsets -2 to +2.
                        if (v == 0)
                        {
                            ps[i1 + i2 * rows] = 0;
                            ps[i1 - 1 + i2 * rows] = 0;
                            ps[i1 + 1 + i2 * rows] = 0;
                            ps[i1 - 2 + i2 * rows] = 0;
                            ps[i1 + 2 + i2 * rows] = 0;

                            ps[i1 + (i2 - 1) * rows] = 0;
                            ps[i1 - 1 + (i2 - 1) * rows] = 0;
                            ps[i1 + 1 + (i2 - 1) * rows] = 0;
                            ps[i1 - 2 + (i2 - 1) * rows] = 0;
                            ps[i1 + 2 + (i2 - 1) * rows] = 0;

                            ps[i1 + (i2 - 2) * rows] = 0;
                            ps[i1 - 1 + (i2 - 2) * rows] = 0;
                            ps[i1 + 1 + (i2 - 2) * rows] = 0;
                            ps[i1 - 2 + (i2 - 2) * rows] = 0;
                            ps[i1 + 2 + (i2 - 2) * rows] = 0;

                            ps[i1 + (i2 + 1) * rows] = 0;
                            ps[i1 - 1 + (i2 + 1) * rows] = 0;
                            ps[i1 + 1 + (i2 + 1) * rows] = 0;
                            ps[i1 - 2 + (i2 + 1) * rows] = 0;
                            ps[i1 + 2 + (i2 + 1) * rows] = 0;

                            ps[i1 + (i2 + 2) * rows] = 0;
                            ps[i1 - 1 + (i2 + 2) * rows] = 0;
                            ps[i1 + 1 + (i2 + 2) * rows] = 0;
                            ps[i1 - 2 + (i2 + 2) * rows] = 0;
                            ps[i1 + 2 + (i2 + 2) * rows] = 0;
                        }
                    }
                }
                // Marked pixels become 128.
                for (i = 0; i < pix_num; i++)
                {
                    if (ps[i] == 0)
                        pixels1[i] = 128;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Ring test with a window size set by a parameter. n2 is the half-width, the window is n =
        /// 2*n2 + 1 pixels wide, the ring without its corners is tested for mid-grey, and a (2*n2 -
        /// 1)-wide block is marked. With n2 = 1 the four direct neighbours decide whether only the
        /// centre is marked; n2 = 3 would match f13's geometry.
        /// </summary>
        private Boolean f14()
        {
            int i1, i2, p1;
            int n2 = 1;
            int n = 2 * n2 + 1;
            // Scratch copy of the current n-by-n window, indexed column + row * n, and reused for
            // every centre.
            int[] ps = new int[n * n];

            int j1, j2;
            int rows = width;
            int cols = height;
            int pix_num = cols * rows;

            try
            {
                int i;
                int[] ps1 = new int[pix_num];
                for (i = 0; i < pix_num; i++)
                    ps1[i] = 1;
                for (i2 = n2; i2 < height - n2; i2++)
                {
                    for (i1 = n2; i1 < width - n2; i1++)
                    {
                        int sum;
                        for (j2 = -n2; j2 <= n2; j2++)
                        {
                            for (j1 = -n2; j1 <= n2; j1++)
                            {
                                // Offsets j1 and j2 run from -n2 to +n2 and are shifted by n2 to
                                // index the scratch window from 0.
                                ps[j1 + n2 + (j2 + n2) * n] = pixels[i1 + j1 + (i2 + j2) * rows];
                            }
                        }
                        // The four loops sum the left column, right column, top row and bottom row
                        // of the window, skipping row and column indices 0 and n-1 along each edge
                        // so that the corners are left out. With n = 3 they read ps[3], ps[5],
                        // ps[1] and ps[7], the four direct neighbours.
                        sum = 0;
                        for (j1 = 1; j1 < n - 1; j1++)
                        {

                            sum += f14_assist(ps[j1 * n]);
                        }
                        for (j1 = 1; j1 < n - 1; j1++)
                        {

                            sum += f14_assist(ps[n - 1 + j1 * n]);
                        }
                        for (j1 = 1; j1 < n - 1; j1++)
                        {

                            sum += f14_assist(ps[j1]);
                        }
                        for (j1 = 1; j1 < n - 1; j1++)
                        {

                            sum += f14_assist(ps[j1 + (n - 1) * n]);
                        }

                        // A zero sum marks the block from -(n2-1) to n2-1 in both directions; for
                        // n2 = 1 that is only the centre pixel itself.
                        if (sum == 0)
                        {
                            for (j2 = -(n2 - 1); j2 <= n2 - 1; j2++)
                            {
                                for (j1 = -(n2 - 1); j1 <= n2 - 1; j1++)
                                {
                                    ps1[i1 + j1 + (i2 + j2) * rows] = 0;
                                }
                            }
                        }
                    }
                }
                // Marked pixels become 128; the rest of the output is left unchanged.
                for (i = 0; i < pix_num; i++)
                {
                    if (ps1[i] == 0)
                        pixels1[i] = 128;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        private Boolean f14_5x5()
        {
            int i1, i2, p1, p2, p3, p4, p5, p6, p10, p11, p15, p16, p20, p21, p22, p23, p24, p25;
            int rows = width;
            int cols = height;
            int pix_num = cols * rows;

            try
            {
                int i;
                int[] ps = new int[pix_num];
                for (i = 0; i < pix_num; i++)
                    ps[i] = 1;
                for (i2 = 2; i2 < height - 2; i2++)
                {
                    for (i1 = 2; i1 < width - 2; i1++)
                    {
                        p1 = pixels[i1 - 2 + (i2 - 2) * rows];
                        p2 = pixels[i1 - 1 + (i2 - 2) * rows];
                        p3 = pixels[i1 + (i2 - 2) * rows];
                        p4 = pixels[i1 + 1 + (i2 - 2) * rows];
                        p5 = pixels[i1 + 2 + (i2 - 2) * rows];

                        p6 = pixels[i1 - 2 + (i2 - 1) * rows];
                        p10 = pixels[i1 + 2 + (i2 - 1) * rows];

                        p11 = pixels[i1 - 2 + i2 * rows];
                        p15 = pixels[i1 + 2 + i2 * rows];

                        p16 = pixels[i1 - 2 + (i2 + 1) * rows];
                        p20 = pixels[i1 + 2 + (i2 + 1) * rows];

                        p21 = pixels[i1 - 2 + (i2 + 2) * rows];
                        p22 = pixels[i1 - 1 + (i2 + 2) * rows];
                        p23 = pixels[i1 + (i2 + 2) * rows];
                        p24 = pixels[i1 + 1 + (i2 + 2) * rows];
                        p25 = pixels[i1 + 2 + (i2 + 2) * rows];

                        int v;
                        v = f14_assist(p2) + f14_assist(p3) + f14_assist(p4) + f14_assist(p6) +
                        f14_assist(p11) + f14_assist(p16) + f14_assist(p22) + f14_assist(p23) +
                        f14_assist(p24) + f14_assist(p10) + f14_assist(p15) + f14_assist(p20);
                        if (v == 0)
                        {
                            ps[i1 + i2 * rows] = 0;
                            ps[i1 - 1 + i2 * rows] = 0;
                            ps[i1 + 1 + i2 * rows] = 0;

                            ps[i1 + (i2 - 1) * rows] = 0;
                            ps[i1 - 1 + (i2 - 1) * rows] = 0;
                            ps[i1 + 1 + (i2 - 1) * rows] = 0;

                            ps[i1 + (i2 + 1) * rows] = 0;
                            ps[i1 - 1 + (i2 + 1) * rows] = 0;
                            ps[i1 + 1 + (i2 + 1) * rows] = 0;
                        }
                    }
                }
                for (i = 0; i < pix_num; i++)
                {
                    if (ps[i] == 0)
                        pixels1[i] = 128;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Doubles the distance from mid-grey: (i - 128) * 2 for i ≥ 128 and (127 - i) * 2
        /// otherwise, giving 0–254. It returns 1 when that is above 65, so 94 and below or 161 and
        /// above count, while 95–160 do not. For example, 100 gives 54 and returns 0, and 170 gives
        /// 84 and returns 1.
        /// </summary>
        private int f14_assist(int i)
        {
            int max = 255;
            int min = 65;
            int red = 0;
            {
                if (i >= 128) red = ((i - 128) * 2);
                else red = (127 - i) * 2;
            }
            // Since red is at most 254, the red < max test always holds and only the lower bound
            // decides the result.
            if (red < max && red > min) return 1;
            return 0;
        }

        /// <summary>
        /// Same 13-sample 5x5 operator as f18 with a centre weight of 17, so the weights sum to 1
        /// and a flat area of value c keeps c: for a flat 100, 1700 - 1600 = 100.
        /// </summary>
        private Boolean f19()
        {
            int i1, i2, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25;
            int mi1 = 255; int mi2 = 0; int vv = 0;
            try
            {
                for (i2 = 2; i2 < height - 2; i2++)
                    for (i1 = 2; i1 < width - 2; i1++)
                    {
                        p1 = pixels[i1 - 2 + (i2 - 2) * width];
                        p2 = pixels[i1 - 1 + (i2 - 2) * width];
                        p3 = pixels[i1 + (i2 - 2) * width];
                        p4 = pixels[i1 + 1 + (i2 - 2) * width];
                        p5 = pixels[i1 + 2 + (i2 - 2) * width];

                        p6 = pixels[i1 - 2 + (i2 - 1) * width];
                        p7 = pixels[i1 - 1 + (i2 - 1) * width];
                        p8 = pixels[i1 + (i2 - 1) * width];
                        p9 = pixels[i1 + 1 + (i2 - 1) * width];
                        p10 = pixels[i1 + 2 + (i2 - 1) * width];

                        p11 = pixels[i1 - 2 + i2 * width];
                        p12 = pixels[i1 - 1 + i2 * width];
                        p13 = pixels[i1 + i2 * width];
                        p14 = pixels[i1 + 1 + i2 * width];
                        p15 = pixels[i1 + 2 + i2 * width];

                        p16 = pixels[i1 - 2 + (i2 + 1) * width];
                        p17 = pixels[i1 - 1 + (i2 + 1) * width];
                        p18 = pixels[i1 + (i2 + 1) * width];
                        p19 = pixels[i1 + 1 + (i2 + 1) * width];
                        p20 = pixels[i1 + 2 + (i2 + 1) * width];

                        p21 = pixels[i1 - 2 + (i2 + 2) * width];
                        p22 = pixels[i1 - 1 + (i2 + 2) * width];
                        p23 = pixels[i1 + (i2 + 2) * width];
                        p24 = pixels[i1 + 1 + (i2 + 2) * width];
                        p25 = pixels[i1 + 2 + (i2 + 2) * width];

                        // A lone bright centre of 10 on zeros gives 170; the rest of the
                        // neighbourhood pulls the result down by the weighted neighbours.
                        vv = 17 * p13 - 2 * (p8 + p12 + p18 + p14) - (p11 + p7 + p17 + p3 + p22 + p9 + p19 + p15);
                        vv = Math.Abs(vv);
                        if (vv > 255)
                            vv = 255;
                        pixels1[i1 + i2 * width] = intToByte(vv);
                        if (mi2 < vv)
                            mi2 = vv;
                        if (mi1 > vv)
                            mi1 = vv;
                    }
                // Min-max stretch over the ring one pixel in as well, which the first loop left
                // unwritten; edge2 replaces that ring afterwards.
                for (i2 = 1; i2 < height - 1; i2++)
                    for (i1 = 1; i1 < width - 1; i1++)
                        pixels1[i1 + i2 * width] = intToByte(((pixels1[i1 + i2 * width] - mi1) * 255 / Math.Max(mi2 - mi1, 1)));
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
