namespace Peldador.TransApplet80.NeuralNetInterface80
{
    /* PatternBoundingBoxSeg is the bounding box finder (PatternBoundingBox) over the segment locator's
       region (GridRegionSeg). */
    class PatternBoundingBoxSeg : PatternBoundingBox
    {
        /// <summary>
        /// Passes the segment region up; every edge search is inherited unchanged.
        /// </summary>
        public PatternBoundingBoxSeg(GridRegionSeg gd1) : base(gd1)
        {
        }
    }
}
