/*
 * Small array utilities for the scoring code: sums, counts and maxima over int and float arrays,
 * and a text form of a float array. Most of the numeric methods signal a null array with -9999 and
 * an empty one with -9998 instead of throwing. Both maxIndex overloads return 0 in those cases.
 * Callers must therefore tell a sentinel apart from a real result themselves.
 */
using System;
using System.Linq;

namespace Peldador.TransApplet80.KMeans
{
    class Helper
    {
        internal int sum(int[] a)
        {
            if (a == null) return -9999;
            if (a.Length == 0) return -9998;
            int s = 0;

            for (int i = 0; i < a.Length; i++)
            {
                s += a[i];
            }

            return s;
        }//End of method

        internal string toString(float[] a)
        {
            if (a == null) return "";
            if (a.Length == 0) return "";

            string s = "";
            for (int i = 0; i < a.Length; i++)
            {
                // Each value is followed by one space and the whole string ends with a newline, so
                // {1.5, 2} gives 1.5, a space, 2, a space, then a newline.
                s = s + a[i] + " ";
            }
           s = s + "\n";
            return s;
        }


        internal int countWithThreshold(int[] a, int threshold)
        {
            if (a == null) return -9999;
            if (a.Length == 0) return -9998;
            int count = 0;

            for (int i = 0; i < a.Length; i++)
            {
                // The test is strictly greater, so with threshold 0 zeros and negative values are
                // not counted.
                if (a[i] > threshold) count++;
            }

            return count;
        }//End of method


        internal int max(int[] a)
        {
            if (a == null) return -9999;
            if (a.Length == 0) return -9998;

            int max = a[0];
            for (int i = 0; i < a.Length; i++)
            {
                max = Math.Max(max, a[i]);
            }

            return max;
        }//End of method




        internal int maxIndex(int[] a)
        {
            if (a == null) return 0;
            if (a.Length == 0) return 0;

            int max = a[0];
            int index = 0;
            for (int i = 0; i < a.Length; i++)
            {
                // Only a strictly larger value moves the index, so {4, 7, 7} returns 1, the first
                // maximum.
                if (!(max >= a[i]))
                {
                    max = a[i];
                    index = i; 
                }
                    
            }

            return index;
        }//End of method


        internal int maxIndex(float[] a)
        {
            if (a == null) return 0;
            if (a.Length == 0) return 0;

            float max = a[0];
            int index = 0;
            for (int i = 0; i < a.Length; i++)
            {
                // NaN never compares greater, so it is never selected; if a[0] is NaN every
                // comparison fails and 0 is returned.
                if (max < a[i])
                {
                    max = a[i];
                    index = i;
                }

            }

            return index;
        }//End of method


        internal float max(float[] a)
        {
            if (a == null) return -9999;
            if (a.Length == 0) return -9998;

            float max = a[0];
            for (int i = 0; i < a.Length; i++)
            {
                // Math.Max returns NaN when either argument is NaN, so a single NaN entry makes
                // the result NaN.
                max = Math.Max(max, a[i]);
            }

            return max;
        }//End of method




        internal int sumWithThreshold(int[] a, int threshold)
        {
            if (a == null) return -9999;
            if (a.Length == 0) return -9998;
            int sum = 0;

            for (int i = 0; i < a.Length; i++)
            {
                // Only values strictly above threshold are added; {-2, 0, 3, 5} with threshold 0
                // gives 8.
                if (a[i] > threshold) sum += a[i];
            }

            return sum;
        }//End of method
    }
}
