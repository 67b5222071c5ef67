namespace Peldador.TransApplet80.NeuralNetInterface80
{
    /* peldador8429 names the region of the neural grid a pattern lies in: its first and last
       neuron and its width and height in neurons (the PolyApplet80's symmetry dimension). */
    class peldador8429
    {
        internal int bm_SymStart, bm_SymEnd, bm_SymxDim, bm_SymyDim;
    }
}
