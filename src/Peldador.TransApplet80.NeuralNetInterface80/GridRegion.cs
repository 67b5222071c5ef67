namespace Peldador.TransApplet80.NeuralNetInterface80
{
    /* GridRegion names the region of the neural grid a pattern lies in: its first and last
       neuron and its width and height in neurons (the PolyApplet80's symmetry dimension). */
    class GridRegion
    {
        /// <summary>
        /// Start and end are flat neuron indices, both inclusive. A whole grid runs from 0 to xDim
        /// * yDim - 1.
        /// </summary>
        internal int bm_SymStart, bm_SymEnd, bm_SymxDim, bm_SymyDim;
    }
}
