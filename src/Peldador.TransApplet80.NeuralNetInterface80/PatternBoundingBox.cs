namespace Peldador.TransApplet80.NeuralNetInterface80
{
    /* PatternBoundingBox finds the bounding box of the set cells ('1' and above) of a pattern in a
       grid region (GridRegion), in neurons from the region's corner; with no cell set the box
       is the whole region. */
    class PatternBoundingBox
    {
        internal GridRegion gd;

        public PatternBoundingBox(GridRegion gd1)
        {
            gd = gd1;
        }

        public int xmin2D(char[] position) { return edge(position, true, false); }
        public int xmax2D(char[] position) { return edge(position, true, true); }
        public int ymin2D(char[] position) { return edge(position, false, false); }
        public int ymax2D(char[] position) { return edge(position, false, true); }

        // the least or greatest column (x) or row of a set cell
        private int edge(char[] position, bool x, bool max)
        {
            int found = -1;
            // bm_SymEnd is inclusive, so the scan covers every cell of the region.
            for (int i = gd.bm_SymStart; i <= gd.bm_SymEnd; i++)
            {
                // Any char below '1' counts as empty, not only '0'.
                if (position[i] < '1') continue;
                // Cells run row by row from bm_SymStart: with bm_SymxDim 4, offset 6 is column 2,
                // row 1.
                int v = x ? (i - gd.bm_SymStart) % gd.bm_SymxDim : (i - gd.bm_SymStart) / gd.bm_SymxDim;
                if (found < 0 || (max ? v > found : v < found)) found = v;
            }
            if (found >= 0) return found;
            // An empty pattern gives 0 and dim - 1, so its box spans the whole region.
            return max ? (x ? gd.bm_SymxDim : gd.bm_SymyDim) - 1 : 0;
        }
    }
}
