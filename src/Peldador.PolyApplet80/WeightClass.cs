using System;

namespace Peldador.PolyApplet80
{
    /* WeightClass weighs one trained pattern found in an input: the more neurons of the pattern
       matched (tempLow) and the nearer the input's pixel count (ones) to theirs, the higher.
       An input that differs by more pixels than the sensitivity allows weighs 0. */
    public class WeightClass
    {
        // sensitivity s (0-100) lets an input differ by s/10 percent of the n neurons
        internal static long gap(int sensitivity, int n)
        {
            return (long)n * sensitivity / 1000;
        }

        public long weight(int ones, int tempLow, int sensitivity, int N)
        {
            long miss = Math.Abs(ones - tempLow), g = gap(sensitivity, N);
            if (tempLow <= 0 || miss > g) return 0;
            // With n = 100 and sensitivity 50, g is 5. Ones 12 against tempLow 10 miss by 2 and
            // weigh 10*(5-2+1) = 40; an exact match weighs 60.
            return tempLow * (g - miss + 1);
        }

        // the lowest sensitivity at which this input still weighs more than 0
        public int getSensitivity(int ones, int tempLow, int sensitivity, int N)
        {
            // Rounded up so the result passes weight's test: a miss of 2 on N = 100 gives 20, and
            // gap(20, 100) = 2 does not exceed it. N must be above 0.
            return (int)((Math.Abs(ones - tempLow) * 1000L + N - 1) / N);
        }
    }
}
