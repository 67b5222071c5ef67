// ImageProcessing80

namespace Peldador.TransApplet80.ImageProcessing80
{
    /// <summary>
    /// Cleans a grayscale image held in a row-major byte buffer. It turns white every filled disc
    /// whose outer ring holds few dark pixels. fCleanUpCircular runs three passes over the shared
    /// fields width, height, pixels and mark: it resets mark, samples a ring at each interior
    /// center through getCircleEdge and stamps a filled disc through setMarkerCircular, then turns
    /// mark into the output image. pixels is only read and the result ends up in mark, so both must
    /// hold at least width * height bytes and width and height must be set before the call.
    /// </summary>
    public class abmImageProcessLayerCleanUpFilterCircular
    {
        /// <summary>
        /// Shape codes. CIRCULAR is 1 and SQUARE is 2.
        /// </summary>
        protected const int CIRCULAR = 1;
        protected const int SQUARE = 2;

        /// <summary>
        /// Image size in pixels. Every buffer here is indexed row-major as ix + iy * width, so
        /// pixel (3, 2) in a 10-wide image sits at index 23.
        /// </summary>
        protected int width;
        /// <summary>
        /// Row count. fCleanUpCircular scans rows 0 to height - 1, and it keeps disc centers at
        /// least m rows away from the top and bottom.
        /// </summary>
        protected int height;
        /// <summary>
        /// Source gray levels, one byte per pixel, at least width * height long. The cleanup reads
        /// these and never writes them, so every ring test sees the original image however many
        /// discs have already been stamped.
        /// </summary>
        protected byte[] pixels;
        /// <summary>
        /// Work buffer of the same size. During the cleanup, 1 means keep and 0 means cleared.
        /// After the final pass it holds the output image: 255 where cleared and the source value
        /// elsewhere.
        /// </summary>
        protected byte[] mark;
        protected bool status;

        /// <summary>
        /// Holds one of the shape codes above and starts as CIRCULAR.
        /// </summary>
        protected int selection = CIRCULAR;


        /// <summary>
        /// Whitens every disc of radius m whose ring contains no more than cut dark pixels, and
        /// returns true once mark holds the cleaned image. The helpers map m of 1 or less to radius
        /// 1 and m above 11 to radius 11. Centers are tried only where ix and iy are at least m
        /// from each edge, so for any m of 1 or more each ring and disc stays inside the buffer.
        /// Example: with m = 3 and cut = 0, a dark speck whose 16 ring pixels are all light has its
        /// whole 37-pixel disc set to 255.
        /// </summary>
        protected bool fCleanUpCircular(int m, int cut)
        {
            // The catch turns any exception from the three passes, such as an index past the end
            // of a buffer shorter than width * height, into a false return.
            try
            {
                int ix, iy;

                // Pass one marks every pixel as keep (1), so in pass three only cells that a disc
                // stamped read 0.
                for (iy = 0; iy < height; iy++)
                {
                    for (ix = 0; ix < width; ix++)
                    {
                        // Any nonzero value would work here, because pass three tests only for 0.
                        mark[ix + iy * width] = 1;
                    }
                }

                // Pass two slides the center over the interior only. Rows run from m to height - m
                // - 1, so with height 20 and m = 3 the centers sit on rows 3 to 16 and the deepest
                // ring row, iy + 3, is 19. Pixels closer to the edge than m are never a center,
                // but a neighbour's disc can still cover them.
                for (iy = m; iy < height - m; iy++)
                {
                    // Columns keep the same margin. With width 10 and m = 2, ix runs from 2 to 7,
                    // so ix - 2 and ix + 2 stay within columns 0 to 9.
                    for (ix = m; ix < width - m; ix++)
                    {
                        // Number of dark pixels (value below 128, per f9_assist) on the ring of
                        // radius m around this center. It is read from pixels, not mark, so discs
                        // stamped earlier in this pass never change a later count, and the scan
                        // order does not affect the result.
                        int circleEdge = getCircleEdge(ix, iy, m);


                        // A ring with cut or fewer dark pixels counts as enclosing noise. A cut
                        // below 0 clears nothing, so the output equals the input. A cut at or
                        // above the ring size clears every tested disc; the ring size is 4 for
                        // radius 1 and 4m + 4 above that, up to 48.
                        if (circleEdge <= cut)
                        {
                            // Stamps 0 over the whole filled disc, ring included. Overlapping
                            // discs just write 0 again, so repeated stamps are harmless.
                            setMarkerCircular(ix, iy, m);
                        }
                    }
                }

                // Pass three turns the keep/clear map into the output image in place. Each cell is
                // read once and then overwritten, so a source value of 0 copied into mark cannot
                // be mistaken for a cleared cell later in the pass.
                for (iy = 0; iy < height; iy++)
                {
                    for (ix = 0; ix < width; ix++)
                    {
                        // Only cells that some disc covered still read 0 here, because pass one
                        // set every cell to 1 and pass two writes only 0.
                        if (mark[ix + iy * width] == 0)
                        {
                            // Cleared cells become white whatever their source value was. A 40
                            // under a stamped disc comes out as 255.
                            mark[ix + iy * width] = 255;
                        }
                        else
                        {
                            // Kept cells copy the source gray level unchanged, so a 40 that no
                            // qualifying disc covers stays 40.
                            mark[ix + iy * width] = pixels[ix + iy * width];
                        }
                    }
                }

            }
            catch
            {
                // Any exception ends the whole cleanup with false. mark may then hold a mix of 1,
                // 0 and copied values, so it is not a finished image.
                return false;
            }

            // Reached only after all three passes finish, with mark holding the full cleaned
            // image.
            return true;
        }


        // getCircleEdge

        protected int getCircleEdge(int ix, int iy, int m)
        {
            // Picks the ring sampler for radius m. m of 1 or less uses the four-neighbour cross, 2
            // through 11 each use their own ring, and anything above 11 falls through to radius
            // 11. setMarkerCircular uses the same mapping, so a ring and the disc it guards always
            // share a radius.
            if (m <= 1) { return getCircleEdge_m1(ix, iy); }
            if (m == 2) { return getCircleEdge_m2(ix, iy); }
            if (m == 3) { return getCircleEdge_m3(ix, iy); }
            if (m == 4) { return getCircleEdge_m4(ix, iy); }
            if (m == 5) { return getCircleEdge_m5(ix, iy); }
            if (m == 6) { return getCircleEdge_m6(ix, iy); }
            if (m == 7) { return getCircleEdge_m7(ix, iy); }
            if (m == 8) { return getCircleEdge_m8(ix, iy); }
            if (m == 9) { return getCircleEdge_m9(ix, iy); }
            if (m == 10) { return getCircleEdge_m10(ix, iy); }
            if (m == 11) { return getCircleEdge_m11(ix, iy); }

            // Radii above 11 are capped here. With m = 15 the ring is sampled at radius 11, while
            // fCleanUpCircular still keeps a 15-pixel margin from the edges.
            return getCircleEdge_m11(ix, iy);
        }


        // setMarkerCircular

        protected void setMarkerCircular(int ix, int iy, int m)
        {
            // Stamps the disc that pairs with the ring getCircleEdge sampled for the same m, using
            // the same mapping: m of 1 or less gives the plus-shaped cross, 2 to 11 give their own
            // disc, and above 11 gives the radius-11 disc.
            if (m <= 1) { setMarkerCircular1(ix, iy, 0); return; }
            if (m == 2) { setMarkerCircular2(ix, iy, 0); return; }
            if (m == 3) { setMarkerCircular3(ix, iy, 0); return; }
            if (m == 4) { setMarkerCircular4(ix, iy, 0); return; }
            if (m == 5) { setMarkerCircular5(ix, iy, 0); return; }
            if (m == 6) { setMarkerCircular6(ix, iy, 0); return; }
            if (m == 7) { setMarkerCircular7(ix, iy, 0); return; }
            if (m == 8) { setMarkerCircular8(ix, iy, 0); return; }
            if (m == 9) { setMarkerCircular9(ix, iy, 0); return; }
            if (m == 10) { setMarkerCircular10(ix, iy, 0); return; }
            if (m == 11) { setMarkerCircular11(ix, iy, 0); return; }

            // Radii above 11 stamp the radius-11 disc, matching the capped ring in getCircleEdge.
            setMarkerCircular11(ix, iy, 0);
        }











        // getCircleEdge_m1

        protected int getCircleEdge_m1(int ix, int iy)
        {
            // Counts dark pixels among the four direct neighbours of (ix, iy): left, right, up and
            // down. The center itself is not sampled, so the result runs from 0 to 4. It needs ix
            // and iy at least 1 from every edge, which a margin of 1 in fCleanUpCircular provides.
            // Example: left 30, right 200, up 90 and down 250 give 1 + 0 + 1 + 0 = 2.
            int count = 0;

            // m=1
            int cm1_n0 = f9_assist(pixels[(ix - 1) + (iy) * width]);
            // The horizontal neighbours sit one cell either side of the center in the buffer.
            int cp1_n0 = f9_assist(pixels[(ix + 1) + (iy) * width]);
            // The vertical neighbours are a whole row away. With width 10, (ix, iy - 1) is 10
            // cells before the center.
            int cp0_nm1 = f9_assist(pixels[(ix) + (iy - 1) * width]);
            int cp0_np1 = f9_assist(pixels[(ix) + (iy + 1) * width]);

            // With cut = 0 the cross is cleared only when all four neighbours are 128 or brighter,
            // which erases a lone dark pixel along with its neighbours.
            count = cp0_nm1 + cm1_n0 + cp1_n0 + cp0_np1;

            return count;
        }




        // setMarkerCircular1

        private void setMarkerCircular1(int ix, int iy, int m)
        {
            // Zeroes the center and its four direct neighbours in mark, five cells forming a plus
            // sign. These are exactly the cells the radius-1 ring reads, plus the center. Diagonal
            // neighbours are not touched, so a dark pixel that meets the center only at a corner
            // is not cleared by this stamp.
            mark[ix + iy * width] = 0;

            // m=1
            mark[(ix - 1) + (iy) * width] = 0;
            mark[(ix + 1) + (iy) * width] = 0;
            mark[(ix) + (iy - 1) * width] = 0;
            mark[(ix) + (iy + 1) * width] = 0;
        }





        // getCircleEdge_m2

        protected int getCircleEdge_m2(int ix, int iy)
        {
            // Counts dark pixels on a 12-cell ring around (ix, iy), so the result runs from 0 to
            // 12. The ring has three cells across each of the rows two above and two below, and
            // two cells at columns ix - 2 and ix + 2 on each of rows iy - 1, iy and iy + 1. The
            // four corners (±2, ±2) are skipped, so the ring traces the edge of a 5x5 square with
            // clipped corners.
            int count = 0;

            // m=2
            int cm1_nm2 = f9_assist(pixels[(ix - 1) + (iy - 2) * width]);
            // Top edge: columns ix - 1 to ix + 1 on row iy - 2, all three read.
            int cp0_nm2 = f9_assist(pixels[(ix) + (iy - 2) * width]);
            int cp1_nm2 = f9_assist(pixels[(ix + 1) + (iy - 2) * width]);

            // Rows iy - 1 through iy + 1 use only the outermost columns, ix - 2 and ix + 2. The
            // inner columns belong to the disc interior and are never sampled.
            int cm2_nm1 = f9_assist(pixels[(ix - 2) + (iy - 1) * width]);
            int cp2_nm1 = f9_assist(pixels[(ix + 2) + (iy - 1) * width]);

            int cm2_n0 = f9_assist(pixels[(ix - 2) + (iy) * width]);
            int cp2_n0 = f9_assist(pixels[(ix + 2) + (iy) * width]);

            int cm2_np1 = f9_assist(pixels[(ix - 2) + (iy + 1) * width]);
            int cp2_np1 = f9_assist(pixels[(ix + 2) + (iy + 1) * width]);

            // The bottom edge mirrors the top: columns ix - 1 to ix + 1 on row iy + 2.
            int cm1_np2 = f9_assist(pixels[(ix - 1) + (iy + 2) * width]);
            int cp0_np2 = f9_assist(pixels[(ix) + (iy + 2) * width]);
            int cp1_np2 = f9_assist(pixels[(ix + 1) + (iy + 2) * width]);

            // Example: a dark 3x3 block centred on (ix, iy), with light pixels around it, leaves
            // all 12 ring cells light. The count is 0, so any cut of 0 or more clears the block.
            count = cm1_nm2 + cp0_nm2 + cp1_nm2 + cm2_nm1 + cp2_nm1 + cm2_n0 + cp2_n0 + cm2_np1 + cp2_np1 + cm1_np2 + cp0_np2 + cp1_np2;

            return count;
        }


        // setMarkerCircular2

        private void setMarkerCircular2(int ix, int iy, int m)
        {
            // Zeroes 21 cells: rows iy - 1, iy and iy + 1 across columns ix - 2 to ix + 2, and
            // rows iy - 2 and iy + 2 across ix - 1 to ix + 1. That is the 12-cell ring of
            // getCircleEdge_m2 plus the 9 cells it encloses, so whatever the ring surrounded is
            // whitened together with the ring itself.
            mark[ix + iy * width] = 0;

            // m=2
            mark[(ix - 1) + (iy) * width] = 0;
            mark[(ix + 1) + (iy) * width] = 0;
            mark[(ix - 2) + (iy) * width] = 0;
            mark[(ix + 2) + (iy) * width] = 0;

            // Row iy - 1 spans the same five columns as the center row, because the ring runs
            // straight down the sides for rows -1 to +1.
            mark[(ix) + (iy - 1) * width] = 0;
            mark[(ix - 1) + (iy - 1) * width] = 0;
            mark[(ix + 1) + (iy - 1) * width] = 0;
            mark[(ix - 2) + (iy - 1) * width] = 0;
            mark[(ix + 2) + (iy - 1) * width] = 0;

            // Row iy - 2 narrows to three columns, matching the top edge of the ring. The corners
            // at ix ± 2 stay untouched.
            mark[(ix) + (iy - 2) * width] = 0;
            mark[(ix - 1) + (iy - 2) * width] = 0;
            mark[(ix + 1) + (iy - 2) * width] = 0;

            // The lower half mirrors the upper rows: five columns on iy + 1, then three on iy + 2.
            mark[(ix) + (iy + 1) * width] = 0;
            mark[(ix - 1) + (iy + 1) * width] = 0;
            mark[(ix + 1) + (iy + 1) * width] = 0;
            mark[(ix - 2) + (iy + 1) * width] = 0;
            mark[(ix + 2) + (iy + 1) * width] = 0;

            mark[(ix) + (iy + 2) * width] = 0;
            mark[(ix - 1) + (iy + 2) * width] = 0;
            mark[(ix + 1) + (iy + 2) * width] = 0;

        }



        // getCircleEdge_m3

        protected int getCircleEdge_m3(int ix, int iy)
        {
            // Counts dark pixels on a 16-cell ring around (ix, iy), so the result runs from 0 to
            // 16. It reads three cells across each of rows iy ± 3, the diagonal cells ix ± 2 on
            // rows iy ± 2, and the straight sides ix ± 3 on the three middle rows. Every sampled
            // cell off the axes has |dx| + |dy| = 4, which is m + 1.
            int count = 0;

            // m=3
            int cm1_nm3 = f9_assist(pixels[(ix - 1) + (iy - 3) * width]);
            // The top edge lies three rows up. The loop margin of 3 keeps iy - 3 at row 0 or below
            // it in index order, never negative.
            int cp0_nm3 = f9_assist(pixels[(ix) + (iy - 3) * width]);
            int cp1_nm3 = f9_assist(pixels[(ix + 1) + (iy - 3) * width]);

            // Diagonal step: row iy - 2 is sampled only at columns ix ± 2. (ix ± 3, iy - 3) has
            // |dx| + |dy| = 6 and is not part of the ring.
            int cm2_nm2 = f9_assist(pixels[(ix - 2) + (iy - 2) * width]);
            int cp2_nm2 = f9_assist(pixels[(ix + 2) + (iy - 2) * width]);

            // Sides: columns ix ± 3 on rows iy - 1, iy and iy + 1, six cells in a straight
            // vertical run.
            int cm3_nm1 = f9_assist(pixels[(ix - 3) + (iy - 1) * width]);
            int cp3_nm1 = f9_assist(pixels[(ix + 3) + (iy - 1) * width]);
            int cm3_n0 = f9_assist(pixels[(ix - 3) + (iy) * width]);
            int cp3_n0 = f9_assist(pixels[(ix + 3) + (iy) * width]);
            int cm3_np1 = f9_assist(pixels[(ix - 3) + (iy + 1) * width]);
            int cp3_np1 = f9_assist(pixels[(ix + 3) + (iy + 1) * width]);

            // The lower diagonal mirrors the upper one at ix ± 2 on row iy + 2.
            int cm2_np2 = f9_assist(pixels[(ix - 2) + (iy + 2) * width]);
            int cp2_np2 = f9_assist(pixels[(ix + 2) + (iy + 2) * width]);

            // Bottom edge: columns ix - 1 to ix + 1 on row iy + 3.
            int cm1_np3 = f9_assist(pixels[(ix - 1) + (iy + 3) * width]);
            int cp0_np3 = f9_assist(pixels[(ix) + (iy + 3) * width]);
            int cp1_np3 = f9_assist(pixels[(ix + 1) + (iy + 3) * width]);

            // Example: if everything within reach is light except one dark pixel at (ix + 3, iy +
            // 1), only cp3_np1 contributes and the count is 1. A cut of 1 then still clears the
            // disc, and a cut of 0 keeps it.
            count = cm1_nm3 + cp0_nm3 + cp1_nm3 + cm2_nm2 + cp2_nm2 + cm3_nm1 + cp3_nm1 + cm3_n0 + cp3_n0 + cm3_np1 +
                cp3_np1 + cm2_np2 + cp2_np2 + cm1_np3 + cp0_np3 + cp1_np3;

            return count;
        }



        // setMarkerCircular3

        private void setMarkerCircular3(int ix, int iy, int m)
        {
            // Zeroes 37 cells: the 16-cell ring from getCircleEdge_m3 plus the 21 cells it
            // encloses. Rows iy - 1 to iy + 1 span ix - 3 to ix + 3, rows iy ± 2 span ix - 2 to ix
            // + 2, and rows iy ± 3 span ix - 1 to ix + 1. Every cell stamped satisfies |dx| ≤ 3,
            // |dy| ≤ 3 and |dx| + |dy| ≤ 4.
            mark[ix + iy * width] = 0;

            // m=3
            mark[(ix - 1) + (iy) * width] = 0;
            mark[(ix + 1) + (iy) * width] = 0;
            mark[(ix - 2) + (iy) * width] = 0;
            mark[(ix + 2) + (iy) * width] = 0;
            mark[(ix - 3) + (iy) * width] = 0;
            mark[(ix + 3) + (iy) * width] = 0;

            // Row iy - 1 keeps the full seven-column width, matching the straight sides of the
            // ring.
            mark[(ix) + (iy - 1) * width] = 0;
            mark[(ix - 1) + (iy - 1) * width] = 0;
            mark[(ix + 1) + (iy - 1) * width] = 0;
            mark[(ix - 2) + (iy - 1) * width] = 0;
            mark[(ix + 2) + (iy - 1) * width] = 0;
            mark[(ix - 3) + (iy - 1) * width] = 0;
            mark[(ix + 3) + (iy - 1) * width] = 0;

            // Row iy - 2 drops to five columns and ends at the ring's diagonal cells ix ± 2.
            mark[(ix) + (iy - 2) * width] = 0;
            mark[(ix - 1) + (iy - 2) * width] = 0;
            mark[(ix + 1) + (iy - 2) * width] = 0;
            mark[(ix - 2) + (iy - 2) * width] = 0;
            mark[(ix + 2) + (iy - 2) * width] = 0;

            // Top row iy - 3 has three columns, the ring's top edge.
            mark[(ix) + (iy - 3) * width] = 0;
            mark[(ix - 1) + (iy - 3) * width] = 0;
            mark[(ix + 1) + (iy - 3) * width] = 0;

            // The rows below the center mirror those above: seven, five, then three columns.
            mark[(ix) + (iy + 1) * width] = 0;
            mark[(ix - 1) + (iy + 1) * width] = 0;
            mark[(ix + 1) + (iy + 1) * width] = 0;
            mark[(ix - 2) + (iy + 1) * width] = 0;
            mark[(ix + 2) + (iy + 1) * width] = 0;
            mark[(ix - 3) + (iy + 1) * width] = 0;
            mark[(ix + 3) + (iy + 1) * width] = 0;

            mark[(ix) + (iy + 2) * width] = 0;
            mark[(ix - 1) + (iy + 2) * width] = 0;
            mark[(ix + 1) + (iy + 2) * width] = 0;
            mark[(ix - 2) + (iy + 2) * width] = 0;
            mark[(ix + 2) + (iy + 2) * width] = 0;

            mark[(ix) + (iy + 3) * width] = 0;
            mark[(ix - 1) + (iy + 3) * width] = 0;
            mark[(ix + 1) + (iy + 3) * width] = 0;

        }



        // getCircleEdge_m4

        protected int getCircleEdge_m4(int ix, int iy)
        {
            // Counts dark pixels on a 20-cell ring around (ix, iy), so the result runs from 0 to
            // 20. The ring has three cells across rows iy ± 4, diagonal steps at ix ± 2 on rows iy
            // ± 3 and ix ± 3 on rows iy ± 2, and straight sides at ix ± 4 on the three middle
            // rows. Each off-axis cell has |dx| + |dy| = 5.
            int count = 0;

            // m=4
            int cm1_nm4 = f9_assist(pixels[(ix - 1) + (iy - 4) * width]);
            int cp0_nm4 = f9_assist(pixels[(ix) + (iy - 4) * width]);
            int cp1_nm4 = f9_assist(pixels[(ix + 1) + (iy - 4) * width]);

            // Rows iy - 3 and iy - 2 step outward one column per row, first at ix ± 2 and then at
            // ix ± 3.
            int cm2_nm3 = f9_assist(pixels[(ix - 2) + (iy - 3) * width]);
            int cp2_nm3 = f9_assist(pixels[(ix + 2) + (iy - 3) * width]);

            int cm3_nm2 = f9_assist(pixels[(ix - 3) + (iy - 2) * width]);
            int cp3_nm2 = f9_assist(pixels[(ix + 3) + (iy - 2) * width]);

            // The straight sides: ix ± 4 on rows iy - 1, iy and iy + 1, six cells in all.
            int cm4_nm1 = f9_assist(pixels[(ix - 4) + (iy - 1) * width]);
            int cp4_nm1 = f9_assist(pixels[(ix + 4) + (iy - 1) * width]);
            int cm4_n0 = f9_assist(pixels[(ix - 4) + (iy) * width]);
            int cp4_n0 = f9_assist(pixels[(ix + 4) + (iy) * width]);
            int cm4_np1 = f9_assist(pixels[(ix - 4) + (iy + 1) * width]);
            int cp4_np1 = f9_assist(pixels[(ix + 4) + (iy + 1) * width]);

            // The lower diagonal steps mirror the upper ones: ix ± 3 on iy + 2, then ix ± 2 on iy
            // + 3.
            int cm3_np2 = f9_assist(pixels[(ix - 3) + (iy + 2) * width]);
            int cp3_np2 = f9_assist(pixels[(ix + 3) + (iy + 2) * width]);

            int cm2_np3 = f9_assist(pixels[(ix - 2) + (iy + 3) * width]);
            int cp2_np3 = f9_assist(pixels[(ix + 2) + (iy + 3) * width]);

            // Bottom edge: three columns on row iy + 4, which the margin of 4 keeps at most at row
            // height - 1.
            int cm1_np4 = f9_assist(pixels[(ix - 1) + (iy + 4) * width]);
            int cp0_np4 = f9_assist(pixels[(ix) + (iy + 4) * width]);
            int cp1_np4 = f9_assist(pixels[(ix + 1) + (iy + 4) * width]);

            // Example: every ring cell lies 4 out on an axis or has |dx| + |dy| = 5, which needs a
            // coordinate of 3 or more. A dark 5x5 square centred on (ix, iy) reaches only 2 out,
            // so it leaves the count at 0 and is cleared at any cut of 0 or more.
            count = cm1_nm4 + cp0_nm4 + cp1_nm4 + cm2_nm3 + cp2_nm3 + cm3_nm2 + cp3_nm2 + cm4_nm1 + cp4_nm1 +
                cm4_n0 + cp4_n0 + cm4_np1 + cp4_np1 + cm3_np2 + cp3_np2 + cm2_np3 + cp2_np3 +
                cm1_np4 + cp0_np4 + cp1_np4;

            return count;
        }



        // setMarkerCircular4

        private void setMarkerCircular4(int ix, int iy, int m)
        {
            // Zeroes 57 cells: 9 columns on rows iy - 1 to iy + 1, then 7, 5 and 3 columns on rows
            // iy ± 2, iy ± 3 and iy ± 4. That is the 20-cell ring of getCircleEdge_m4 plus the 37
            // cells inside it. Every stamped cell satisfies |dx| + |dy| ≤ 5 inside a 9x9 square.
            mark[ix + iy * width] = 0;

            // m=4
            mark[(ix - 1) + (iy) * width] = 0;
            mark[(ix + 1) + (iy) * width] = 0;
            mark[(ix - 2) + (iy) * width] = 0;
            mark[(ix + 2) + (iy) * width] = 0;
            mark[(ix - 3) + (iy) * width] = 0;
            mark[(ix + 3) + (iy) * width] = 0;
            mark[(ix - 4) + (iy) * width] = 0;
            mark[(ix + 4) + (iy) * width] = 0;

            // Row iy - 1 spans ix - 4 to ix + 4, the same width as the center row.
            mark[(ix) + (iy - 1) * width] = 0;
            mark[(ix - 1) + (iy - 1) * width] = 0;
            mark[(ix + 1) + (iy - 1) * width] = 0;
            mark[(ix - 2) + (iy - 1) * width] = 0;
            mark[(ix + 2) + (iy - 1) * width] = 0;
            mark[(ix - 3) + (iy - 1) * width] = 0;
            mark[(ix + 3) + (iy - 1) * width] = 0;
            mark[(ix - 4) + (iy - 1) * width] = 0;
            mark[(ix + 4) + (iy - 1) * width] = 0;

            // Row iy - 2 spans ix ± 3, out to the ring's diagonal cells on that row.
            mark[(ix) + (iy - 2) * width] = 0;
            mark[(ix - 1) + (iy - 2) * width] = 0;
            mark[(ix + 1) + (iy - 2) * width] = 0;
            mark[(ix - 2) + (iy - 2) * width] = 0;
            mark[(ix + 2) + (iy - 2) * width] = 0;
            mark[(ix - 3) + (iy - 2) * width] = 0;
            mark[(ix + 3) + (iy - 2) * width] = 0;

            // Row iy - 3 spans ix ± 2.
            mark[(ix) + (iy - 3) * width] = 0;
            mark[(ix - 1) + (iy - 3) * width] = 0;
            mark[(ix + 1) + (iy - 3) * width] = 0;
            mark[(ix - 2) + (iy - 3) * width] = 0;
            mark[(ix + 2) + (iy - 3) * width] = 0;

            // Top row iy - 4 has three columns.
            mark[(ix) + (iy - 4) * width] = 0;
            mark[(ix - 1) + (iy - 4) * width] = 0;
            mark[(ix + 1) + (iy - 4) * width] = 0;

            // The lower half mirrors the upper one: 9, 7, 5 and 3 columns on rows iy + 1 to iy +
            // 4.
            mark[(ix) + (iy + 1) * width] = 0;
            mark[(ix - 1) + (iy + 1) * width] = 0;
            mark[(ix + 1) + (iy + 1) * width] = 0;
            mark[(ix - 2) + (iy + 1) * width] = 0;
            mark[(ix + 2) + (iy + 1) * width] = 0;
            mark[(ix - 3) + (iy + 1) * width] = 0;
            mark[(ix + 3) + (iy + 1) * width] = 0;
            mark[(ix - 4) + (iy + 1) * width] = 0;
            mark[(ix + 4) + (iy + 1) * width] = 0;

            mark[(ix) + (iy + 2) * width] = 0;
            mark[(ix - 1) + (iy + 2) * width] = 0;
            mark[(ix + 1) + (iy + 2) * width] = 0;
            mark[(ix - 2) + (iy + 2) * width] = 0;
            mark[(ix + 2) + (iy + 2) * width] = 0;
            mark[(ix - 3) + (iy + 2) * width] = 0;
            mark[(ix + 3) + (iy + 2) * width] = 0;

            mark[(ix) + (iy + 3) * width] = 0;
            mark[(ix - 1) + (iy + 3) * width] = 0;
            mark[(ix + 1) + (iy + 3) * width] = 0;
            mark[(ix - 2) + (iy + 3) * width] = 0;
            mark[(ix + 2) + (iy + 3) * width] = 0;

            mark[(ix) + (iy + 4) * width] = 0;
            mark[(ix - 1) + (iy + 4) * width] = 0;
            mark[(ix + 1) + (iy + 4) * width] = 0;

        }





        // getCircleEdge_m5

        protected int getCircleEdge_m5(int ix, int iy)
        {
            // Counts dark pixels on a 24-cell ring around (ix, iy), so the result runs from 0 to
            // 24. The ring has three cells across rows iy ± 5, diagonal cells on rows iy ± 4, iy ±
            // 3 and iy ± 2 at ix ± 2, ix ± 3 and ix ± 4, and straight sides at ix ± 5 on the three
            // middle rows. Each off-axis cell has |dx| + |dy| = 6.
            int count = 0;

            // m=5
            int cm1_nm5 = f9_assist(pixels[(ix - 1) + (iy - 5) * width]);
            int cp0_nm5 = f9_assist(pixels[(ix) + (iy - 5) * width]);
            int cp1_nm5 = f9_assist(pixels[(ix + 1) + (iy - 5) * width]);

            // Three diagonal steps run from row iy - 4 to iy - 2, moving one column out per row.
            int cm2_nm4 = f9_assist(pixels[(ix - 2) + (iy - 4) * width]);
            int cp2_nm4 = f9_assist(pixels[(ix + 2) + (iy - 4) * width]);

            // (ix ± 3, iy - 3) lies on the exact diagonal. The ring can include such a cell
            // because m + 1 = 6 is even.
            int cm3_nm3 = f9_assist(pixels[(ix - 3) + (iy - 3) * width]);
            int cp3_nm3 = f9_assist(pixels[(ix + 3) + (iy - 3) * width]);

            int cm4_nm2 = f9_assist(pixels[(ix - 4) + (iy - 2) * width]);
            int cp4_nm2 = f9_assist(pixels[(ix + 4) + (iy - 2) * width]);

            // Straight sides: columns ix ± 5 on rows iy - 1, iy and iy + 1.
            int cm5_nm1 = f9_assist(pixels[(ix - 5) + (iy - 1) * width]);
            int cp5_nm1 = f9_assist(pixels[(ix + 5) + (iy - 1) * width]);
            int cm5_n0 = f9_assist(pixels[(ix - 5) + (iy) * width]);
            int cp5_n0 = f9_assist(pixels[(ix + 5) + (iy) * width]);
            int cm5_np1 = f9_assist(pixels[(ix - 5) + (iy + 1) * width]);
            int cp5_np1 = f9_assist(pixels[(ix + 5) + (iy + 1) * width]);

            // The lower diagonal mirrors the upper one, from ix ± 4 on row iy + 2 to ix ± 2 on row
            // iy + 4.
            int cm4_np2 = f9_assist(pixels[(ix - 4) + (iy + 2) * width]);
            int cp4_np2 = f9_assist(pixels[(ix + 4) + (iy + 2) * width]);

            int cm3_np3 = f9_assist(pixels[(ix - 3) + (iy + 3) * width]);
            int cp3_np3 = f9_assist(pixels[(ix + 3) + (iy + 3) * width]);

            int cm2_np4 = f9_assist(pixels[(ix - 2) + (iy + 4) * width]);
            int cp2_np4 = f9_assist(pixels[(ix + 2) + (iy + 4) * width]);

            // Bottom edge: ix - 1 to ix + 1 on row iy + 5.
            int cm1_np5 = f9_assist(pixels[(ix - 1) + (iy + 5) * width]);
            int cp0_np5 = f9_assist(pixels[(ix) + (iy + 5) * width]);
            int cp1_np5 = f9_assist(pixels[(ix + 1) + (iy + 5) * width]);

            // Example: a dark 7x7 square centred on (ix, iy) reaches 3 out. Its four corners (ix ±
            // 3, iy ± 3) are ring cells, and no other ring cell falls inside it, so the count is
            // 4. A cut of 4 or more is needed to clear it.
            count = cm1_nm5 + cp0_nm5 + cp1_nm5 + cm2_nm4 + cp2_nm4 + cm3_nm3 + cp3_nm3 + cm4_nm2 + cp4_nm2 + cm5_nm1 +
                cp5_nm1 + cm5_n0 + cp5_n0 + cm5_np1 + cp5_np1 + cm4_np2 + cp4_np2 + cm3_np3 + cp3_np3 + cm2_np4 +
                cp2_np4 + cm1_np5 + cp0_np5 + cp1_np5;

            return count;
        }



        // setMarkerCircular5

        private void setMarkerCircular5(int ix, int iy, int m)
        {
            // Zeroes 81 cells: 11 columns on rows iy - 1 to iy + 1, then 9, 7, 5 and 3 columns on
            // rows iy ± 2 through iy ± 5. That is the 24-cell ring of getCircleEdge_m5 plus the 57
            // cells inside it. Every stamped cell satisfies |dx| + |dy| ≤ 6 within an 11x11
            // square.
            mark[ix + iy * width] = 0;

            // m=5
            mark[(ix - 1) + (iy) * width] = 0;
            mark[(ix + 1) + (iy) * width] = 0;
            mark[(ix - 2) + (iy) * width] = 0;
            mark[(ix + 2) + (iy) * width] = 0;
            mark[(ix - 3) + (iy) * width] = 0;
            mark[(ix + 3) + (iy) * width] = 0;
            mark[(ix - 4) + (iy) * width] = 0;
            mark[(ix + 4) + (iy) * width] = 0;
            mark[(ix - 5) + (iy) * width] = 0;
            mark[(ix + 5) + (iy) * width] = 0;

            // Row iy - 1 keeps the full width ix - 5 to ix + 5.
            mark[(ix) + (iy - 1) * width] = 0;
            mark[(ix - 1) + (iy - 1) * width] = 0;
            mark[(ix + 1) + (iy - 1) * width] = 0;
            mark[(ix - 2) + (iy - 1) * width] = 0;
            mark[(ix + 2) + (iy - 1) * width] = 0;
            mark[(ix - 3) + (iy - 1) * width] = 0;
            mark[(ix + 3) + (iy - 1) * width] = 0;
            mark[(ix - 4) + (iy - 1) * width] = 0;
            mark[(ix + 4) + (iy - 1) * width] = 0;
            mark[(ix - 5) + (iy - 1) * width] = 0;
            mark[(ix + 5) + (iy - 1) * width] = 0;

            // Row iy - 2 narrows to ix ± 4.
            mark[(ix) + (iy - 2) * width] = 0;
            mark[(ix - 1) + (iy - 2) * width] = 0;
            mark[(ix + 1) + (iy - 2) * width] = 0;
            mark[(ix - 2) + (iy - 2) * width] = 0;
            mark[(ix + 2) + (iy - 2) * width] = 0;
            mark[(ix - 3) + (iy - 2) * width] = 0;
            mark[(ix + 3) + (iy - 2) * width] = 0;
            mark[(ix - 4) + (iy - 2) * width] = 0;
            mark[(ix + 4) + (iy - 2) * width] = 0;

            // Row iy - 3 spans ix ± 3, which includes the ring's diagonal corner (ix ± 3, iy - 3).
            mark[(ix) + (iy - 3) * width] = 0;
            mark[(ix - 1) + (iy - 3) * width] = 0;
            mark[(ix + 1) + (iy - 3) * width] = 0;
            mark[(ix - 2) + (iy - 3) * width] = 0;
            mark[(ix + 2) + (iy - 3) * width] = 0;
            mark[(ix - 3) + (iy - 3) * width] = 0;
            mark[(ix + 3) + (iy - 3) * width] = 0;

            // Row iy - 4 spans ix ± 2.
            mark[(ix) + (iy - 4) * width] = 0;
            mark[(ix - 1) + (iy - 4) * width] = 0;
            mark[(ix + 1) + (iy - 4) * width] = 0;
            mark[(ix - 2) + (iy - 4) * width] = 0;
            mark[(ix + 2) + (iy - 4) * width] = 0;

            // Top row iy - 5 has three columns and is the deepest row this stamp reaches upward.
            mark[(ix) + (iy - 5) * width] = 0;
            mark[(ix - 1) + (iy - 5) * width] = 0;
            mark[(ix + 1) + (iy - 5) * width] = 0;

            // The rows below the center mirror those above, from 11 columns on iy + 1 down to 3 on
            // iy + 5.
            mark[(ix) + (iy + 1) * width] = 0;
            mark[(ix - 1) + (iy + 1) * width] = 0;
            mark[(ix + 1) + (iy + 1) * width] = 0;
            mark[(ix - 2) + (iy + 1) * width] = 0;
            mark[(ix + 2) + (iy + 1) * width] = 0;
            mark[(ix - 3) + (iy + 1) * width] = 0;
            mark[(ix + 3) + (iy + 1) * width] = 0;
            mark[(ix - 4) + (iy + 1) * width] = 0;
            mark[(ix + 4) + (iy + 1) * width] = 0;
            mark[(ix - 5) + (iy + 1) * width] = 0;
            mark[(ix + 5) + (iy + 1) * width] = 0;

            mark[(ix) + (iy + 2) * width] = 0;
            mark[(ix - 1) + (iy + 2) * width] = 0;
            mark[(ix + 1) + (iy + 2) * width] = 0;
            mark[(ix - 2) + (iy + 2) * width] = 0;
            mark[(ix + 2) + (iy + 2) * width] = 0;
            mark[(ix - 3) + (iy + 2) * width] = 0;
            mark[(ix + 3) + (iy + 2) * width] = 0;
            mark[(ix - 4) + (iy + 2) * width] = 0;
            mark[(ix + 4) + (iy + 2) * width] = 0;

            mark[(ix) + (iy + 3) * width] = 0;
            mark[(ix - 1) + (iy + 3) * width] = 0;
            mark[(ix + 1) + (iy + 3) * width] = 0;
            mark[(ix - 2) + (iy + 3) * width] = 0;
            mark[(ix + 2) + (iy + 3) * width] = 0;
            mark[(ix - 3) + (iy + 3) * width] = 0;
            mark[(ix + 3) + (iy + 3) * width] = 0;

            mark[(ix) + (iy + 4) * width] = 0;
            mark[(ix - 1) + (iy + 4) * width] = 0;
            mark[(ix + 1) + (iy + 4) * width] = 0;
            mark[(ix - 2) + (iy + 4) * width] = 0;
            mark[(ix + 2) + (iy + 4) * width] = 0;

            // The bottom row iy + 5 stays inside the buffer because the loop margin keeps iy at
            // most height - 6.
            mark[(ix) + (iy + 5) * width] = 0;
            mark[(ix - 1) + (iy + 5) * width] = 0;
            mark[(ix + 1) + (iy + 5) * width] = 0;

        }

        // setMarkerCircular6

        private void setMarkerCircular6(int ix, int iy, int m)
        {
            // Zeroes 109 cells: 13 columns on rows iy - 1 to iy + 1, then 11, 9, 7, 5 and 3
            // columns on rows iy ± 2 through iy ± 6. That is the 28-cell ring of getCircleEdge_m6
            // plus the 81 cells inside it. Every stamped cell satisfies |dx| + |dy| ≤ 7 within a
            // 13x13 square.
            mark[ix + iy * width] = 0;

            // m=6
            mark[(ix - 1) + (iy) * width] = 0;
            mark[(ix + 1) + (iy) * width] = 0;
            mark[(ix - 2) + (iy) * width] = 0;
            mark[(ix + 2) + (iy) * width] = 0;
            mark[(ix - 3) + (iy) * width] = 0;
            mark[(ix + 3) + (iy) * width] = 0;
            mark[(ix - 4) + (iy) * width] = 0;
            mark[(ix + 4) + (iy) * width] = 0;
            mark[(ix - 5) + (iy) * width] = 0;
            mark[(ix + 5) + (iy) * width] = 0;
            mark[(ix - 6) + (iy) * width] = 0;
            mark[(ix + 6) + (iy) * width] = 0;

            // Row iy - 1 spans ix - 6 to ix + 6, as wide as the center row.
            mark[(ix) + (iy - 1) * width] = 0;
            mark[(ix - 1) + (iy - 1) * width] = 0;
            mark[(ix + 1) + (iy - 1) * width] = 0;
            mark[(ix - 2) + (iy - 1) * width] = 0;
            mark[(ix + 2) + (iy - 1) * width] = 0;
            mark[(ix - 3) + (iy - 1) * width] = 0;
            mark[(ix + 3) + (iy - 1) * width] = 0;
            mark[(ix - 4) + (iy - 1) * width] = 0;
            mark[(ix + 4) + (iy - 1) * width] = 0;
            mark[(ix - 5) + (iy - 1) * width] = 0;
            mark[(ix + 5) + (iy - 1) * width] = 0;
            mark[(ix - 6) + (iy - 1) * width] = 0;
            mark[(ix + 6) + (iy - 1) * width] = 0;

            // Row iy - 2 spans ix ± 5.
            mark[(ix) + (iy - 2) * width] = 0;
            mark[(ix - 1) + (iy - 2) * width] = 0;
            mark[(ix + 1) + (iy - 2) * width] = 0;
            mark[(ix - 2) + (iy - 2) * width] = 0;
            mark[(ix + 2) + (iy - 2) * width] = 0;
            mark[(ix - 3) + (iy - 2) * width] = 0;
            mark[(ix + 3) + (iy - 2) * width] = 0;
            mark[(ix - 4) + (iy - 2) * width] = 0;
            mark[(ix + 4) + (iy - 2) * width] = 0;
            mark[(ix - 5) + (iy - 2) * width] = 0;
            mark[(ix + 5) + (iy - 2) * width] = 0;

            // Row iy - 3 spans ix ± 4.
            mark[(ix) + (iy - 3) * width] = 0;
            mark[(ix - 1) + (iy - 3) * width] = 0;
            mark[(ix + 1) + (iy - 3) * width] = 0;
            mark[(ix - 2) + (iy - 3) * width] = 0;
            mark[(ix + 2) + (iy - 3) * width] = 0;
            mark[(ix - 3) + (iy - 3) * width] = 0;
            mark[(ix + 3) + (iy - 3) * width] = 0;
            mark[(ix - 4) + (iy - 3) * width] = 0;
            mark[(ix + 4) + (iy - 3) * width] = 0;

            // Row iy - 4 spans ix ± 3.
            mark[(ix) + (iy - 4) * width] = 0;
            mark[(ix - 1) + (iy - 4) * width] = 0;
            mark[(ix + 1) + (iy - 4) * width] = 0;
            mark[(ix - 2) + (iy - 4) * width] = 0;
            mark[(ix + 2) + (iy - 4) * width] = 0;
            mark[(ix - 3) + (iy - 4) * width] = 0;
            mark[(ix + 3) + (iy - 4) * width] = 0;

            // Row iy - 5 spans ix ± 2.
            mark[(ix) + (iy - 5) * width] = 0;
            mark[(ix - 1) + (iy - 5) * width] = 0;
            mark[(ix + 1) + (iy - 5) * width] = 0;
            mark[(ix - 2) + (iy - 5) * width] = 0;
            mark[(ix + 2) + (iy - 5) * width] = 0;

            // Top row iy - 6 has three columns.
            mark[(ix) + (iy - 6) * width] = 0;
            mark[(ix - 1) + (iy - 6) * width] = 0;
            mark[(ix + 1) + (iy - 6) * width] = 0;

            // The lower half mirrors the upper one, narrowing from 13 columns on iy + 1 to 3 on iy
            // + 6.
            mark[(ix) + (iy + 1) * width] = 0;
            mark[(ix - 1) + (iy + 1) * width] = 0;
            mark[(ix + 1) + (iy + 1) * width] = 0;
            mark[(ix - 2) + (iy + 1) * width] = 0;
            mark[(ix + 2) + (iy + 1) * width] = 0;
            mark[(ix - 3) + (iy + 1) * width] = 0;
            mark[(ix + 3) + (iy + 1) * width] = 0;
            mark[(ix - 4) + (iy + 1) * width] = 0;
            mark[(ix + 4) + (iy + 1) * width] = 0;
            mark[(ix - 5) + (iy + 1) * width] = 0;
            mark[(ix + 5) + (iy + 1) * width] = 0;
            mark[(ix - 6) + (iy + 1) * width] = 0;
            mark[(ix + 6) + (iy + 1) * width] = 0;

            mark[(ix) + (iy + 2) * width] = 0;
            mark[(ix - 1) + (iy + 2) * width] = 0;
            mark[(ix + 1) + (iy + 2) * width] = 0;
            mark[(ix - 2) + (iy + 2) * width] = 0;
            mark[(ix + 2) + (iy + 2) * width] = 0;
            mark[(ix - 3) + (iy + 2) * width] = 0;
            mark[(ix + 3) + (iy + 2) * width] = 0;
            mark[(ix - 4) + (iy + 2) * width] = 0;
            mark[(ix + 4) + (iy + 2) * width] = 0;
            mark[(ix - 5) + (iy + 2) * width] = 0;
            mark[(ix + 5) + (iy + 2) * width] = 0;

            mark[(ix) + (iy + 3) * width] = 0;
            mark[(ix - 1) + (iy + 3) * width] = 0;
            mark[(ix + 1) + (iy + 3) * width] = 0;
            mark[(ix - 2) + (iy + 3) * width] = 0;
            mark[(ix + 2) + (iy + 3) * width] = 0;
            mark[(ix - 3) + (iy + 3) * width] = 0;
            mark[(ix + 3) + (iy + 3) * width] = 0;
            mark[(ix - 4) + (iy + 3) * width] = 0;
            mark[(ix + 4) + (iy + 3) * width] = 0;

            mark[(ix) + (iy + 4) * width] = 0;
            mark[(ix - 1) + (iy + 4) * width] = 0;
            mark[(ix + 1) + (iy + 4) * width] = 0;
            mark[(ix - 2) + (iy + 4) * width] = 0;
            mark[(ix + 2) + (iy + 4) * width] = 0;
            mark[(ix - 3) + (iy + 4) * width] = 0;
            mark[(ix + 3) + (iy + 4) * width] = 0;

            mark[(ix) + (iy + 5) * width] = 0;
            mark[(ix - 1) + (iy + 5) * width] = 0;
            mark[(ix + 1) + (iy + 5) * width] = 0;
            mark[(ix - 2) + (iy + 5) * width] = 0;
            mark[(ix + 2) + (iy + 5) * width] = 0;

            mark[(ix) + (iy + 6) * width] = 0;
            mark[(ix - 1) + (iy + 6) * width] = 0;
            mark[(ix + 1) + (iy + 6) * width] = 0;

        }



        // getCircleEdge_m6

        protected int getCircleEdge_m6(int ix, int iy)
        {
            // Counts dark pixels on a 28-cell ring around (ix, iy), so the result runs from 0 to
            // 28. The ring has three cells across rows iy ± 6, diagonal cells stepping from ix ± 2
            // to ix ± 5 on rows iy ± 5 to iy ± 2, and straight sides at ix ± 6 on the three middle
            // rows. Each off-axis cell has |dx| + |dy| = 7.
            int count = 0;

            // m=6
            int cm1_nm6 = f9_assist(pixels[(ix - 1) + (iy - 6) * width]);
            int cp0_nm6 = f9_assist(pixels[(ix) + (iy - 6) * width]);
            int cp1_nm6 = f9_assist(pixels[(ix + 1) + (iy - 6) * width]);

            // Rows iy - 5 to iy - 2 step out from ix ± 2 to ix ± 5. Since m + 1 = 7 is odd, no
            // cell sits on the exact diagonal.
            int cm2_nm5 = f9_assist(pixels[(ix - 2) + (iy - 5) * width]);
            int cp2_nm5 = f9_assist(pixels[(ix + 2) + (iy - 5) * width]);

            int cm3_nm4 = f9_assist(pixels[(ix - 3) + (iy - 4) * width]);
            int cp3_nm4 = f9_assist(pixels[(ix + 3) + (iy - 4) * width]);

            int cm4_nm3 = f9_assist(pixels[(ix - 4) + (iy - 3) * width]);
            int cp4_nm3 = f9_assist(pixels[(ix + 4) + (iy - 3) * width]);

            int cm5_nm2 = f9_assist(pixels[(ix - 5) + (iy - 2) * width]);
            int cp5_nm2 = f9_assist(pixels[(ix + 5) + (iy - 2) * width]);

            // Straight sides: columns ix ± 6 on rows iy - 1, iy and iy + 1.
            int cm6_nm1 = f9_assist(pixels[(ix - 6) + (iy - 1) * width]);
            int cp6_nm1 = f9_assist(pixels[(ix + 6) + (iy - 1) * width]);
            int cm6_n0 = f9_assist(pixels[(ix - 6) + (iy) * width]);
            int cp6_n0 = f9_assist(pixels[(ix + 6) + (iy) * width]);
            int cm6_np1 = f9_assist(pixels[(ix - 6) + (iy + 1) * width]);
            int cp6_np1 = f9_assist(pixels[(ix + 6) + (iy + 1) * width]);

            // The lower diagonal mirrors the upper one, from ix ± 5 on row iy + 2 to ix ± 2 on row
            // iy + 5.
            int cm5_np2 = f9_assist(pixels[(ix - 5) + (iy + 2) * width]);
            int cp5_np2 = f9_assist(pixels[(ix + 5) + (iy + 2) * width]);

            int cm4_np3 = f9_assist(pixels[(ix - 4) + (iy + 3) * width]);
            int cp4_np3 = f9_assist(pixels[(ix + 4) + (iy + 3) * width]);

            int cm3_np4 = f9_assist(pixels[(ix - 3) + (iy + 4) * width]);
            int cp3_np4 = f9_assist(pixels[(ix + 3) + (iy + 4) * width]);

            int cm2_np5 = f9_assist(pixels[(ix - 2) + (iy + 5) * width]);
            int cp2_np5 = f9_assist(pixels[(ix + 2) + (iy + 5) * width]);

            // Bottom edge: three columns on row iy + 6.
            int cm1_np6 = f9_assist(pixels[(ix - 1) + (iy + 6) * width]);
            int cp0_np6 = f9_assist(pixels[(ix) + (iy + 6) * width]);
            int cp1_np6 = f9_assist(pixels[(ix + 1) + (iy + 6) * width]);

            // Example: a dark 9x9 square centred on (ix, iy) reaches 4 out. It covers (ix ± 3, iy
            // ± 4) and (ix ± 4, iy ± 3), two cells in each quadrant, so the count is 8.
            count = cm1_nm6 + cp0_nm6 + cp1_nm6 + cm2_nm5 + cp2_nm5 + cm3_nm4 + cp3_nm4 + cm4_nm3 + cp4_nm3 + cm5_nm2 +
                cp5_nm2 + cm6_nm1 + cp6_nm1 + cm6_n0 + cp6_n0 + cm6_np1 + cp6_np1 + cm5_np2 + cp5_np2 + cm4_np3 +
                cp4_np3 + cm3_np4 + cp3_np4 + cm2_np5 + cp2_np5 + cm1_np6 + cp0_np6 + cp1_np6;

            return count;
        }



        // getCircleEdge_m7

        protected int getCircleEdge_m7(int ix, int iy)
        {
            // Counts dark pixels on a 32-cell ring around (ix, iy), so the result runs from 0 to
            // 32. The ring has three cells across rows iy ± 7, diagonal cells from ix ± 2 to ix ±
            // 6 on rows iy ± 6 to iy ± 2, and straight sides at ix ± 7 on the three middle rows.
            // Each off-axis cell has |dx| + |dy| = 8.
            int count = 0;

            // m=7
            int cm1_nm7 = f9_assist(pixels[(ix - 1) + (iy - 7) * width]);
            int cp0_nm7 = f9_assist(pixels[(ix) + (iy - 7) * width]);
            int cp1_nm7 = f9_assist(pixels[(ix + 1) + (iy - 7) * width]);

            // Rows iy - 6 down to iy - 2 move one column outward per row, from ix ± 2 to ix ± 6.
            int cm2_nm6 = f9_assist(pixels[(ix - 2) + (iy - 6) * width]);
            int cp2_nm6 = f9_assist(pixels[(ix + 2) + (iy - 6) * width]);

            int cm3_nm5 = f9_assist(pixels[(ix - 3) + (iy - 5) * width]);
            int cp3_nm5 = f9_assist(pixels[(ix + 3) + (iy - 5) * width]);

            // (ix ± 4, iy - 4) is the one upper diagonal cell where dx equals dy, because m + 1 =
            // 8 is even.
            int cm4_nm4 = f9_assist(pixels[(ix - 4) + (iy - 4) * width]);
            int cp4_nm4 = f9_assist(pixels[(ix + 4) + (iy - 4) * width]);

            int cm5_nm3 = f9_assist(pixels[(ix - 5) + (iy - 3) * width]);
            int cp5_nm3 = f9_assist(pixels[(ix + 5) + (iy - 3) * width]);

            int cm6_nm2 = f9_assist(pixels[(ix - 6) + (iy - 2) * width]);
            int cp6_nm2 = f9_assist(pixels[(ix + 6) + (iy - 2) * width]);

            // Straight sides: columns ix ± 7 on rows iy - 1, iy and iy + 1.
            int cm7_nm1 = f9_assist(pixels[(ix - 7) + (iy - 1) * width]);
            int cp7_nm1 = f9_assist(pixels[(ix + 7) + (iy - 1) * width]);
            int cm7_n0 = f9_assist(pixels[(ix - 7) + (iy) * width]);
            int cp7_n0 = f9_assist(pixels[(ix + 7) + (iy) * width]);
            int cm7_np1 = f9_assist(pixels[(ix - 7) + (iy + 1) * width]);
            int cp7_np1 = f9_assist(pixels[(ix + 7) + (iy + 1) * width]);

            // The lower diagonal mirrors the upper one, ending at ix ± 2 on row iy + 6.
            int cm6_np2 = f9_assist(pixels[(ix - 6) + (iy + 2) * width]);
            int cp6_np2 = f9_assist(pixels[(ix + 6) + (iy + 2) * width]);

            int cm5_np3 = f9_assist(pixels[(ix - 5) + (iy + 3) * width]);
            int cp5_np3 = f9_assist(pixels[(ix + 5) + (iy + 3) * width]);

            int cm4_np4 = f9_assist(pixels[(ix - 4) + (iy + 4) * width]);
            int cp4_np4 = f9_assist(pixels[(ix + 4) + (iy + 4) * width]);

            int cm3_np5 = f9_assist(pixels[(ix - 3) + (iy + 5) * width]);
            int cp3_np5 = f9_assist(pixels[(ix + 3) + (iy + 5) * width]);

            int cm2_np6 = f9_assist(pixels[(ix - 2) + (iy + 6) * width]);
            int cp2_np6 = f9_assist(pixels[(ix + 2) + (iy + 6) * width]);

            // Bottom edge: ix - 1 to ix + 1 on row iy + 7.
            int cm1_np7 = f9_assist(pixels[(ix - 1) + (iy + 7) * width]);
            int cp0_np7 = f9_assist(pixels[(ix) + (iy + 7) * width]);
            int cp1_np7 = f9_assist(pixels[(ix + 1) + (iy + 7) * width]);

            // Example: a dark horizontal line one pixel tall through the center touches only (ix ±
            // 7, iy), so the count is 2. With cut 2 the line is whitened across the disc's 15
            // columns on that row.
            count = cm1_nm7 + cp0_nm7 + cp1_nm7 + cm2_nm6 + cp2_nm6 + cm3_nm5 + cp3_nm5 + cm4_nm4 + cp4_nm4 + cm5_nm3 +
                cp5_nm3 + cm6_nm2 + cp6_nm2 + cm7_nm1 + cp7_nm1 + cm7_n0 + cp7_n0 + cm7_np1 + cp7_np1 + cm6_np2 +
                cp6_np2 + cm5_np3 + cp5_np3 + cm4_np4 + cp4_np4 + cm3_np5 + cp3_np5 + cm2_np6 + cp2_np6 + cm1_np7 +
                cp0_np7 + cp1_np7;

            return count;
        }


        // setMarkerCircular7

        private void setMarkerCircular7(int ix, int iy, int m)
        {
            // Zeroes 141 cells: 15 columns on rows iy - 1 to iy + 1, then 13, 11, 9, 7, 5 and 3
            // columns on rows iy ± 2 through iy ± 7. That is the 32-cell ring of getCircleEdge_m7
            // plus the 109 cells inside it. Every stamped cell satisfies |dx| + |dy| ≤ 8 within a
            // 15x15 square.
            mark[ix + iy * width] = 0;

            // m=7
            mark[(ix - 1) + (iy) * width] = 0;
            mark[(ix + 1) + (iy) * width] = 0;
            mark[(ix - 2) + (iy) * width] = 0;
            mark[(ix + 2) + (iy) * width] = 0;
            mark[(ix - 3) + (iy) * width] = 0;
            mark[(ix + 3) + (iy) * width] = 0;
            mark[(ix - 4) + (iy) * width] = 0;
            mark[(ix + 4) + (iy) * width] = 0;
            mark[(ix - 5) + (iy) * width] = 0;
            mark[(ix + 5) + (iy) * width] = 0;
            mark[(ix - 6) + (iy) * width] = 0;
            mark[(ix + 6) + (iy) * width] = 0;
            mark[(ix - 7) + (iy) * width] = 0;
            mark[(ix + 7) + (iy) * width] = 0;

            // Row iy - 1 spans ix - 7 to ix + 7.
            mark[(ix) + (iy - 1) * width] = 0;
            mark[(ix - 1) + (iy - 1) * width] = 0;
            mark[(ix + 1) + (iy - 1) * width] = 0;
            mark[(ix - 2) + (iy - 1) * width] = 0;
            mark[(ix + 2) + (iy - 1) * width] = 0;
            mark[(ix - 3) + (iy - 1) * width] = 0;
            mark[(ix + 3) + (iy - 1) * width] = 0;
            mark[(ix - 4) + (iy - 1) * width] = 0;
            mark[(ix + 4) + (iy - 1) * width] = 0;
            mark[(ix - 5) + (iy - 1) * width] = 0;
            mark[(ix + 5) + (iy - 1) * width] = 0;
            mark[(ix - 6) + (iy - 1) * width] = 0;
            mark[(ix + 6) + (iy - 1) * width] = 0;
            mark[(ix - 7) + (iy - 1) * width] = 0;
            mark[(ix + 7) + (iy - 1) * width] = 0;

            // Row iy - 2 spans ix ± 6.
            mark[(ix) + (iy - 2) * width] = 0;
            mark[(ix - 1) + (iy - 2) * width] = 0;
            mark[(ix + 1) + (iy - 2) * width] = 0;
            mark[(ix - 2) + (iy - 2) * width] = 0;
            mark[(ix + 2) + (iy - 2) * width] = 0;
            mark[(ix - 3) + (iy - 2) * width] = 0;
            mark[(ix + 3) + (iy - 2) * width] = 0;
            mark[(ix - 4) + (iy - 2) * width] = 0;
            mark[(ix + 4) + (iy - 2) * width] = 0;
            mark[(ix - 5) + (iy - 2) * width] = 0;
            mark[(ix + 5) + (iy - 2) * width] = 0;
            mark[(ix - 6) + (iy - 2) * width] = 0;
            mark[(ix + 6) + (iy - 2) * width] = 0;

            // Row iy - 3 spans ix ± 5.
            mark[(ix) + (iy - 3) * width] = 0;
            mark[(ix - 1) + (iy - 3) * width] = 0;
            mark[(ix + 1) + (iy - 3) * width] = 0;
            mark[(ix - 2) + (iy - 3) * width] = 0;
            mark[(ix + 2) + (iy - 3) * width] = 0;
            mark[(ix - 3) + (iy - 3) * width] = 0;
            mark[(ix + 3) + (iy - 3) * width] = 0;
            mark[(ix - 4) + (iy - 3) * width] = 0;
            mark[(ix + 4) + (iy - 3) * width] = 0;
            mark[(ix - 5) + (iy - 3) * width] = 0;
            mark[(ix + 5) + (iy - 3) * width] = 0;

            // Row iy - 4 spans ix ± 4, which includes the ring's diagonal cell (ix ± 4, iy - 4).
            mark[(ix) + (iy - 4) * width] = 0;
            mark[(ix - 1) + (iy - 4) * width] = 0;
            mark[(ix + 1) + (iy - 4) * width] = 0;
            mark[(ix - 2) + (iy - 4) * width] = 0;
            mark[(ix + 2) + (iy - 4) * width] = 0;
            mark[(ix - 3) + (iy - 4) * width] = 0;
            mark[(ix + 3) + (iy - 4) * width] = 0;
            mark[(ix - 4) + (iy - 4) * width] = 0;
            mark[(ix + 4) + (iy - 4) * width] = 0;

            // Row iy - 5 spans ix ± 3.
            mark[(ix) + (iy - 5) * width] = 0;
            mark[(ix - 1) + (iy - 5) * width] = 0;
            mark[(ix + 1) + (iy - 5) * width] = 0;
            mark[(ix - 2) + (iy - 5) * width] = 0;
            mark[(ix + 2) + (iy - 5) * width] = 0;
            mark[(ix - 3) + (iy - 5) * width] = 0;
            mark[(ix + 3) + (iy - 5) * width] = 0;

            // Row iy - 6 spans ix ± 2.
            mark[(ix) + (iy - 6) * width] = 0;
            mark[(ix - 1) + (iy - 6) * width] = 0;
            mark[(ix + 1) + (iy - 6) * width] = 0;
            mark[(ix - 2) + (iy - 6) * width] = 0;
            mark[(ix + 2) + (iy - 6) * width] = 0;

            // Top row iy - 7 has three columns.
            mark[(ix) + (iy - 7) * width] = 0;
            mark[(ix - 1) + (iy - 7) * width] = 0;
            mark[(ix + 1) + (iy - 7) * width] = 0;

            // The lower half mirrors the upper one, from 15 columns on iy + 1 down to 3 on iy + 7.
            mark[(ix) + (iy + 1) * width] = 0;
            mark[(ix - 1) + (iy + 1) * width] = 0;
            mark[(ix + 1) + (iy + 1) * width] = 0;
            mark[(ix - 2) + (iy + 1) * width] = 0;
            mark[(ix + 2) + (iy + 1) * width] = 0;
            mark[(ix - 3) + (iy + 1) * width] = 0;
            mark[(ix + 3) + (iy + 1) * width] = 0;
            mark[(ix - 4) + (iy + 1) * width] = 0;
            mark[(ix + 4) + (iy + 1) * width] = 0;
            mark[(ix - 5) + (iy + 1) * width] = 0;
            mark[(ix + 5) + (iy + 1) * width] = 0;
            mark[(ix - 6) + (iy + 1) * width] = 0;
            mark[(ix + 6) + (iy + 1) * width] = 0;
            mark[(ix - 7) + (iy + 1) * width] = 0;
            mark[(ix + 7) + (iy + 1) * width] = 0;

            mark[(ix) + (iy + 2) * width] = 0;
            mark[(ix - 1) + (iy + 2) * width] = 0;
            mark[(ix + 1) + (iy + 2) * width] = 0;
            mark[(ix - 2) + (iy + 2) * width] = 0;
            mark[(ix + 2) + (iy + 2) * width] = 0;
            mark[(ix - 3) + (iy + 2) * width] = 0;
            mark[(ix + 3) + (iy + 2) * width] = 0;
            mark[(ix - 4) + (iy + 2) * width] = 0;
            mark[(ix + 4) + (iy + 2) * width] = 0;
            mark[(ix - 5) + (iy + 2) * width] = 0;
            mark[(ix + 5) + (iy + 2) * width] = 0;
            mark[(ix - 6) + (iy + 2) * width] = 0;
            mark[(ix + 6) + (iy + 2) * width] = 0;

            mark[(ix) + (iy + 3) * width] = 0;
            mark[(ix - 1) + (iy + 3) * width] = 0;
            mark[(ix + 1) + (iy + 3) * width] = 0;
            mark[(ix - 2) + (iy + 3) * width] = 0;
            mark[(ix + 2) + (iy + 3) * width] = 0;
            mark[(ix - 3) + (iy + 3) * width] = 0;
            mark[(ix + 3) + (iy + 3) * width] = 0;
            mark[(ix - 4) + (iy + 3) * width] = 0;
            mark[(ix + 4) + (iy + 3) * width] = 0;
            mark[(ix - 5) + (iy + 3) * width] = 0;
            mark[(ix + 5) + (iy + 3) * width] = 0;

            mark[(ix) + (iy + 4) * width] = 0;
            mark[(ix - 1) + (iy + 4) * width] = 0;
            mark[(ix + 1) + (iy + 4) * width] = 0;
            mark[(ix - 2) + (iy + 4) * width] = 0;
            mark[(ix + 2) + (iy + 4) * width] = 0;
            mark[(ix - 3) + (iy + 4) * width] = 0;
            mark[(ix + 3) + (iy + 4) * width] = 0;
            mark[(ix - 4) + (iy + 4) * width] = 0;
            mark[(ix + 4) + (iy + 4) * width] = 0;

            mark[(ix) + (iy + 5) * width] = 0;
            mark[(ix - 1) + (iy + 5) * width] = 0;
            mark[(ix + 1) + (iy + 5) * width] = 0;
            mark[(ix - 2) + (iy + 5) * width] = 0;
            mark[(ix + 2) + (iy + 5) * width] = 0;
            mark[(ix - 3) + (iy + 5) * width] = 0;
            mark[(ix + 3) + (iy + 5) * width] = 0;

            mark[(ix) + (iy + 6) * width] = 0;
            mark[(ix - 1) + (iy + 6) * width] = 0;
            mark[(ix + 1) + (iy + 6) * width] = 0;
            mark[(ix - 2) + (iy + 6) * width] = 0;
            mark[(ix + 2) + (iy + 6) * width] = 0;

            mark[(ix) + (iy + 7) * width] = 0;
            mark[(ix - 1) + (iy + 7) * width] = 0;
            mark[(ix + 1) + (iy + 7) * width] = 0;

        }

        // setMarkerCircular8

        private void setMarkerCircular8(int ix, int iy, int m)
        {
            // Zeroes a filled block covering rows iy - 8 to iy + 8 around (ix, iy). It is widest,
            // at 17 columns, on rows iy - 1 to iy + 1, and it narrows toward rows iy - 8 and iy +
            // 8, which hold 3 columns each. It pairs with the 36-cell ring of getCircleEdge_m8 and
            // covers that ring's cells.
            mark[ix + iy * width] = 0;

            // m=8
            mark[(ix - 1) + (iy) * width] = 0;
            mark[(ix + 1) + (iy) * width] = 0;
            mark[(ix - 2) + (iy) * width] = 0;
            mark[(ix + 2) + (iy) * width] = 0;
            mark[(ix - 3) + (iy) * width] = 0;
            mark[(ix + 3) + (iy) * width] = 0;
            mark[(ix - 4) + (iy) * width] = 0;
            mark[(ix + 4) + (iy) * width] = 0;
            mark[(ix - 5) + (iy) * width] = 0;
            mark[(ix + 5) + (iy) * width] = 0;
            mark[(ix - 6) + (iy) * width] = 0;
            mark[(ix + 6) + (iy) * width] = 0;
            mark[(ix - 7) + (iy) * width] = 0;
            mark[(ix + 7) + (iy) * width] = 0;
            mark[(ix - 8) + (iy) * width] = 0;
            mark[(ix + 8) + (iy) * width] = 0;

            // Row iy - 1 spans ix - 8 to ix + 8.
            mark[(ix) + (iy - 1) * width] = 0;
            mark[(ix - 1) + (iy - 1) * width] = 0;
            mark[(ix + 1) + (iy - 1) * width] = 0;
            mark[(ix - 2) + (iy - 1) * width] = 0;
            mark[(ix + 2) + (iy - 1) * width] = 0;
            mark[(ix - 3) + (iy - 1) * width] = 0;
            mark[(ix + 3) + (iy - 1) * width] = 0;
            mark[(ix - 4) + (iy - 1) * width] = 0;
            mark[(ix + 4) + (iy - 1) * width] = 0;
            mark[(ix - 5) + (iy - 1) * width] = 0;
            mark[(ix + 5) + (iy - 1) * width] = 0;
            mark[(ix - 6) + (iy - 1) * width] = 0;
            mark[(ix + 6) + (iy - 1) * width] = 0;
            mark[(ix - 7) + (iy - 1) * width] = 0;
            mark[(ix + 7) + (iy - 1) * width] = 0;
            mark[(ix - 8) + (iy - 1) * width] = 0;
            mark[(ix + 8) + (iy - 1) * width] = 0;

            // Above the middle rows, each row loses one column per side: row iy - 2 spans ix ± 7.
            mark[(ix) + (iy - 2) * width] = 0;
            mark[(ix - 1) + (iy - 2) * width] = 0;
            mark[(ix + 1) + (iy - 2) * width] = 0;
            mark[(ix - 2) + (iy - 2) * width] = 0;
            mark[(ix + 2) + (iy - 2) * width] = 0;
            mark[(ix - 3) + (iy - 2) * width] = 0;
            mark[(ix + 3) + (iy - 2) * width] = 0;
            mark[(ix - 4) + (iy - 2) * width] = 0;
            mark[(ix + 4) + (iy - 2) * width] = 0;
            mark[(ix - 5) + (iy - 2) * width] = 0;
            mark[(ix + 5) + (iy - 2) * width] = 0;
            mark[(ix - 6) + (iy - 2) * width] = 0;
            mark[(ix + 6) + (iy - 2) * width] = 0;
            mark[(ix - 7) + (iy - 2) * width] = 0;
            mark[(ix + 7) + (iy - 2) * width] = 0;

            // Row iy - 3 spans ix ± 6.
            mark[(ix) + (iy - 3) * width] = 0;
            mark[(ix - 1) + (iy - 3) * width] = 0;
            mark[(ix + 1) + (iy - 3) * width] = 0;
            mark[(ix - 2) + (iy - 3) * width] = 0;
            mark[(ix + 2) + (iy - 3) * width] = 0;
            mark[(ix - 3) + (iy - 3) * width] = 0;
            mark[(ix + 3) + (iy - 3) * width] = 0;
            mark[(ix - 4) + (iy - 3) * width] = 0;
            mark[(ix + 4) + (iy - 3) * width] = 0;
            mark[(ix - 5) + (iy - 3) * width] = 0;
            mark[(ix + 5) + (iy - 3) * width] = 0;
            mark[(ix - 6) + (iy - 3) * width] = 0;
            mark[(ix + 6) + (iy - 3) * width] = 0;

            // Row iy - 4 spans ix ± 5.
            mark[(ix) + (iy - 4) * width] = 0;
            mark[(ix - 1) + (iy - 4) * width] = 0;
            mark[(ix + 1) + (iy - 4) * width] = 0;
            mark[(ix - 2) + (iy - 4) * width] = 0;
            mark[(ix + 2) + (iy - 4) * width] = 0;
            mark[(ix - 3) + (iy - 4) * width] = 0;
            mark[(ix + 3) + (iy - 4) * width] = 0;
            mark[(ix - 4) + (iy - 4) * width] = 0;
            mark[(ix + 4) + (iy - 4) * width] = 0;
            mark[(ix - 5) + (iy - 4) * width] = 0;
            mark[(ix + 5) + (iy - 4) * width] = 0;

            // Row iy - 5 spans ix ± 4.
            mark[(ix) + (iy - 5) * width] = 0;
            mark[(ix - 1) + (iy - 5) * width] = 0;
            mark[(ix + 1) + (iy - 5) * width] = 0;
            mark[(ix - 2) + (iy - 5) * width] = 0;
            mark[(ix + 2) + (iy - 5) * width] = 0;
            mark[(ix - 3) + (iy - 5) * width] = 0;
            mark[(ix + 3) + (iy - 5) * width] = 0;
            mark[(ix - 4) + (iy - 5) * width] = 0;
            mark[(ix + 4) + (iy - 5) * width] = 0;

            // Row iy - 6 spans ix ± 3.
            mark[(ix) + (iy - 6) * width] = 0;
            mark[(ix - 1) + (iy - 6) * width] = 0;
            mark[(ix + 1) + (iy - 6) * width] = 0;
            mark[(ix - 2) + (iy - 6) * width] = 0;
            mark[(ix + 2) + (iy - 6) * width] = 0;
            mark[(ix - 3) + (iy - 6) * width] = 0;
            mark[(ix + 3) + (iy - 6) * width] = 0;

            // Row iy - 7 spans ix ± 2.
            mark[(ix) + (iy - 7) * width] = 0;
            mark[(ix - 1) + (iy - 7) * width] = 0;
            mark[(ix + 1) + (iy - 7) * width] = 0;
            mark[(ix - 2) + (iy - 7) * width] = 0;
            mark[(ix + 2) + (iy - 7) * width] = 0;

            // Top row iy - 8 has three columns, the deepest upward reach. The loop margin of 8
            // keeps it at index row 0 or more.
            mark[(ix) + (iy - 8) * width] = 0;
            mark[(ix - 1) + (iy - 8) * width] = 0;
            mark[(ix + 1) + (iy - 8) * width] = 0;

            // Rows below the center, starting at 17 columns on iy + 1 and ending at 3 columns on
            // iy + 8.
            mark[(ix) + (iy + 1) * width] = 0;
            mark[(ix - 1) + (iy + 1) * width] = 0;
            mark[(ix + 1) + (iy + 1) * width] = 0;
            mark[(ix - 2) + (iy + 1) * width] = 0;
            mark[(ix + 2) + (iy + 1) * width] = 0;
            mark[(ix - 3) + (iy + 1) * width] = 0;
            mark[(ix + 3) + (iy + 1) * width] = 0;
            mark[(ix - 4) + (iy + 1) * width] = 0;
            mark[(ix + 4) + (iy + 1) * width] = 0;
            mark[(ix - 5) + (iy + 1) * width] = 0;
            mark[(ix + 5) + (iy + 1) * width] = 0;
            mark[(ix - 6) + (iy + 1) * width] = 0;
            mark[(ix + 6) + (iy + 1) * width] = 0;
            mark[(ix - 7) + (iy + 1) * width] = 0;
            mark[(ix + 7) + (iy + 1) * width] = 0;
            mark[(ix - 8) + (iy + 1) * width] = 0;
            mark[(ix + 8) + (iy + 1) * width] = 0;

            mark[(ix) + (iy + 2) * width] = 0;
            mark[(ix - 1) + (iy + 2) * width] = 0;
            mark[(ix + 1) + (iy + 2) * width] = 0;
            mark[(ix - 2) + (iy + 2) * width] = 0;
            mark[(ix + 2) + (iy + 2) * width] = 0;
            mark[(ix - 3) + (iy + 2) * width] = 0;
            mark[(ix + 3) + (iy + 2) * width] = 0;
            mark[(ix - 4) + (iy + 2) * width] = 0;
            mark[(ix + 4) + (iy + 2) * width] = 0;
            mark[(ix - 5) + (iy + 2) * width] = 0;
            mark[(ix + 5) + (iy + 2) * width] = 0;
            mark[(ix - 6) + (iy + 2) * width] = 0;
            mark[(ix + 6) + (iy + 2) * width] = 0;
            mark[(ix - 7) + (iy + 2) * width] = 0;
            mark[(ix + 7) + (iy + 2) * width] = 0;

            mark[(ix) + (iy + 3) * width] = 0;
            mark[(ix - 1) + (iy + 3) * width] = 0;
            mark[(ix + 1) + (iy + 3) * width] = 0;
            mark[(ix - 2) + (iy + 3) * width] = 0;
            mark[(ix + 2) + (iy + 3) * width] = 0;
            mark[(ix - 3) + (iy + 3) * width] = 0;
            mark[(ix + 3) + (iy + 3) * width] = 0;
            mark[(ix - 4) + (iy + 3) * width] = 0;
            mark[(ix + 4) + (iy + 3) * width] = 0;
            mark[(ix - 5) + (iy + 3) * width] = 0;
            mark[(ix + 5) + (iy + 3) * width] = 0;
            mark[(ix - 6) + (iy + 3) * width] = 0;
            mark[(ix + 6) + (iy + 3) * width] = 0;

            mark[(ix) + (iy + 4) * width] = 0;
            mark[(ix - 1) + (iy + 4) * width] = 0;
            mark[(ix + 1) + (iy + 4) * width] = 0;
            mark[(ix - 2) + (iy + 4) * width] = 0;
            mark[(ix + 2) + (iy + 4) * width] = 0;
            mark[(ix - 3) + (iy + 4) * width] = 0;
            mark[(ix + 3) + (iy + 4) * width] = 0;
            mark[(ix - 4) + (iy + 4) * width] = 0;
            mark[(ix + 4) + (iy + 4) * width] = 0;
            mark[(ix - 5) + (iy + 4) * width] = 0;
            mark[(ix + 5) + (iy + 4) * width] = 0;
            mark[(ix - 6) + (iy + 4) * width] = 0;
            mark[(ix + 6) + (iy + 4) * width] = 0;

            mark[(ix) + (iy + 5) * width] = 0;
            mark[(ix - 1) + (iy + 5) * width] = 0;
            mark[(ix + 1) + (iy + 5) * width] = 0;
            mark[(ix - 2) + (iy + 5) * width] = 0;
            mark[(ix + 2) + (iy + 5) * width] = 0;
            mark[(ix - 3) + (iy + 5) * width] = 0;
            mark[(ix + 3) + (iy + 5) * width] = 0;
            mark[(ix - 4) + (iy + 5) * width] = 0;
            mark[(ix + 4) + (iy + 5) * width] = 0;
            mark[(ix - 5) + (iy + 5) * width] = 0;
            mark[(ix + 5) + (iy + 5) * width] = 0;

            mark[(ix) + (iy + 6) * width] = 0;
            mark[(ix - 1) + (iy + 6) * width] = 0;
            mark[(ix + 1) + (iy + 6) * width] = 0;
            mark[(ix - 2) + (iy + 6) * width] = 0;
            mark[(ix + 2) + (iy + 6) * width] = 0;
            mark[(ix - 3) + (iy + 6) * width] = 0;
            mark[(ix + 3) + (iy + 6) * width] = 0;
            mark[(ix - 4) + (iy + 6) * width] = 0;
            mark[(ix + 4) + (iy + 6) * width] = 0;

            mark[(ix) + (iy + 7) * width] = 0;
            mark[(ix - 1) + (iy + 7) * width] = 0;
            mark[(ix + 1) + (iy + 7) * width] = 0;
            mark[(ix - 2) + (iy + 7) * width] = 0;
            mark[(ix + 2) + (iy + 7) * width] = 0;

            // Bottom row iy + 8. The loop keeps iy at most height - 9, so this row is at most
            // height - 1.
            mark[(ix) + (iy + 8) * width] = 0;
            mark[(ix - 1) + (iy + 8) * width] = 0;
            mark[(ix + 1) + (iy + 8) * width] = 0;

        }

        // getCircleEdge_m8

        protected int getCircleEdge_m8(int ix, int iy)
        {
            // Counts dark pixels on a 36-cell ring around (ix, iy), so the result runs from 0 to
            // 36. The ring has three cells across rows iy ± 8, diagonal cells from ix ± 2 to ix ±
            // 7 on rows iy ± 7 to iy ± 2, and straight sides at ix ± 8 on the three middle rows.
            // Each off-axis cell has |dx| + |dy| = 9.
            int count = 0;

            // m=8
            int cm1_nm8 = f9_assist(pixels[(ix - 1) + (iy - 8) * width]);
            int cp0_nm8 = f9_assist(pixels[(ix) + (iy - 8) * width]);
            int cp1_nm8 = f9_assist(pixels[(ix + 1) + (iy - 8) * width]);

            // Six diagonal steps run from row iy - 7 to iy - 2. Since m + 1 = 9 is odd, none of
            // them lies on the exact diagonal.
            int cm2_nm7 = f9_assist(pixels[(ix - 2) + (iy - 7) * width]);
            int cp2_nm7 = f9_assist(pixels[(ix + 2) + (iy - 7) * width]);

            int cm3_nm6 = f9_assist(pixels[(ix - 3) + (iy - 6) * width]);
            int cp3_nm6 = f9_assist(pixels[(ix + 3) + (iy - 6) * width]);

            int cm4_nm5 = f9_assist(pixels[(ix - 4) + (iy - 5) * width]);
            int cp4_nm5 = f9_assist(pixels[(ix + 4) + (iy - 5) * width]);

            int cm5_nm4 = f9_assist(pixels[(ix - 5) + (iy - 4) * width]);
            int cp5_nm4 = f9_assist(pixels[(ix + 5) + (iy - 4) * width]);

            int cm6_nm3 = f9_assist(pixels[(ix - 6) + (iy - 3) * width]);
            int cp6_nm3 = f9_assist(pixels[(ix + 6) + (iy - 3) * width]);

            int cm7_nm2 = f9_assist(pixels[(ix - 7) + (iy - 2) * width]);
            int cp7_nm2 = f9_assist(pixels[(ix + 7) + (iy - 2) * width]);

            // Straight sides: columns ix ± 8 on rows iy - 1, iy and iy + 1.
            int cm8_nm1 = f9_assist(pixels[(ix - 8) + (iy - 1) * width]);
            int cp8_nm1 = f9_assist(pixels[(ix + 8) + (iy - 1) * width]);
            int cm8_n0 = f9_assist(pixels[(ix - 8) + (iy) * width]);
            int cp8_n0 = f9_assist(pixels[(ix + 8) + (iy) * width]);
            int cm8_np1 = f9_assist(pixels[(ix - 8) + (iy + 1) * width]);
            int cp8_np1 = f9_assist(pixels[(ix + 8) + (iy + 1) * width]);

            // The lower diagonal mirrors the upper one, from ix ± 7 on iy + 2 to ix ± 2 on iy + 7.
            int cm7_np2 = f9_assist(pixels[(ix - 7) + (iy + 2) * width]);
            int cp7_np2 = f9_assist(pixels[(ix + 7) + (iy + 2) * width]);

            int cm6_np3 = f9_assist(pixels[(ix - 6) + (iy + 3) * width]);
            int cp6_np3 = f9_assist(pixels[(ix + 6) + (iy + 3) * width]);

            int cm5_np4 = f9_assist(pixels[(ix - 5) + (iy + 4) * width]);
            int cp5_np4 = f9_assist(pixels[(ix + 5) + (iy + 4) * width]);

            int cm4_np5 = f9_assist(pixels[(ix - 4) + (iy + 5) * width]);
            int cp4_np5 = f9_assist(pixels[(ix + 4) + (iy + 5) * width]);

            int cm3_np6 = f9_assist(pixels[(ix - 3) + (iy + 6) * width]);
            int cp3_np6 = f9_assist(pixels[(ix + 3) + (iy + 6) * width]);

            int cm2_np7 = f9_assist(pixels[(ix - 2) + (iy + 7) * width]);
            int cp2_np7 = f9_assist(pixels[(ix + 2) + (iy + 7) * width]);

            // Bottom edge: three columns on row iy + 8.
            int cm1_np8 = f9_assist(pixels[(ix - 1) + (iy + 8) * width]);
            int cp0_np8 = f9_assist(pixels[(ix) + (iy + 8) * width]);
            int cp1_np8 = f9_assist(pixels[(ix + 1) + (iy + 8) * width]);

            // Example: a dark vertical band three pixels wide through the center touches only the
            // top and bottom edge cells (ix - 1 to ix + 1 on rows iy ± 8), so the count is 6. The
            // side cells at ix ± 8 fall outside the band.
            count = cm1_nm8 + cp0_nm8 + cp1_nm8 + cm2_nm7 + cp2_nm7 + cm3_nm6 + cp3_nm6 + cm4_nm5 + cp4_nm5 + cm5_nm4 +
                cp5_nm4 + cm6_nm3 + cp6_nm3 + cm7_nm2 + cp7_nm2 + cm8_nm1 + cp8_nm1 + cm8_n0 + cp8_n0 + cm8_np1 + cp8_np1 +
                cm7_np2 + cp7_np2 + cm6_np3 + cp6_np3 + cm5_np4 + cp5_np4 + cm4_np5 + cp4_np5 + cm3_np6 + cp3_np6 +
                cm2_np7 + cp2_np7 + cm1_np8 + cp0_np8 + cp1_np8;

            return count;
        }



        // getCircleEdge_m9

        protected int getCircleEdge_m9(int ix, int iy)
        {
            // Counts dark pixels on a 40-cell ring around (ix, iy), so the result runs from 0 to
            // 40. The ring has three cells across rows iy ± 9, diagonal cells from ix ± 2 to ix ±
            // 8 on rows iy ± 8 to iy ± 2, and straight sides at ix ± 9 on the three middle rows.
            // Each off-axis cell has |dx| + |dy| = 10.
            int count = 0;

            // m=9
            int cm1_nm9 = f9_assist(pixels[(ix - 1) + (iy - 9) * width]);
            int cp0_nm9 = f9_assist(pixels[(ix) + (iy - 9) * width]);
            int cp1_nm9 = f9_assist(pixels[(ix + 1) + (iy - 9) * width]);

            // Rows iy - 8 down to iy - 2 move one column out per row, from ix ± 2 to ix ± 8.
            int cm2_nm8 = f9_assist(pixels[(ix - 2) + (iy - 8) * width]);
            int cp2_nm8 = f9_assist(pixels[(ix + 2) + (iy - 8) * width]);

            int cm3_nm7 = f9_assist(pixels[(ix - 3) + (iy - 7) * width]);
            int cp3_nm7 = f9_assist(pixels[(ix + 3) + (iy - 7) * width]);

            int cm4_nm6 = f9_assist(pixels[(ix - 4) + (iy - 6) * width]);
            int cp4_nm6 = f9_assist(pixels[(ix + 4) + (iy - 6) * width]);

            // (ix ± 5, iy - 5) sits on the exact diagonal, because m + 1 = 10 is even.
            int cm5_nm5 = f9_assist(pixels[(ix - 5) + (iy - 5) * width]);
            int cp5_nm5 = f9_assist(pixels[(ix + 5) + (iy - 5) * width]);

            int cm6_nm4 = f9_assist(pixels[(ix - 6) + (iy - 4) * width]);
            int cp6_nm4 = f9_assist(pixels[(ix + 6) + (iy - 4) * width]);

            int cm7_nm3 = f9_assist(pixels[(ix - 7) + (iy - 3) * width]);
            int cp7_nm3 = f9_assist(pixels[(ix + 7) + (iy - 3) * width]);

            int cm8_nm2 = f9_assist(pixels[(ix - 8) + (iy - 2) * width]);
            int cp8_nm2 = f9_assist(pixels[(ix + 8) + (iy - 2) * width]);

            // Straight sides: columns ix ± 9 on rows iy - 1, iy and iy + 1.
            int cm9_nm1 = f9_assist(pixels[(ix - 9) + (iy - 1) * width]);
            int cp9_nm1 = f9_assist(pixels[(ix + 9) + (iy - 1) * width]);
            int cm9_n0 = f9_assist(pixels[(ix - 9) + (iy) * width]);
            int cp9_n0 = f9_assist(pixels[(ix + 9) + (iy) * width]);
            int cm9_np1 = f9_assist(pixels[(ix - 9) + (iy + 1) * width]);
            int cp9_np1 = f9_assist(pixels[(ix + 9) + (iy + 1) * width]);

            // The lower diagonal mirrors the upper one, ending at ix ± 2 on row iy + 8.
            int cm8_np2 = f9_assist(pixels[(ix - 8) + (iy + 2) * width]);
            int cp8_np2 = f9_assist(pixels[(ix + 8) + (iy + 2) * width]);

            int cm7_np3 = f9_assist(pixels[(ix - 7) + (iy + 3) * width]);
            int cp7_np3 = f9_assist(pixels[(ix + 7) + (iy + 3) * width]);

            int cm6_np4 = f9_assist(pixels[(ix - 6) + (iy + 4) * width]);
            int cp6_np4 = f9_assist(pixels[(ix + 6) + (iy + 4) * width]);

            int cm5_np5 = f9_assist(pixels[(ix - 5) + (iy + 5) * width]);
            int cp5_np5 = f9_assist(pixels[(ix + 5) + (iy + 5) * width]);

            int cm4_np6 = f9_assist(pixels[(ix - 4) + (iy + 6) * width]);
            int cp4_np6 = f9_assist(pixels[(ix + 4) + (iy + 6) * width]);

            int cm3_np7 = f9_assist(pixels[(ix - 3) + (iy + 7) * width]);
            int cp3_np7 = f9_assist(pixels[(ix + 3) + (iy + 7) * width]);

            int cm2_np8 = f9_assist(pixels[(ix - 2) + (iy + 8) * width]);
            int cp2_np8 = f9_assist(pixels[(ix + 2) + (iy + 8) * width]);

            // Bottom edge: ix - 1 to ix + 1 on row iy + 9.
            int cm1_np9 = f9_assist(pixels[(ix - 1) + (iy + 9) * width]);
            int cp0_np9 = f9_assist(pixels[(ix) + (iy + 9) * width]);
            int cp1_np9 = f9_assist(pixels[(ix + 1) + (iy + 9) * width]);

            // Example: if every sampled pixel is dark, each of the 40 terms is 1 and the count is
            // 40, the largest possible value. With cut 39 such a fully dark area is kept, while
            // any ring with at least one light cell gets cleared.
            count = cm1_nm9 + cp0_nm9 + cp1_nm9 + cm2_nm8 + cp2_nm8 + cm3_nm7 + cp3_nm7 + cm4_nm6 + cp4_nm6 + cm5_nm5 +
                cp5_nm5 + cm6_nm4 + cp6_nm4 + cm7_nm3 + cp7_nm3 + cm8_nm2 + cp8_nm2 + cm9_nm1 + cp9_nm1 + cm9_n0 +
                cp9_n0 + cm9_np1 + cp9_np1 + cm8_np2 + cp8_np2 + cm7_np3 + cp7_np3 + cm6_np4 + cp6_np4 + cm5_np5 +
                cp5_np5 + cm4_np6 + cp4_np6 + cm3_np7 + cp3_np7 + cm2_np8 + cp2_np8 + cm1_np9 + cp0_np9 + cp1_np9;

            return count;
        }



        // setMarkerCircular9

        private void setMarkerCircular9(int ix, int iy, int m)
        {
            // Zeroes 217 cells: 19 columns on rows iy - 1 to iy + 1, then 17, 15, 13, 11, 9, 7, 5
            // and 3 columns on rows iy ± 2 through iy ± 9. That is the 40-cell ring of
            // getCircleEdge_m9 plus the 177 cells inside it. Every stamped cell satisfies |dx| +
            // |dy| ≤ 10 within a 19x19 square.
            mark[ix + iy * width] = 0;

            // m=9
            mark[(ix - 1) + (iy) * width] = 0;
            mark[(ix + 1) + (iy) * width] = 0;
            mark[(ix - 2) + (iy) * width] = 0;
            mark[(ix + 2) + (iy) * width] = 0;
            mark[(ix - 3) + (iy) * width] = 0;
            mark[(ix + 3) + (iy) * width] = 0;
            mark[(ix - 4) + (iy) * width] = 0;
            mark[(ix + 4) + (iy) * width] = 0;
            mark[(ix - 5) + (iy) * width] = 0;
            mark[(ix + 5) + (iy) * width] = 0;
            mark[(ix - 6) + (iy) * width] = 0;
            mark[(ix + 6) + (iy) * width] = 0;
            mark[(ix - 7) + (iy) * width] = 0;
            mark[(ix + 7) + (iy) * width] = 0;
            mark[(ix - 8) + (iy) * width] = 0;
            mark[(ix + 8) + (iy) * width] = 0;
            mark[(ix - 9) + (iy) * width] = 0;
            mark[(ix + 9) + (iy) * width] = 0;

            // Row iy - 1 spans ix - 9 to ix + 9.
            mark[(ix) + (iy - 1) * width] = 0;
            mark[(ix - 1) + (iy - 1) * width] = 0;
            mark[(ix + 1) + (iy - 1) * width] = 0;
            mark[(ix - 2) + (iy - 1) * width] = 0;
            mark[(ix + 2) + (iy - 1) * width] = 0;
            mark[(ix - 3) + (iy - 1) * width] = 0;
            mark[(ix + 3) + (iy - 1) * width] = 0;
            mark[(ix - 4) + (iy - 1) * width] = 0;
            mark[(ix + 4) + (iy - 1) * width] = 0;
            mark[(ix - 5) + (iy - 1) * width] = 0;
            mark[(ix + 5) + (iy - 1) * width] = 0;
            mark[(ix - 6) + (iy - 1) * width] = 0;
            mark[(ix + 6) + (iy - 1) * width] = 0;
            mark[(ix - 7) + (iy - 1) * width] = 0;
            mark[(ix + 7) + (iy - 1) * width] = 0;
            mark[(ix - 8) + (iy - 1) * width] = 0;
            mark[(ix + 8) + (iy - 1) * width] = 0;
            mark[(ix - 9) + (iy - 1) * width] = 0;
            mark[(ix + 9) + (iy - 1) * width] = 0;

            // Row iy - 2 spans ix ± 8, and each row above loses one more column per side.
            mark[(ix) + (iy - 2) * width] = 0;
            mark[(ix - 1) + (iy - 2) * width] = 0;
            mark[(ix + 1) + (iy - 2) * width] = 0;
            mark[(ix - 2) + (iy - 2) * width] = 0;
            mark[(ix + 2) + (iy - 2) * width] = 0;
            mark[(ix - 3) + (iy - 2) * width] = 0;
            mark[(ix + 3) + (iy - 2) * width] = 0;
            mark[(ix - 4) + (iy - 2) * width] = 0;
            mark[(ix + 4) + (iy - 2) * width] = 0;
            mark[(ix - 5) + (iy - 2) * width] = 0;
            mark[(ix + 5) + (iy - 2) * width] = 0;
            mark[(ix - 6) + (iy - 2) * width] = 0;
            mark[(ix + 6) + (iy - 2) * width] = 0;
            mark[(ix - 7) + (iy - 2) * width] = 0;
            mark[(ix + 7) + (iy - 2) * width] = 0;
            mark[(ix - 8) + (iy - 2) * width] = 0;
            mark[(ix + 8) + (iy - 2) * width] = 0;

            // Row iy - 3 spans ix ± 7.
            mark[(ix) + (iy - 3) * width] = 0;
            mark[(ix - 1) + (iy - 3) * width] = 0;
            mark[(ix + 1) + (iy - 3) * width] = 0;
            mark[(ix - 2) + (iy - 3) * width] = 0;
            mark[(ix + 2) + (iy - 3) * width] = 0;
            mark[(ix - 3) + (iy - 3) * width] = 0;
            mark[(ix + 3) + (iy - 3) * width] = 0;
            mark[(ix - 4) + (iy - 3) * width] = 0;
            mark[(ix + 4) + (iy - 3) * width] = 0;
            mark[(ix - 5) + (iy - 3) * width] = 0;
            mark[(ix + 5) + (iy - 3) * width] = 0;
            mark[(ix - 6) + (iy - 3) * width] = 0;
            mark[(ix + 6) + (iy - 3) * width] = 0;
            mark[(ix - 7) + (iy - 3) * width] = 0;
            mark[(ix + 7) + (iy - 3) * width] = 0;

            // Row iy - 4 spans ix ± 6.
            mark[(ix) + (iy - 4) * width] = 0;
            mark[(ix - 1) + (iy - 4) * width] = 0;
            mark[(ix + 1) + (iy - 4) * width] = 0;
            mark[(ix - 2) + (iy - 4) * width] = 0;
            mark[(ix + 2) + (iy - 4) * width] = 0;
            mark[(ix - 3) + (iy - 4) * width] = 0;
            mark[(ix + 3) + (iy - 4) * width] = 0;
            mark[(ix - 4) + (iy - 4) * width] = 0;
            mark[(ix + 4) + (iy - 4) * width] = 0;
            mark[(ix - 5) + (iy - 4) * width] = 0;
            mark[(ix + 5) + (iy - 4) * width] = 0;
            mark[(ix - 6) + (iy - 4) * width] = 0;
            mark[(ix + 6) + (iy - 4) * width] = 0;

            // Row iy - 5 spans ix ± 5, reaching the ring's diagonal cell (ix ± 5, iy - 5).
            mark[(ix) + (iy - 5) * width] = 0;
            mark[(ix - 1) + (iy - 5) * width] = 0;
            mark[(ix + 1) + (iy - 5) * width] = 0;
            mark[(ix - 2) + (iy - 5) * width] = 0;
            mark[(ix + 2) + (iy - 5) * width] = 0;
            mark[(ix - 3) + (iy - 5) * width] = 0;
            mark[(ix + 3) + (iy - 5) * width] = 0;
            mark[(ix - 4) + (iy - 5) * width] = 0;
            mark[(ix + 4) + (iy - 5) * width] = 0;
            mark[(ix - 5) + (iy - 5) * width] = 0;
            mark[(ix + 5) + (iy - 5) * width] = 0;

            // Row iy - 6 spans ix ± 4.
            mark[(ix) + (iy - 6) * width] = 0;
            mark[(ix - 1) + (iy - 6) * width] = 0;
            mark[(ix + 1) + (iy - 6) * width] = 0;
            mark[(ix - 2) + (iy - 6) * width] = 0;
            mark[(ix + 2) + (iy - 6) * width] = 0;
            mark[(ix - 3) + (iy - 6) * width] = 0;
            mark[(ix + 3) + (iy - 6) * width] = 0;
            mark[(ix - 4) + (iy - 6) * width] = 0;
            mark[(ix + 4) + (iy - 6) * width] = 0;

            // Row iy - 7 spans ix ± 3.
            mark[(ix) + (iy - 7) * width] = 0;
            mark[(ix - 1) + (iy - 7) * width] = 0;
            mark[(ix + 1) + (iy - 7) * width] = 0;
            mark[(ix - 2) + (iy - 7) * width] = 0;
            mark[(ix + 2) + (iy - 7) * width] = 0;
            mark[(ix - 3) + (iy - 7) * width] = 0;
            mark[(ix + 3) + (iy - 7) * width] = 0;

            // Row iy - 8 spans ix ± 2.
            mark[(ix) + (iy - 8) * width] = 0;
            mark[(ix - 1) + (iy - 8) * width] = 0;
            mark[(ix + 1) + (iy - 8) * width] = 0;
            mark[(ix - 2) + (iy - 8) * width] = 0;
            mark[(ix + 2) + (iy - 8) * width] = 0;

            // Top row iy - 9 has three columns.
            mark[(ix) + (iy - 9) * width] = 0;
            mark[(ix - 1) + (iy - 9) * width] = 0;
            mark[(ix + 1) + (iy - 9) * width] = 0;

            // The lower half mirrors the upper one, from 19 columns on iy + 1 down to 3 on iy + 9.
            mark[(ix) + (iy + 1) * width] = 0;
            mark[(ix - 1) + (iy + 1) * width] = 0;
            mark[(ix + 1) + (iy + 1) * width] = 0;
            mark[(ix - 2) + (iy + 1) * width] = 0;
            mark[(ix + 2) + (iy + 1) * width] = 0;
            mark[(ix - 3) + (iy + 1) * width] = 0;
            mark[(ix + 3) + (iy + 1) * width] = 0;
            mark[(ix - 4) + (iy + 1) * width] = 0;
            mark[(ix + 4) + (iy + 1) * width] = 0;
            mark[(ix - 5) + (iy + 1) * width] = 0;
            mark[(ix + 5) + (iy + 1) * width] = 0;
            mark[(ix - 6) + (iy + 1) * width] = 0;
            mark[(ix + 6) + (iy + 1) * width] = 0;
            mark[(ix - 7) + (iy + 1) * width] = 0;
            mark[(ix + 7) + (iy + 1) * width] = 0;
            mark[(ix - 8) + (iy + 1) * width] = 0;
            mark[(ix + 8) + (iy + 1) * width] = 0;
            mark[(ix - 9) + (iy + 1) * width] = 0;
            mark[(ix + 9) + (iy + 1) * width] = 0;

            mark[(ix) + (iy + 2) * width] = 0;
            mark[(ix - 1) + (iy + 2) * width] = 0;
            mark[(ix + 1) + (iy + 2) * width] = 0;
            mark[(ix - 2) + (iy + 2) * width] = 0;
            mark[(ix + 2) + (iy + 2) * width] = 0;
            mark[(ix - 3) + (iy + 2) * width] = 0;
            mark[(ix + 3) + (iy + 2) * width] = 0;
            mark[(ix - 4) + (iy + 2) * width] = 0;
            mark[(ix + 4) + (iy + 2) * width] = 0;
            mark[(ix - 5) + (iy + 2) * width] = 0;
            mark[(ix + 5) + (iy + 2) * width] = 0;
            mark[(ix - 6) + (iy + 2) * width] = 0;
            mark[(ix + 6) + (iy + 2) * width] = 0;
            mark[(ix - 7) + (iy + 2) * width] = 0;
            mark[(ix + 7) + (iy + 2) * width] = 0;
            mark[(ix - 8) + (iy + 2) * width] = 0;
            mark[(ix + 8) + (iy + 2) * width] = 0;

            mark[(ix) + (iy + 3) * width] = 0;
            mark[(ix - 1) + (iy + 3) * width] = 0;
            mark[(ix + 1) + (iy + 3) * width] = 0;
            mark[(ix - 2) + (iy + 3) * width] = 0;
            mark[(ix + 2) + (iy + 3) * width] = 0;
            mark[(ix - 3) + (iy + 3) * width] = 0;
            mark[(ix + 3) + (iy + 3) * width] = 0;
            mark[(ix - 4) + (iy + 3) * width] = 0;
            mark[(ix + 4) + (iy + 3) * width] = 0;
            mark[(ix - 5) + (iy + 3) * width] = 0;
            mark[(ix + 5) + (iy + 3) * width] = 0;
            mark[(ix - 6) + (iy + 3) * width] = 0;
            mark[(ix + 6) + (iy + 3) * width] = 0;
            mark[(ix - 7) + (iy + 3) * width] = 0;
            mark[(ix + 7) + (iy + 3) * width] = 0;

            mark[(ix) + (iy + 4) * width] = 0;
            mark[(ix - 1) + (iy + 4) * width] = 0;
            mark[(ix + 1) + (iy + 4) * width] = 0;
            mark[(ix - 2) + (iy + 4) * width] = 0;
            mark[(ix + 2) + (iy + 4) * width] = 0;
            mark[(ix - 3) + (iy + 4) * width] = 0;
            mark[(ix + 3) + (iy + 4) * width] = 0;
            mark[(ix - 4) + (iy + 4) * width] = 0;
            mark[(ix + 4) + (iy + 4) * width] = 0;
            mark[(ix - 5) + (iy + 4) * width] = 0;
            mark[(ix + 5) + (iy + 4) * width] = 0;
            mark[(ix - 6) + (iy + 4) * width] = 0;
            mark[(ix + 6) + (iy + 4) * width] = 0;

            mark[(ix) + (iy + 5) * width] = 0;
            mark[(ix - 1) + (iy + 5) * width] = 0;
            mark[(ix + 1) + (iy + 5) * width] = 0;
            mark[(ix - 2) + (iy + 5) * width] = 0;
            mark[(ix + 2) + (iy + 5) * width] = 0;
            mark[(ix - 3) + (iy + 5) * width] = 0;
            mark[(ix + 3) + (iy + 5) * width] = 0;
            mark[(ix - 4) + (iy + 5) * width] = 0;
            mark[(ix + 4) + (iy + 5) * width] = 0;
            mark[(ix - 5) + (iy + 5) * width] = 0;
            mark[(ix + 5) + (iy + 5) * width] = 0;

            mark[(ix) + (iy + 6) * width] = 0;
            mark[(ix - 1) + (iy + 6) * width] = 0;
            mark[(ix + 1) + (iy + 6) * width] = 0;
            mark[(ix - 2) + (iy + 6) * width] = 0;
            mark[(ix + 2) + (iy + 6) * width] = 0;
            mark[(ix - 3) + (iy + 6) * width] = 0;
            mark[(ix + 3) + (iy + 6) * width] = 0;
            mark[(ix - 4) + (iy + 6) * width] = 0;
            mark[(ix + 4) + (iy + 6) * width] = 0;

            mark[(ix) + (iy + 7) * width] = 0;
            mark[(ix - 1) + (iy + 7) * width] = 0;
            mark[(ix + 1) + (iy + 7) * width] = 0;
            mark[(ix - 2) + (iy + 7) * width] = 0;
            mark[(ix + 2) + (iy + 7) * width] = 0;
            mark[(ix - 3) + (iy + 7) * width] = 0;
            mark[(ix + 3) + (iy + 7) * width] = 0;

            mark[(ix) + (iy + 8) * width] = 0;
            mark[(ix - 1) + (iy + 8) * width] = 0;
            mark[(ix + 1) + (iy + 8) * width] = 0;
            mark[(ix - 2) + (iy + 8) * width] = 0;
            mark[(ix + 2) + (iy + 8) * width] = 0;

            mark[(ix) + (iy + 9) * width] = 0;
            mark[(ix - 1) + (iy + 9) * width] = 0;
            mark[(ix + 1) + (iy + 9) * width] = 0;

        }


        // setMarkerCircular10

        private void setMarkerCircular10(int ix, int iy, int m)
        {
            // Zeroes 261 cells: 21 columns on rows iy - 1 to iy + 1, then two columns fewer on
            // each row outward, from 19 on rows iy ± 2 to 3 on rows iy ± 10. That is the 44-cell
            // ring of getCircleEdge_m10 plus the 217 cells inside it. Every stamped cell satisfies
            // |dx| + |dy| ≤ 11 within a 21x21 square.
            mark[ix + iy * width] = 0;

            // m=10
            mark[(ix - 1) + (iy) * width] = 0;
            mark[(ix + 1) + (iy) * width] = 0;
            mark[(ix - 2) + (iy) * width] = 0;
            mark[(ix + 2) + (iy) * width] = 0;
            mark[(ix - 3) + (iy) * width] = 0;
            mark[(ix + 3) + (iy) * width] = 0;
            mark[(ix - 4) + (iy) * width] = 0;
            mark[(ix + 4) + (iy) * width] = 0;
            mark[(ix - 5) + (iy) * width] = 0;
            mark[(ix + 5) + (iy) * width] = 0;
            mark[(ix - 6) + (iy) * width] = 0;
            mark[(ix + 6) + (iy) * width] = 0;
            mark[(ix - 7) + (iy) * width] = 0;
            mark[(ix + 7) + (iy) * width] = 0;
            mark[(ix - 8) + (iy) * width] = 0;
            mark[(ix + 8) + (iy) * width] = 0;
            mark[(ix - 9) + (iy) * width] = 0;
            mark[(ix + 9) + (iy) * width] = 0;
            mark[(ix - 10) + (iy) * width] = 0;
            mark[(ix + 10) + (iy) * width] = 0;

            // Row iy - 1 spans ix - 10 to ix + 10.
            mark[(ix) + (iy - 1) * width] = 0;
            mark[(ix - 1) + (iy - 1) * width] = 0;
            mark[(ix + 1) + (iy - 1) * width] = 0;
            mark[(ix - 2) + (iy - 1) * width] = 0;
            mark[(ix + 2) + (iy - 1) * width] = 0;
            mark[(ix - 3) + (iy - 1) * width] = 0;
            mark[(ix + 3) + (iy - 1) * width] = 0;
            mark[(ix - 4) + (iy - 1) * width] = 0;
            mark[(ix + 4) + (iy - 1) * width] = 0;
            mark[(ix - 5) + (iy - 1) * width] = 0;
            mark[(ix + 5) + (iy - 1) * width] = 0;
            mark[(ix - 6) + (iy - 1) * width] = 0;
            mark[(ix + 6) + (iy - 1) * width] = 0;
            mark[(ix - 7) + (iy - 1) * width] = 0;
            mark[(ix + 7) + (iy - 1) * width] = 0;
            mark[(ix - 8) + (iy - 1) * width] = 0;
            mark[(ix + 8) + (iy - 1) * width] = 0;
            mark[(ix - 9) + (iy - 1) * width] = 0;
            mark[(ix + 9) + (iy - 1) * width] = 0;
            mark[(ix - 10) + (iy - 1) * width] = 0;
            mark[(ix + 10) + (iy - 1) * width] = 0;

            // Row iy - 2 spans ix ± 9.
            mark[(ix) + (iy - 2) * width] = 0;
            mark[(ix - 1) + (iy - 2) * width] = 0;
            mark[(ix + 1) + (iy - 2) * width] = 0;
            mark[(ix - 2) + (iy - 2) * width] = 0;
            mark[(ix + 2) + (iy - 2) * width] = 0;
            mark[(ix - 3) + (iy - 2) * width] = 0;
            mark[(ix + 3) + (iy - 2) * width] = 0;
            mark[(ix - 4) + (iy - 2) * width] = 0;
            mark[(ix + 4) + (iy - 2) * width] = 0;
            mark[(ix - 5) + (iy - 2) * width] = 0;
            mark[(ix + 5) + (iy - 2) * width] = 0;
            mark[(ix - 6) + (iy - 2) * width] = 0;
            mark[(ix + 6) + (iy - 2) * width] = 0;
            mark[(ix - 7) + (iy - 2) * width] = 0;
            mark[(ix + 7) + (iy - 2) * width] = 0;
            mark[(ix - 8) + (iy - 2) * width] = 0;
            mark[(ix + 8) + (iy - 2) * width] = 0;
            mark[(ix - 9) + (iy - 2) * width] = 0;
            mark[(ix + 9) + (iy - 2) * width] = 0;

            // Row iy - 3 spans ix ± 8.
            mark[(ix) + (iy - 3) * width] = 0;
            mark[(ix - 1) + (iy - 3) * width] = 0;
            mark[(ix + 1) + (iy - 3) * width] = 0;
            mark[(ix - 2) + (iy - 3) * width] = 0;
            mark[(ix + 2) + (iy - 3) * width] = 0;
            mark[(ix - 3) + (iy - 3) * width] = 0;
            mark[(ix + 3) + (iy - 3) * width] = 0;
            mark[(ix - 4) + (iy - 3) * width] = 0;
            mark[(ix + 4) + (iy - 3) * width] = 0;
            mark[(ix - 5) + (iy - 3) * width] = 0;
            mark[(ix + 5) + (iy - 3) * width] = 0;
            mark[(ix - 6) + (iy - 3) * width] = 0;
            mark[(ix + 6) + (iy - 3) * width] = 0;
            mark[(ix - 7) + (iy - 3) * width] = 0;
            mark[(ix + 7) + (iy - 3) * width] = 0;
            mark[(ix - 8) + (iy - 3) * width] = 0;
            mark[(ix + 8) + (iy - 3) * width] = 0;

            // Row iy - 4 spans ix ± 7.
            mark[(ix) + (iy - 4) * width] = 0;
            mark[(ix - 1) + (iy - 4) * width] = 0;
            mark[(ix + 1) + (iy - 4) * width] = 0;
            mark[(ix - 2) + (iy - 4) * width] = 0;
            mark[(ix + 2) + (iy - 4) * width] = 0;
            mark[(ix - 3) + (iy - 4) * width] = 0;
            mark[(ix + 3) + (iy - 4) * width] = 0;
            mark[(ix - 4) + (iy - 4) * width] = 0;
            mark[(ix + 4) + (iy - 4) * width] = 0;
            mark[(ix - 5) + (iy - 4) * width] = 0;
            mark[(ix + 5) + (iy - 4) * width] = 0;
            mark[(ix - 6) + (iy - 4) * width] = 0;
            mark[(ix + 6) + (iy - 4) * width] = 0;
            mark[(ix - 7) + (iy - 4) * width] = 0;
            mark[(ix + 7) + (iy - 4) * width] = 0;

            // Row iy - 5 spans ix ± 6.
            mark[(ix) + (iy - 5) * width] = 0;
            mark[(ix - 1) + (iy - 5) * width] = 0;
            mark[(ix + 1) + (iy - 5) * width] = 0;
            mark[(ix - 2) + (iy - 5) * width] = 0;
            mark[(ix + 2) + (iy - 5) * width] = 0;
            mark[(ix - 3) + (iy - 5) * width] = 0;
            mark[(ix + 3) + (iy - 5) * width] = 0;
            mark[(ix - 4) + (iy - 5) * width] = 0;
            mark[(ix + 4) + (iy - 5) * width] = 0;
            mark[(ix - 5) + (iy - 5) * width] = 0;
            mark[(ix + 5) + (iy - 5) * width] = 0;
            mark[(ix - 6) + (iy - 5) * width] = 0;
            mark[(ix + 6) + (iy - 5) * width] = 0;

            // Row iy - 6 spans ix ± 5.
            mark[(ix) + (iy - 6) * width] = 0;
            mark[(ix - 1) + (iy - 6) * width] = 0;
            mark[(ix + 1) + (iy - 6) * width] = 0;
            mark[(ix - 2) + (iy - 6) * width] = 0;
            mark[(ix + 2) + (iy - 6) * width] = 0;
            mark[(ix - 3) + (iy - 6) * width] = 0;
            mark[(ix + 3) + (iy - 6) * width] = 0;
            mark[(ix - 4) + (iy - 6) * width] = 0;
            mark[(ix + 4) + (iy - 6) * width] = 0;
            mark[(ix - 5) + (iy - 6) * width] = 0;
            mark[(ix + 5) + (iy - 6) * width] = 0;

            // Row iy - 7 spans ix ± 4.
            mark[(ix) + (iy - 7) * width] = 0;
            mark[(ix - 1) + (iy - 7) * width] = 0;
            mark[(ix + 1) + (iy - 7) * width] = 0;
            mark[(ix - 2) + (iy - 7) * width] = 0;
            mark[(ix + 2) + (iy - 7) * width] = 0;
            mark[(ix - 3) + (iy - 7) * width] = 0;
            mark[(ix + 3) + (iy - 7) * width] = 0;
            mark[(ix - 4) + (iy - 7) * width] = 0;
            mark[(ix + 4) + (iy - 7) * width] = 0;

            // Row iy - 8 spans ix ± 3.
            mark[(ix) + (iy - 8) * width] = 0;
            mark[(ix - 1) + (iy - 8) * width] = 0;
            mark[(ix + 1) + (iy - 8) * width] = 0;
            mark[(ix - 2) + (iy - 8) * width] = 0;
            mark[(ix + 2) + (iy - 8) * width] = 0;
            mark[(ix - 3) + (iy - 8) * width] = 0;
            mark[(ix + 3) + (iy - 8) * width] = 0;

            // Row iy - 9 spans ix ± 2.
            mark[(ix) + (iy - 9) * width] = 0;
            mark[(ix - 1) + (iy - 9) * width] = 0;
            mark[(ix + 1) + (iy - 9) * width] = 0;
            mark[(ix - 2) + (iy - 9) * width] = 0;
            mark[(ix + 2) + (iy - 9) * width] = 0;

            // Top row iy - 10 has three columns.
            mark[(ix) + (iy - 10) * width] = 0;
            mark[(ix - 1) + (iy - 10) * width] = 0;
            mark[(ix + 1) + (iy - 10) * width] = 0;

            // The lower half mirrors the upper one, from 21 columns on iy + 1 down to 3 on iy +
            // 10.
            mark[(ix) + (iy + 1) * width] = 0;
            mark[(ix - 1) + (iy + 1) * width] = 0;
            mark[(ix + 1) + (iy + 1) * width] = 0;
            mark[(ix - 2) + (iy + 1) * width] = 0;
            mark[(ix + 2) + (iy + 1) * width] = 0;
            mark[(ix - 3) + (iy + 1) * width] = 0;
            mark[(ix + 3) + (iy + 1) * width] = 0;
            mark[(ix - 4) + (iy + 1) * width] = 0;
            mark[(ix + 4) + (iy + 1) * width] = 0;
            mark[(ix - 5) + (iy + 1) * width] = 0;
            mark[(ix + 5) + (iy + 1) * width] = 0;
            mark[(ix - 6) + (iy + 1) * width] = 0;
            mark[(ix + 6) + (iy + 1) * width] = 0;
            mark[(ix - 7) + (iy + 1) * width] = 0;
            mark[(ix + 7) + (iy + 1) * width] = 0;
            mark[(ix - 8) + (iy + 1) * width] = 0;
            mark[(ix + 8) + (iy + 1) * width] = 0;
            mark[(ix - 9) + (iy + 1) * width] = 0;
            mark[(ix + 9) + (iy + 1) * width] = 0;
            mark[(ix - 10) + (iy + 1) * width] = 0;
            mark[(ix + 10) + (iy + 1) * width] = 0;

            mark[(ix) + (iy + 2) * width] = 0;
            mark[(ix - 1) + (iy + 2) * width] = 0;
            mark[(ix + 1) + (iy + 2) * width] = 0;
            mark[(ix - 2) + (iy + 2) * width] = 0;
            mark[(ix + 2) + (iy + 2) * width] = 0;
            mark[(ix - 3) + (iy + 2) * width] = 0;
            mark[(ix + 3) + (iy + 2) * width] = 0;
            mark[(ix - 4) + (iy + 2) * width] = 0;
            mark[(ix + 4) + (iy + 2) * width] = 0;
            mark[(ix - 5) + (iy + 2) * width] = 0;
            mark[(ix + 5) + (iy + 2) * width] = 0;
            mark[(ix - 6) + (iy + 2) * width] = 0;
            mark[(ix + 6) + (iy + 2) * width] = 0;
            mark[(ix - 7) + (iy + 2) * width] = 0;
            mark[(ix + 7) + (iy + 2) * width] = 0;
            mark[(ix - 8) + (iy + 2) * width] = 0;
            mark[(ix + 8) + (iy + 2) * width] = 0;
            mark[(ix - 9) + (iy + 2) * width] = 0;
            mark[(ix + 9) + (iy + 2) * width] = 0;

            mark[(ix) + (iy + 3) * width] = 0;
            mark[(ix - 1) + (iy + 3) * width] = 0;
            mark[(ix + 1) + (iy + 3) * width] = 0;
            mark[(ix - 2) + (iy + 3) * width] = 0;
            mark[(ix + 2) + (iy + 3) * width] = 0;
            mark[(ix - 3) + (iy + 3) * width] = 0;
            mark[(ix + 3) + (iy + 3) * width] = 0;
            mark[(ix - 4) + (iy + 3) * width] = 0;
            mark[(ix + 4) + (iy + 3) * width] = 0;
            mark[(ix - 5) + (iy + 3) * width] = 0;
            mark[(ix + 5) + (iy + 3) * width] = 0;
            mark[(ix - 6) + (iy + 3) * width] = 0;
            mark[(ix + 6) + (iy + 3) * width] = 0;
            mark[(ix - 7) + (iy + 3) * width] = 0;
            mark[(ix + 7) + (iy + 3) * width] = 0;
            mark[(ix - 8) + (iy + 3) * width] = 0;
            mark[(ix + 8) + (iy + 3) * width] = 0;

            mark[(ix) + (iy + 4) * width] = 0;
            mark[(ix - 1) + (iy + 4) * width] = 0;
            mark[(ix + 1) + (iy + 4) * width] = 0;
            mark[(ix - 2) + (iy + 4) * width] = 0;
            mark[(ix + 2) + (iy + 4) * width] = 0;
            mark[(ix - 3) + (iy + 4) * width] = 0;
            mark[(ix + 3) + (iy + 4) * width] = 0;
            mark[(ix - 4) + (iy + 4) * width] = 0;
            mark[(ix + 4) + (iy + 4) * width] = 0;
            mark[(ix - 5) + (iy + 4) * width] = 0;
            mark[(ix + 5) + (iy + 4) * width] = 0;
            mark[(ix - 6) + (iy + 4) * width] = 0;
            mark[(ix + 6) + (iy + 4) * width] = 0;
            mark[(ix - 7) + (iy + 4) * width] = 0;
            mark[(ix + 7) + (iy + 4) * width] = 0;

            mark[(ix) + (iy + 5) * width] = 0;
            mark[(ix - 1) + (iy + 5) * width] = 0;
            mark[(ix + 1) + (iy + 5) * width] = 0;
            mark[(ix - 2) + (iy + 5) * width] = 0;
            mark[(ix + 2) + (iy + 5) * width] = 0;
            mark[(ix - 3) + (iy + 5) * width] = 0;
            mark[(ix + 3) + (iy + 5) * width] = 0;
            mark[(ix - 4) + (iy + 5) * width] = 0;
            mark[(ix + 4) + (iy + 5) * width] = 0;
            mark[(ix - 5) + (iy + 5) * width] = 0;
            mark[(ix + 5) + (iy + 5) * width] = 0;
            mark[(ix - 6) + (iy + 5) * width] = 0;
            mark[(ix + 6) + (iy + 5) * width] = 0;

            mark[(ix) + (iy + 6) * width] = 0;
            mark[(ix - 1) + (iy + 6) * width] = 0;
            mark[(ix + 1) + (iy + 6) * width] = 0;
            mark[(ix - 2) + (iy + 6) * width] = 0;
            mark[(ix + 2) + (iy + 6) * width] = 0;
            mark[(ix - 3) + (iy + 6) * width] = 0;
            mark[(ix + 3) + (iy + 6) * width] = 0;
            mark[(ix - 4) + (iy + 6) * width] = 0;
            mark[(ix + 4) + (iy + 6) * width] = 0;
            mark[(ix - 5) + (iy + 6) * width] = 0;
            mark[(ix + 5) + (iy + 6) * width] = 0;

            mark[(ix) + (iy + 7) * width] = 0;
            mark[(ix - 1) + (iy + 7) * width] = 0;
            mark[(ix + 1) + (iy + 7) * width] = 0;
            mark[(ix - 2) + (iy + 7) * width] = 0;
            mark[(ix + 2) + (iy + 7) * width] = 0;
            mark[(ix - 3) + (iy + 7) * width] = 0;
            mark[(ix + 3) + (iy + 7) * width] = 0;
            mark[(ix - 4) + (iy + 7) * width] = 0;
            mark[(ix + 4) + (iy + 7) * width] = 0;

            mark[(ix) + (iy + 8) * width] = 0;
            mark[(ix - 1) + (iy + 8) * width] = 0;
            mark[(ix + 1) + (iy + 8) * width] = 0;
            mark[(ix - 2) + (iy + 8) * width] = 0;
            mark[(ix + 2) + (iy + 8) * width] = 0;
            mark[(ix - 3) + (iy + 8) * width] = 0;
            mark[(ix + 3) + (iy + 8) * width] = 0;

            mark[(ix) + (iy + 9) * width] = 0;
            mark[(ix - 1) + (iy + 9) * width] = 0;
            mark[(ix + 1) + (iy + 9) * width] = 0;
            mark[(ix - 2) + (iy + 9) * width] = 0;
            mark[(ix + 2) + (iy + 9) * width] = 0;

            mark[(ix) + (iy + 10) * width] = 0;
            mark[(ix - 1) + (iy + 10) * width] = 0;
            mark[(ix + 1) + (iy + 10) * width] = 0;
        }


        // getCircleEdge_m10

        protected int getCircleEdge_m10(int ix, int iy)
        {
            // Counts dark pixels on a 44-cell ring around (ix, iy), so the result runs from 0 to
            // 44. The ring has three cells across rows iy ± 10, diagonal cells from ix ± 2 to ix ±
            // 9 on rows iy ± 9 to iy ± 2, and straight sides at ix ± 10 on the three middle rows.
            // Each off-axis cell has |dx| + |dy| = 11.
            int count = 0;

            // m=10
            int cm1_nm10 = f9_assist(pixels[(ix - 1) + (iy - 10) * width]);
            int cp0_nm10 = f9_assist(pixels[(ix) + (iy - 10) * width]);
            int cp1_nm10 = f9_assist(pixels[(ix + 1) + (iy - 10) * width]);

            // Eight diagonal steps run from row iy - 9 to iy - 2. Since m + 1 = 11 is odd, none of
            // them lies on the exact diagonal.
            int cm2_nm9 = f9_assist(pixels[(ix - 2) + (iy - 9) * width]);
            int cp2_nm9 = f9_assist(pixels[(ix + 2) + (iy - 9) * width]);

            int cm3_nm8 = f9_assist(pixels[(ix - 3) + (iy - 8) * width]);
            int cp3_nm8 = f9_assist(pixels[(ix + 3) + (iy - 8) * width]);

            int cm4_nm7 = f9_assist(pixels[(ix - 4) + (iy - 7) * width]);
            int cp4_nm7 = f9_assist(pixels[(ix + 4) + (iy - 7) * width]);

            int cm5_nm6 = f9_assist(pixels[(ix - 5) + (iy - 6) * width]);
            int cp5_nm6 = f9_assist(pixels[(ix + 5) + (iy - 6) * width]);

            int cm6_nm5 = f9_assist(pixels[(ix - 6) + (iy - 5) * width]);
            int cp6_nm5 = f9_assist(pixels[(ix + 6) + (iy - 5) * width]);

            int cm7_nm4 = f9_assist(pixels[(ix - 7) + (iy - 4) * width]);
            int cp7_nm4 = f9_assist(pixels[(ix + 7) + (iy - 4) * width]);

            int cm8_nm3 = f9_assist(pixels[(ix - 8) + (iy - 3) * width]);
            int cp8_nm3 = f9_assist(pixels[(ix + 8) + (iy - 3) * width]);

            int cm9_nm2 = f9_assist(pixels[(ix - 9) + (iy - 2) * width]);
            int cp9_nm2 = f9_assist(pixels[(ix + 9) + (iy - 2) * width]);

            // Straight sides: columns ix ± 10 on rows iy - 1, iy and iy + 1.
            int cm10_nm1 = f9_assist(pixels[(ix - 10) + (iy - 1) * width]);
            int cp10_nm1 = f9_assist(pixels[(ix + 10) + (iy - 1) * width]);
            int cm10_n0 = f9_assist(pixels[(ix - 10) + (iy) * width]);
            int cp10_n0 = f9_assist(pixels[(ix + 10) + (iy) * width]);
            int cm10_np1 = f9_assist(pixels[(ix - 10) + (iy + 1) * width]);
            int cp10_np1 = f9_assist(pixels[(ix + 10) + (iy + 1) * width]);

            // The lower diagonal mirrors the upper one, from ix ± 9 on iy + 2 to ix ± 2 on iy + 9.
            int cm9_np2 = f9_assist(pixels[(ix - 9) + (iy + 2) * width]);
            int cp9_np2 = f9_assist(pixels[(ix + 9) + (iy + 2) * width]);

            int cm8_np3 = f9_assist(pixels[(ix - 8) + (iy + 3) * width]);
            int cp8_np3 = f9_assist(pixels[(ix + 8) + (iy + 3) * width]);

            int cm7_np4 = f9_assist(pixels[(ix - 7) + (iy + 4) * width]);
            int cp7_np4 = f9_assist(pixels[(ix + 7) + (iy + 4) * width]);

            int cm6_np5 = f9_assist(pixels[(ix - 6) + (iy + 5) * width]);
            int cp6_np5 = f9_assist(pixels[(ix + 6) + (iy + 5) * width]);

            int cm5_np6 = f9_assist(pixels[(ix - 5) + (iy + 6) * width]);
            int cp5_np6 = f9_assist(pixels[(ix + 5) + (iy + 6) * width]);

            int cm4_np7 = f9_assist(pixels[(ix - 4) + (iy + 7) * width]);
            int cp4_np7 = f9_assist(pixels[(ix + 4) + (iy + 7) * width]);

            int cm3_np8 = f9_assist(pixels[(ix - 3) + (iy + 8) * width]);
            int cp3_np8 = f9_assist(pixels[(ix + 3) + (iy + 8) * width]);

            int cm2_np9 = f9_assist(pixels[(ix - 2) + (iy + 9) * width]);
            int cp2_np9 = f9_assist(pixels[(ix + 2) + (iy + 9) * width]);

            // Bottom edge: three columns on row iy + 10.
            int cm1_np10 = f9_assist(pixels[(ix - 1) + (iy + 10) * width]);
            int cp0_np10 = f9_assist(pixels[(ix) + (iy + 10) * width]);
            int cp1_np10 = f9_assist(pixels[(ix + 1) + (iy + 10) * width]);

            // Example: a dark line one pixel wide along the exact diagonal through the center
            // passes between ring cells, because no ring cell has dx equal to dy. The count stays
            // 0 and the line is cleared inside the disc even at cut 0.
            count = cm1_nm10 + cp0_nm10 + cp1_nm10 + cm2_nm9 + cp2_nm9 + cm3_nm8 + cp3_nm8 + cm4_nm7 + cp4_nm7 + cm5_nm6 +
                cp5_nm6 + cm6_nm5 + cp6_nm5 + cm7_nm4 + cp7_nm4 + cm8_nm3 + cp8_nm3 + cm9_nm2 + cp9_nm2 +
                cm10_nm1 + cp10_nm1 + cm10_n0 + cp10_n0 + cm10_np1 + cp10_np1 + cm9_np2 + cp9_np2 + cm8_np3 +
                cp8_np3 + cm7_np4 + cp7_np4 + cm6_np5 + cp6_np5 + cm5_np6 + cp5_np6 + cm4_np7 + cp4_np7 +
                cm3_np8 + cp3_np8 + cm2_np9 + cp2_np9 + cm1_np10 + cp0_np10 + cp1_np10;

            return count;
        }



        // getCircleEdge_m11

        protected int getCircleEdge_m11(int ix, int iy)
        {
            // Counts dark pixels on a 48-cell ring around (ix, iy), so the result runs from 0 to
            // 48. The ring has three cells across rows iy ± 11, diagonal cells from ix ± 2 to ix ±
            // 10 on rows iy ± 10 to iy ± 2, and straight sides at ix ± 11 on the three middle
            // rows. Each off-axis cell has |dx| + |dy| = 12. getCircleEdge also uses this ring for
            // every m above 11.
            int count = 0;

            // m=11
            int cm1_nm11 = f9_assist(pixels[(ix - 1) + (iy - 11) * width]);
            int cp0_nm11 = f9_assist(pixels[(ix) + (iy - 11) * width]);
            int cp1_nm11 = f9_assist(pixels[(ix + 1) + (iy - 11) * width]);

            // Rows iy - 10 down to iy - 2 move one column out per row, from ix ± 2 to ix ± 10.
            int cm2_nm10 = f9_assist(pixels[(ix - 2) + (iy - 10) * width]);
            int cp2_nm10 = f9_assist(pixels[(ix + 2) + (iy - 10) * width]);
            
            int cm3_nm9 = f9_assist(pixels[(ix - 3) + (iy - 9) * width]);
            int cp3_nm9 = f9_assist(pixels[(ix + 3) + (iy - 9) * width]);
            
            int cm4_nm8 = f9_assist(pixels[(ix - 4) + (iy - 8) * width]);
            int cp4_nm8 = f9_assist(pixels[(ix + 4) + (iy - 8) * width]);
            
            int cm5_nm7 = f9_assist(pixels[(ix - 5) + (iy - 7) * width]);
            int cp5_nm7 = f9_assist(pixels[(ix + 5) + (iy - 7) * width]);
            
            // (ix ± 6, iy - 6) is on the exact diagonal, because m + 1 = 12 is even.
            int cm6_nm6 = f9_assist(pixels[(ix - 6) + (iy - 6) * width]);
            int cp6_nm6 = f9_assist(pixels[(ix + 6) + (iy - 6) * width]);
            
            int cm7_nm5 = f9_assist(pixels[(ix - 7) + (iy - 5) * width]);
            int cp7_nm5 = f9_assist(pixels[(ix + 7) + (iy - 5) * width]);
            
            int cm8_nm4 = f9_assist(pixels[(ix - 8) + (iy - 4) * width]);
            int cp8_nm4 = f9_assist(pixels[(ix + 8) + (iy - 4) * width]);
            
            int cm9_nm3 = f9_assist(pixels[(ix - 9) + (iy - 3) * width]);
            int cp9_nm3 = f9_assist(pixels[(ix + 9) + (iy - 3) * width]);
            
            int cm10_nm2 = f9_assist(pixels[(ix - 10) + (iy - 2) * width]);
            int cp10_nm2 = f9_assist(pixels[(ix + 10) + (iy - 2) * width]);
            
            // Straight sides: columns ix ± 11 on rows iy - 1, iy and iy + 1, read here in three
            // pairs.
            int cm11_nm1 = f9_assist(pixels[(ix - 11) + (iy - 1) * width]);
            int cp11_nm1 = f9_assist(pixels[(ix + 11) + (iy - 1) * width]);
            
            int cm11_n0 = f9_assist(pixels[(ix - 11) + (iy) * width]);
            int cp11_n0 = f9_assist(pixels[(ix + 11) + (iy) * width]);
            
            int cm11_np1 = f9_assist(pixels[(ix - 11) + (iy + 1) * width]);
            int cp11_np1 = f9_assist(pixels[(ix + 11) + (iy + 1) * width]);
            
            // The lower diagonal mirrors the upper one, from ix ± 10 on iy + 2 to ix ± 2 on iy +
            // 10.
            int cm10_np2 = f9_assist(pixels[(ix - 10) + (iy + 2) * width]);
            int cp10_np2 = f9_assist(pixels[(ix + 10) + (iy + 2) * width]);
            
            int cm9_np3 = f9_assist(pixels[(ix - 9) + (iy + 3) * width]);
            int cp9_np3 = f9_assist(pixels[(ix + 9) + (iy + 3) * width]);
            
            int cm8_np4 = f9_assist(pixels[(ix - 8) + (iy + 4) * width]);
            int cp8_np4 = f9_assist(pixels[(ix + 8) + (iy + 4) * width]);
            
            int cm7_np5 = f9_assist(pixels[(ix - 7) + (iy + 5) * width]);
            int cp7_np5 = f9_assist(pixels[(ix + 7) + (iy + 5) * width]);
            
            int cm6_np6 = f9_assist(pixels[(ix - 6) + (iy + 6) * width]);
            int cp6_np6 = f9_assist(pixels[(ix + 6) + (iy + 6) * width]);
            
            int cm5_np7 = f9_assist(pixels[(ix - 5) + (iy + 7) * width]);
            int cp5_np7 = f9_assist(pixels[(ix + 5) + (iy + 7) * width]);
            
            int cm4_np8 = f9_assist(pixels[(ix - 4) + (iy + 8) * width]);
            int cp4_np8 = f9_assist(pixels[(ix + 4) + (iy + 8) * width]);
            
            int cm3_np9 = f9_assist(pixels[(ix - 3) + (iy + 9) * width]);
            int cp3_np9 = f9_assist(pixels[(ix + 3) + (iy + 9) * width]);
            
            int cm2_np10 = f9_assist(pixels[(ix - 2) + (iy + 10) * width]);
            int cp2_np10 = f9_assist(pixels[(ix + 2) + (iy + 10) * width]);
            
            // Bottom edge: ix - 1 to ix + 1 on row iy + 11.
            int cm1_np11 = f9_assist(pixels[(ix - 1) + (iy + 11) * width]);
            int cp0_np11 = f9_assist(pixels[(ix) + (iy + 11) * width]);
            int cp1_np11 = f9_assist(pixels[(ix + 1) + (iy + 11) * width]);

            // Example: if the only dark pixels in reach lie on row iy + 11, just the three bottom
            // cells see them and the count is 3. With cut 3 the disc is still cleared, and with
            // cut 2 it is kept.
            count = cm1_nm11 + cp0_nm11 + cp1_nm11 + cm2_nm10 + cp2_nm10 + cm3_nm9 + cp3_nm9 + cm4_nm8 + cp4_nm8 +
                cm5_nm7 + cp5_nm7 + cm6_nm6 + cp6_nm6 + cm7_nm5 + cp7_nm5 + cm8_nm4 + cp8_nm4 + cm9_nm3 + cp9_nm3 +
                cm10_nm2 + cp10_nm2 + cm11_nm1 + cp11_nm1 + cm11_n0 + cp11_n0 + cm11_np1 + cp11_np1 + cm10_np2 +
                cp10_np2 + cm9_np3 + cp9_np3 + cm8_np4 + cp8_np4 + cm7_np5 + cp7_np5 + cm6_np6 + cp6_np6 +
                cm5_np7 + cp5_np7 + cm4_np8 + cp4_np8 + cm3_np9 + cp3_np9 + cm2_np10 + cp2_np10 + cm1_np11 +
                cp0_np11 + cp1_np11;

            return count;
        }




        // setMarkerCircular11

        private void setMarkerCircular11(int ix, int iy, int m)
        {
            // Zeroes 309 cells: 23 columns on rows iy - 1 to iy + 1, then two columns fewer on
            // each row outward, from 21 on rows iy ± 2 to 3 on rows iy ± 11. That is the 48-cell
            // ring of getCircleEdge_m11 plus the 261 cells inside it. Every stamped cell satisfies
            // |dx| + |dy| ≤ 12 within a 23x23 square, and the same stamp is used for every m above
            // 11.
            mark[ix + iy * width] = 0;

            // m=11
            mark[(ix - 1) + (iy) * width] = 0;
            mark[(ix + 1) + (iy) * width] = 0;
            mark[(ix - 2) + (iy) * width] = 0;
            mark[(ix + 2) + (iy) * width] = 0;
            mark[(ix - 3) + (iy) * width] = 0;
            mark[(ix + 3) + (iy) * width] = 0;
            mark[(ix - 4) + (iy) * width] = 0;
            mark[(ix + 4) + (iy) * width] = 0;
            mark[(ix - 5) + (iy) * width] = 0;
            mark[(ix + 5) + (iy) * width] = 0;
            mark[(ix - 6) + (iy) * width] = 0;
            mark[(ix + 6) + (iy) * width] = 0;
            mark[(ix - 7) + (iy) * width] = 0;
            mark[(ix + 7) + (iy) * width] = 0;
            mark[(ix - 8) + (iy) * width] = 0;
            mark[(ix + 8) + (iy) * width] = 0;
            mark[(ix - 9) + (iy) * width] = 0;
            mark[(ix + 9) + (iy) * width] = 0;
            mark[(ix - 10) + (iy) * width] = 0;
            mark[(ix + 10) + (iy) * width] = 0;
            mark[(ix - 11) + (iy) * width] = 0;
            mark[(ix + 11) + (iy) * width] = 0;

            // Row iy - 1 spans ix - 11 to ix + 11.
            mark[(ix) + (iy - 1) * width] = 0;
            mark[(ix - 1) + (iy - 1) * width] = 0;
            mark[(ix + 1) + (iy - 1) * width] = 0;
            mark[(ix - 2) + (iy - 1) * width] = 0;
            mark[(ix + 2) + (iy - 1) * width] = 0;
            mark[(ix - 3) + (iy - 1) * width] = 0;
            mark[(ix + 3) + (iy - 1) * width] = 0;
            mark[(ix - 4) + (iy - 1) * width] = 0;
            mark[(ix + 4) + (iy - 1) * width] = 0;
            mark[(ix - 5) + (iy - 1) * width] = 0;
            mark[(ix + 5) + (iy - 1) * width] = 0;
            mark[(ix - 6) + (iy - 1) * width] = 0;
            mark[(ix + 6) + (iy - 1) * width] = 0;
            mark[(ix - 7) + (iy - 1) * width] = 0;
            mark[(ix + 7) + (iy - 1) * width] = 0;
            mark[(ix - 8) + (iy - 1) * width] = 0;
            mark[(ix + 8) + (iy - 1) * width] = 0;
            mark[(ix - 9) + (iy - 1) * width] = 0;
            mark[(ix + 9) + (iy - 1) * width] = 0;
            mark[(ix - 10) + (iy - 1) * width] = 0;
            mark[(ix + 10) + (iy - 1) * width] = 0;
            mark[(ix - 11) + (iy - 1) * width] = 0;
            mark[(ix + 11) + (iy - 1) * width] = 0;

            // Row iy - 2 spans ix ± 10.
            mark[(ix) + (iy - 2) * width] = 0;
            mark[(ix - 1) + (iy - 2) * width] = 0;
            mark[(ix + 1) + (iy - 2) * width] = 0;
            mark[(ix - 2) + (iy - 2) * width] = 0;
            mark[(ix + 2) + (iy - 2) * width] = 0;
            mark[(ix - 3) + (iy - 2) * width] = 0;
            mark[(ix + 3) + (iy - 2) * width] = 0;
            mark[(ix - 4) + (iy - 2) * width] = 0;
            mark[(ix + 4) + (iy - 2) * width] = 0;
            mark[(ix - 5) + (iy - 2) * width] = 0;
            mark[(ix + 5) + (iy - 2) * width] = 0;
            mark[(ix - 6) + (iy - 2) * width] = 0;
            mark[(ix + 6) + (iy - 2) * width] = 0;
            mark[(ix - 7) + (iy - 2) * width] = 0;
            mark[(ix + 7) + (iy - 2) * width] = 0;
            mark[(ix - 8) + (iy - 2) * width] = 0;
            mark[(ix + 8) + (iy - 2) * width] = 0;
            mark[(ix - 9) + (iy - 2) * width] = 0;
            mark[(ix + 9) + (iy - 2) * width] = 0;
            mark[(ix - 10) + (iy - 2) * width] = 0;
            mark[(ix + 10) + (iy - 2) * width] = 0;

            // Row iy - 3 spans ix ± 9.
            mark[(ix) + (iy - 3) * width] = 0;
            mark[(ix - 1) + (iy - 3) * width] = 0;
            mark[(ix + 1) + (iy - 3) * width] = 0;
            mark[(ix - 2) + (iy - 3) * width] = 0;
            mark[(ix + 2) + (iy - 3) * width] = 0;
            mark[(ix - 3) + (iy - 3) * width] = 0;
            mark[(ix + 3) + (iy - 3) * width] = 0;
            mark[(ix - 4) + (iy - 3) * width] = 0;
            mark[(ix + 4) + (iy - 3) * width] = 0;
            mark[(ix - 5) + (iy - 3) * width] = 0;
            mark[(ix + 5) + (iy - 3) * width] = 0;
            mark[(ix - 6) + (iy - 3) * width] = 0;
            mark[(ix + 6) + (iy - 3) * width] = 0;
            mark[(ix - 7) + (iy - 3) * width] = 0;
            mark[(ix + 7) + (iy - 3) * width] = 0;
            mark[(ix - 8) + (iy - 3) * width] = 0;
            mark[(ix + 8) + (iy - 3) * width] = 0;
            mark[(ix - 9) + (iy - 3) * width] = 0;
            mark[(ix + 9) + (iy - 3) * width] = 0;

            // Row iy - 4 spans ix ± 8.
            mark[(ix) + (iy - 4) * width] = 0;
            mark[(ix - 1) + (iy - 4) * width] = 0;
            mark[(ix + 1) + (iy - 4) * width] = 0;
            mark[(ix - 2) + (iy - 4) * width] = 0;
            mark[(ix + 2) + (iy - 4) * width] = 0;
            mark[(ix - 3) + (iy - 4) * width] = 0;
            mark[(ix + 3) + (iy - 4) * width] = 0;
            mark[(ix - 4) + (iy - 4) * width] = 0;
            mark[(ix + 4) + (iy - 4) * width] = 0;
            mark[(ix - 5) + (iy - 4) * width] = 0;
            mark[(ix + 5) + (iy - 4) * width] = 0;
            mark[(ix - 6) + (iy - 4) * width] = 0;
            mark[(ix + 6) + (iy - 4) * width] = 0;
            mark[(ix - 7) + (iy - 4) * width] = 0;
            mark[(ix + 7) + (iy - 4) * width] = 0;
            mark[(ix - 8) + (iy - 4) * width] = 0;
            mark[(ix + 8) + (iy - 4) * width] = 0;

            // Row iy - 5 spans ix ± 7.
            mark[(ix) + (iy - 5) * width] = 0;
            mark[(ix - 1) + (iy - 5) * width] = 0;
            mark[(ix + 1) + (iy - 5) * width] = 0;
            mark[(ix - 2) + (iy - 5) * width] = 0;
            mark[(ix + 2) + (iy - 5) * width] = 0;
            mark[(ix - 3) + (iy - 5) * width] = 0;
            mark[(ix + 3) + (iy - 5) * width] = 0;
            mark[(ix - 4) + (iy - 5) * width] = 0;
            mark[(ix + 4) + (iy - 5) * width] = 0;
            mark[(ix - 5) + (iy - 5) * width] = 0;
            mark[(ix + 5) + (iy - 5) * width] = 0;
            mark[(ix - 6) + (iy - 5) * width] = 0;
            mark[(ix + 6) + (iy - 5) * width] = 0;
            mark[(ix - 7) + (iy - 5) * width] = 0;
            mark[(ix + 7) + (iy - 5) * width] = 0;

            // Row iy - 6 spans ix ± 6, reaching the ring's diagonal cell (ix ± 6, iy - 6).
            mark[(ix) + (iy - 6) * width] = 0;
            mark[(ix - 1) + (iy - 6) * width] = 0;
            mark[(ix + 1) + (iy - 6) * width] = 0;
            mark[(ix - 2) + (iy - 6) * width] = 0;
            mark[(ix + 2) + (iy - 6) * width] = 0;
            mark[(ix - 3) + (iy - 6) * width] = 0;
            mark[(ix + 3) + (iy - 6) * width] = 0;
            mark[(ix - 4) + (iy - 6) * width] = 0;
            mark[(ix + 4) + (iy - 6) * width] = 0;
            mark[(ix - 5) + (iy - 6) * width] = 0;
            mark[(ix + 5) + (iy - 6) * width] = 0;
            mark[(ix - 6) + (iy - 6) * width] = 0;
            mark[(ix + 6) + (iy - 6) * width] = 0;

            // Row iy - 7 spans ix ± 5.
            mark[(ix) + (iy - 7) * width] = 0;
            mark[(ix - 1) + (iy - 7) * width] = 0;
            mark[(ix + 1) + (iy - 7) * width] = 0;
            mark[(ix - 2) + (iy - 7) * width] = 0;
            mark[(ix + 2) + (iy - 7) * width] = 0;
            mark[(ix - 3) + (iy - 7) * width] = 0;
            mark[(ix + 3) + (iy - 7) * width] = 0;
            mark[(ix - 4) + (iy - 7) * width] = 0;
            mark[(ix + 4) + (iy - 7) * width] = 0;
            mark[(ix - 5) + (iy - 7) * width] = 0;
            mark[(ix + 5) + (iy - 7) * width] = 0;

            // Row iy - 8 spans ix ± 4.
            mark[(ix) + (iy - 8) * width] = 0;
            mark[(ix - 1) + (iy - 8) * width] = 0;
            mark[(ix + 1) + (iy - 8) * width] = 0;
            mark[(ix - 2) + (iy - 8) * width] = 0;
            mark[(ix + 2) + (iy - 8) * width] = 0;
            mark[(ix - 3) + (iy - 8) * width] = 0;
            mark[(ix + 3) + (iy - 8) * width] = 0;
            mark[(ix - 4) + (iy - 8) * width] = 0;
            mark[(ix + 4) + (iy - 8) * width] = 0;

            // Row iy - 9 spans ix ± 3.
            mark[(ix) + (iy - 9) * width] = 0;
            mark[(ix - 1) + (iy - 9) * width] = 0;
            mark[(ix + 1) + (iy - 9) * width] = 0;
            mark[(ix - 2) + (iy - 9) * width] = 0;
            mark[(ix + 2) + (iy - 9) * width] = 0;
            mark[(ix - 3) + (iy - 9) * width] = 0;
            mark[(ix + 3) + (iy - 9) * width] = 0;

            // Row iy - 10 spans ix ± 2.
            mark[(ix) + (iy - 10) * width] = 0;
            mark[(ix - 1) + (iy - 10) * width] = 0;
            mark[(ix + 1) + (iy - 10) * width] = 0;
            mark[(ix - 2) + (iy - 10) * width] = 0;
            mark[(ix + 2) + (iy - 10) * width] = 0;

            // Top row iy - 11. The margin in fCleanUpCircular keeps iy at 11 or more, so this row
            // index is at least 0.
            mark[(ix) + (iy - 11) * width] = 0;
            mark[(ix - 1) + (iy - 11) * width] = 0;
            mark[(ix + 1) + (iy - 11) * width] = 0;

            // The lower half mirrors the upper one, from 23 columns on iy + 1 down to 3 on iy +
            // 11.
            mark[(ix) + (iy + 1) * width] = 0;
            mark[(ix - 1) + (iy + 1) * width] = 0;
            mark[(ix + 1) + (iy + 1) * width] = 0;
            mark[(ix - 2) + (iy + 1) * width] = 0;
            mark[(ix + 2) + (iy + 1) * width] = 0;
            mark[(ix - 3) + (iy + 1) * width] = 0;
            mark[(ix + 3) + (iy + 1) * width] = 0;
            mark[(ix - 4) + (iy + 1) * width] = 0;
            mark[(ix + 4) + (iy + 1) * width] = 0;
            mark[(ix - 5) + (iy + 1) * width] = 0;
            mark[(ix + 5) + (iy + 1) * width] = 0;
            mark[(ix - 6) + (iy + 1) * width] = 0;
            mark[(ix + 6) + (iy + 1) * width] = 0;
            mark[(ix - 7) + (iy + 1) * width] = 0;
            mark[(ix + 7) + (iy + 1) * width] = 0;
            mark[(ix - 8) + (iy + 1) * width] = 0;
            mark[(ix + 8) + (iy + 1) * width] = 0;
            mark[(ix - 9) + (iy + 1) * width] = 0;
            mark[(ix + 9) + (iy + 1) * width] = 0;
            mark[(ix - 10) + (iy + 1) * width] = 0;
            mark[(ix + 10) + (iy + 1) * width] = 0;
            mark[(ix - 11) + (iy + 1) * width] = 0;
            mark[(ix + 11) + (iy + 1) * width] = 0;

            mark[(ix) + (iy + 2) * width] = 0;
            mark[(ix - 1) + (iy + 2) * width] = 0;
            mark[(ix + 1) + (iy + 2) * width] = 0;
            mark[(ix - 2) + (iy + 2) * width] = 0;
            mark[(ix + 2) + (iy + 2) * width] = 0;
            mark[(ix - 3) + (iy + 2) * width] = 0;
            mark[(ix + 3) + (iy + 2) * width] = 0;
            mark[(ix - 4) + (iy + 2) * width] = 0;
            mark[(ix + 4) + (iy + 2) * width] = 0;
            mark[(ix - 5) + (iy + 2) * width] = 0;
            mark[(ix + 5) + (iy + 2) * width] = 0;
            mark[(ix - 6) + (iy + 2) * width] = 0;
            mark[(ix + 6) + (iy + 2) * width] = 0;
            mark[(ix - 7) + (iy + 2) * width] = 0;
            mark[(ix + 7) + (iy + 2) * width] = 0;
            mark[(ix - 8) + (iy + 2) * width] = 0;
            mark[(ix + 8) + (iy + 2) * width] = 0;
            mark[(ix - 9) + (iy + 2) * width] = 0;
            mark[(ix + 9) + (iy + 2) * width] = 0;
            mark[(ix - 10) + (iy + 2) * width] = 0;
            mark[(ix + 10) + (iy + 2) * width] = 0;

            mark[(ix) + (iy + 3) * width] = 0;
            mark[(ix - 1) + (iy + 3) * width] = 0;
            mark[(ix + 1) + (iy + 3) * width] = 0;
            mark[(ix - 2) + (iy + 3) * width] = 0;
            mark[(ix + 2) + (iy + 3) * width] = 0;
            mark[(ix - 3) + (iy + 3) * width] = 0;
            mark[(ix + 3) + (iy + 3) * width] = 0;
            mark[(ix - 4) + (iy + 3) * width] = 0;
            mark[(ix + 4) + (iy + 3) * width] = 0;
            mark[(ix - 5) + (iy + 3) * width] = 0;
            mark[(ix + 5) + (iy + 3) * width] = 0;
            mark[(ix - 6) + (iy + 3) * width] = 0;
            mark[(ix + 6) + (iy + 3) * width] = 0;
            mark[(ix - 7) + (iy + 3) * width] = 0;
            mark[(ix + 7) + (iy + 3) * width] = 0;
            mark[(ix - 8) + (iy + 3) * width] = 0;
            mark[(ix + 8) + (iy + 3) * width] = 0;
            mark[(ix - 9) + (iy + 3) * width] = 0;
            mark[(ix + 9) + (iy + 3) * width] = 0;

            mark[(ix) + (iy + 4) * width] = 0;
            mark[(ix - 1) + (iy + 4) * width] = 0;
            mark[(ix + 1) + (iy + 4) * width] = 0;
            mark[(ix - 2) + (iy + 4) * width] = 0;
            mark[(ix + 2) + (iy + 4) * width] = 0;
            mark[(ix - 3) + (iy + 4) * width] = 0;
            mark[(ix + 3) + (iy + 4) * width] = 0;
            mark[(ix - 4) + (iy + 4) * width] = 0;
            mark[(ix + 4) + (iy + 4) * width] = 0;
            mark[(ix - 5) + (iy + 4) * width] = 0;
            mark[(ix + 5) + (iy + 4) * width] = 0;
            mark[(ix - 6) + (iy + 4) * width] = 0;
            mark[(ix + 6) + (iy + 4) * width] = 0;
            mark[(ix - 7) + (iy + 4) * width] = 0;
            mark[(ix + 7) + (iy + 4) * width] = 0;
            mark[(ix - 8) + (iy + 4) * width] = 0;
            mark[(ix + 8) + (iy + 4) * width] = 0;

            mark[(ix) + (iy + 5) * width] = 0;
            mark[(ix - 1) + (iy + 5) * width] = 0;
            mark[(ix + 1) + (iy + 5) * width] = 0;
            mark[(ix - 2) + (iy + 5) * width] = 0;
            mark[(ix + 2) + (iy + 5) * width] = 0;
            mark[(ix - 3) + (iy + 5) * width] = 0;
            mark[(ix + 3) + (iy + 5) * width] = 0;
            mark[(ix - 4) + (iy + 5) * width] = 0;
            mark[(ix + 4) + (iy + 5) * width] = 0;
            mark[(ix - 5) + (iy + 5) * width] = 0;
            mark[(ix + 5) + (iy + 5) * width] = 0;
            mark[(ix - 6) + (iy + 5) * width] = 0;
            mark[(ix + 6) + (iy + 5) * width] = 0;
            mark[(ix - 7) + (iy + 5) * width] = 0;
            mark[(ix + 7) + (iy + 5) * width] = 0;

            mark[(ix) + (iy + 6) * width] = 0;
            mark[(ix - 1) + (iy + 6) * width] = 0;
            mark[(ix + 1) + (iy + 6) * width] = 0;
            mark[(ix - 2) + (iy + 6) * width] = 0;
            mark[(ix + 2) + (iy + 6) * width] = 0;
            mark[(ix - 3) + (iy + 6) * width] = 0;
            mark[(ix + 3) + (iy + 6) * width] = 0;
            mark[(ix - 4) + (iy + 6) * width] = 0;
            mark[(ix + 4) + (iy + 6) * width] = 0;
            mark[(ix - 5) + (iy + 6) * width] = 0;
            mark[(ix + 5) + (iy + 6) * width] = 0;
            mark[(ix - 6) + (iy + 6) * width] = 0;
            mark[(ix + 6) + (iy + 6) * width] = 0;

            mark[(ix) + (iy + 7) * width] = 0;
            mark[(ix - 1) + (iy + 7) * width] = 0;
            mark[(ix + 1) + (iy + 7) * width] = 0;
            mark[(ix - 2) + (iy + 7) * width] = 0;
            mark[(ix + 2) + (iy + 7) * width] = 0;
            mark[(ix - 3) + (iy + 7) * width] = 0;
            mark[(ix + 3) + (iy + 7) * width] = 0;
            mark[(ix - 4) + (iy + 7) * width] = 0;
            mark[(ix + 4) + (iy + 7) * width] = 0;
            mark[(ix - 5) + (iy + 7) * width] = 0;
            mark[(ix + 5) + (iy + 7) * width] = 0;

            mark[(ix) + (iy + 8) * width] = 0;
            mark[(ix - 1) + (iy + 8) * width] = 0;
            mark[(ix + 1) + (iy + 8) * width] = 0;
            mark[(ix - 2) + (iy + 8) * width] = 0;
            mark[(ix + 2) + (iy + 8) * width] = 0;
            mark[(ix - 3) + (iy + 8) * width] = 0;
            mark[(ix + 3) + (iy + 8) * width] = 0;
            mark[(ix - 4) + (iy + 8) * width] = 0;
            mark[(ix + 4) + (iy + 8) * width] = 0;

            mark[(ix) + (iy + 9) * width] = 0;
            mark[(ix - 1) + (iy + 9) * width] = 0;
            mark[(ix + 1) + (iy + 9) * width] = 0;
            mark[(ix - 2) + (iy + 9) * width] = 0;
            mark[(ix + 2) + (iy + 9) * width] = 0;
            mark[(ix - 3) + (iy + 9) * width] = 0;
            mark[(ix + 3) + (iy + 9) * width] = 0;

            mark[(ix) + (iy + 10) * width] = 0;
            mark[(ix - 1) + (iy + 10) * width] = 0;
            mark[(ix + 1) + (iy + 10) * width] = 0;
            mark[(ix - 2) + (iy + 10) * width] = 0;
            mark[(ix + 2) + (iy + 10) * width] = 0;

            // Bottom row iy + 11. With iy at most height - 12, this row is at most height - 1.
            mark[(ix) + (iy + 11) * width] = 0;
            mark[(ix - 1) + (iy + 11) * width] = 0;
            mark[(ix + 1) + (iy + 11) * width] = 0;

        }

        /// <summary>
        /// Returns 1 when gray level i is 127 or darker and 0 when it is 128 or brighter, so the
        /// ring counts tally dark pixels. It inverts i as j = 255 - i and tests j against the range
        /// 128 to 255. Examples: i = 100 gives j = 155, inside the range, so 1; i = 200 gives j =
        /// 55, below 128, so 0. The split falls between 127 (j = 128, 1) and 128 (j = 127, 0). A
        /// negative i pushes j above 255 and gives 0.
        /// </summary>
        protected int f9_assist(int i)
        {
            // Upper bound of the accepted inverted range. For byte values read from pixels, j
            // never exceeds it.
            int g = 255;
            // Lower bound: j of 128 or more means i of 127 or less.
            int f = 128;
            // Inverting first makes dark source pixels large, so one range test selects them.
            int j = 255 - i;

            if (j <= g && j >= f)
            {
                return 1;
            }

            return 0;
        }

    }
}
