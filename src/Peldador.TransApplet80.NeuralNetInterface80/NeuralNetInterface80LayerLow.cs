namespace Peldador.TransApplet80.NeuralNetInterface80
{
    /* NeuralNetInterface80LayerLow holds NeuralNetInterface80Layer's owner (a) and its pixel gates:
       useMin refuses a search grid with fewer ink cells than the smallest trained pattern,
       useMax one with more than the largest allows. Only useMin is on: a larger image may hold
       the object among other things (the ROI searches look for it there). */
    public class NeuralNetInterface80LayerLow
    {
        /// <summary>
        /// Set once by the constructor and never reassigned here.
        /// </summary>
        internal NeuralNetInterface80 a;
        /// <summary>
        /// Turning useMax on would refuse any image with more ink than the largest trained pattern,
        /// including cluttered ones.
        /// </summary>
        internal bool useMin = true, useMax = false;

        public NeuralNetInterface80LayerLow(NeuralNetInterface80 a1)
        {
            a = a1;
        }
    }
}
