using System;

namespace Peldador.TransApplet80.SmallSegment80
{
    /* Overlap tells how much two boxes (x, y, w, h as result rows hold them) overlap. The callers
       drop a candidate box (the first) that a kept one covers by more than their cut, so the
       percentage is of the first box's area. */
    public class Overlap
    {
        public int getPercentage(string x1, string y1, string w1, string h1, string x2, string y2, string w2, string h2)
        {
            int ax = int.Parse(x1), ay = int.Parse(y1), aw = int.Parse(w1), ah = int.Parse(h1);
            int bx = int.Parse(x2), by = int.Parse(y2);
            int w = Math.Min(ax + aw, bx + int.Parse(w2)) - Math.Max(ax, bx);
            int h = Math.Min(ay + ah, by + int.Parse(h2)) - Math.Max(ay, by);
            // Disjoint or merely touching boxes give 0, as does a first box of zero width or
            // height.
            if (w <= 0 || h <= 0) return 0;
            // For example, a 10x10 box at 0,0 against a 10x10 box at 5,5 overlaps 5x5, giving 25.
            // 100L keeps the product in long.
            return (int)(100L * w * h / (aw * ah));
        }
    }
}
