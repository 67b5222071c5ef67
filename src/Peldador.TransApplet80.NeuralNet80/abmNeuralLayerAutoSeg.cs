/*
 * Finds a bounding range in two weight profiles by trimming a fixed percentage of their total from
 * each end. autoSegment runs a left and a right scan over the x profile and a top and a bottom
 * scan over the y profile, then stores the four indexes for the getters to return. setScale must
 * run before autoSegment for a new percentage to take effect.
 */
using System.Windows.Forms;


namespace Peldador.TransApplet80.NeuralNet80
{
    class abmNeuralLayerAutoSeg
    {
        /// <summary>
        /// Percentage of the total trimmed from each end; it stays 7 until setScale replaces it.
        /// </summary>
        int autoSeg_scale = 7;
        int autoSeg_x1;
        int autoSeg_x2;
        int autoSeg_y1;
        int autoSeg_y2;
        bool canPrint;

        //constructor
        public abmNeuralLayerAutoSeg()
        {
        }


        //functions
        internal void setScale(int i)
        {
            autoSeg_scale = i;
        }

        internal int getX1()
        {
            return autoSeg_x1;
        }

        internal int getX2()
        {
            return autoSeg_x2;
        }

        internal int getY1()
        {
            return autoSeg_y1;
        }

        internal int getY2()
        {
            return autoSeg_y2;
        }

        /// <summary>
        /// sx and sy must hold at least new_w and new_h entries, and sum is the total the
        /// percentages are taken against.
        /// </summary>
        internal void autoSegment(int[] sx, int[] sy, int new_w, int new_h, int sum)
        {
            // A zero total would divide by zero in the ratio, so a fixed 0..100 range is stored
            // instead.
            if (sum == 0)
            {
                autoSeg_x1 = 0;
                autoSeg_x2 = 100;
                autoSeg_y1 = 0;
                autoSeg_y2 = 100;
                return;
            }
            int scale = autoSeg_scale;

            int n_left = autoSeg_1_n1(sx, new_w, sum, scale);
            int n_right = autoSeg_2_n2(sx, new_w, sum, scale);
            int n_top = autoSeg_1_n1(sy, new_h, sum, scale);
            int n_bottom = autoSeg_2_n2(sy, new_h, sum, scale);

            autoSeg_x1 = n_left;
            autoSeg_x2 = n_right;
            autoSeg_y1 = n_top;
            autoSeg_y2 = n_bottom;
        }

        /// <summary>
        /// Accumulates from index 0 until the running total reaches n1 percent of sum, and returns
        /// the index just before that point. Example: ten entries of 1, sum 10, n1 25: the ratio is
        /// 10, 20, then 30 at index 2, so the loop stops there.
        /// </summary>
        private int autoSeg_1_n1(int[] sy, int N, int sum, int n1)
        {
            int n, y;
            int count = 0;
            int ratio = 0;

            bool next = true;//to loop n
            for (n = 0; ((n < N) && (next != false)); n++)
            {
                y = sy[n];
                count += y;
                ratio = count * 100 / sum;
                if (ratio >= n1) { next = false; }
            }

            // The loop's increment leaves n one past the stopping index, hence minus 2: 3 - 2
            // gives 1 in the example. If the threshold is never reached, n ends at N and drops to
            // N - 1.
            if (ratio >= n1)
            {
                n = n - 2;//back to n-1
            }
            else { n--; }
            if (n < 0) { n = 0; }//N can be 0!!!

            //we do not save n1 because each training will be different
            return n;
        }

        /// <summary>
        /// Mirror scan from the last index. The same example reaches 30 at index 7, and the loop's
        /// decrement leaves n at 6. 6 + 2 gives 8, one past the crossing, and the result is capped
        /// at N - 1.
        /// </summary>
        private int autoSeg_2_n2(int[] sy, int N, int sum, int n2)
        {

            int n, y;
            int count = 0;
            int ratio = 0;

            bool next = true;
            for (n = N - 1; ((n >= 0) && (next != false)); n--)
            {
                y = sy[n];
                count += y;
                ratio = count * 100 / sum;
                if (ratio >= n2) { next = false; }
            }
            if (ratio >= n2)
            {
                n = n + 2;//back to N+1
            }
            else { n++; }
            if (n > N - 1) { n = N - 1; }

            return n;
        }
    }
}
