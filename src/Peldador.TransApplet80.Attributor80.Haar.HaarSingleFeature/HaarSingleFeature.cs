namespace Peldador.TransApplet80.Attributor80.Haar.HaarSingleFeature
{
    /**
     *  HaarSingleFeature: the sum of a rectangle of a w x h matrix, read from its
     *  summed-area table (HaarSumMatrix); getHaarFeature takes the rectangle in percent of w and h
     *  and gives its sum as it would be on a 100 x 100 matrix.
    */
    public class HaarSingleFeature
    {
        private int[] sum;
        private int width, height;

        public void setSumMatrix(int[] sumMatrix, int w, int h)
        {
            sum = sumMatrix;
            width = w;
            height = h;
        }

        public int getHaarFeature(int xPercent, int yPercent, int wPercent, int hPercent)
        {
            // Bounds are truncated to whole cells, then the sum is scaled by 10000/(w*h), which is
            // 100 on a 10 x 10 matrix. This lets sums from different sizes compare.
            return (int)((long)getSum(width * xPercent / 100, height * yPercent / 100,
                width * (xPercent + wPercent) / 100, height * (yPercent + hPercent) / 100) * 10000 / ((long)width * height));
        }

        // the sum over columns x0..x1-1 and rows y0..y1-1
        internal int getSum(int x0, int y0, int x1, int y1)
        {
            // Inclusion-exclusion on the table. at() gives 0 left of column 0 or above row 0, so
            // rectangles touching the top or left edge need no special case. x1 must not exceed w,
            // and y1 must not exceed h.
            return at(x1 - 1, y1 - 1) - at(x0 - 1, y1 - 1) - at(x1 - 1, y0 - 1) + at(x0 - 1, y0 - 1);
        }

        private int at(int x, int y)
        {
            return (x < 0 || y < 0) ? 0 : sum[y * width + x];
        }
    }
}
