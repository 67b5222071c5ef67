namespace Peldador.TransApplet80.Attributor80.HarrFilter
{
    /**
     *  HaarSumMatrix: the summed-area table of a grey matrix (w x h, row by row):
     *  each entry holds the sum of all values above and to the left of it, itself included.
    */
    public class HaarSumMatrix
    {
        private int[] matrix;

        public void setMatrixGray(int[] gray, int w, int h)
        {
            matrix = new int[w * h];
            for (int y = 0; y < h; y++)
            {
                int row = 0;
                for (int x = 0; x < w; x++)
                {
                    row += gray[y * w + x];
                    // row is this row's sum up to x, and adding the entry above gives the whole
                    // rectangle. Grey [1,2 / 3,4] yields [1,3 / 4,10]. Each call allocates a new
                    // table.
                    matrix[y * w + x] = row + (y > 0 ? matrix[(y - 1) * w + x] : 0);
                }
            }
        }

        public int[] getMatrix()
        {
            return matrix;
        }
    }
}
