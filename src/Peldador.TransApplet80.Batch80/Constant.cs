/*
 * Named code numbers grouped by thousands (1xxx Unsupervised, 2xxx BioFilter, 3xxx NeuralFilter,
 * 4xxx NeuralNet), with the last digit telling apart the 1N, NN and NM variants. They are internal
 * instance fields, so an instance is needed to read them.
 */
namespace Peldador.TransApplet80.Batch80
{
    public class Constant
    {
        internal int Unsupervised_Matching1N = 1001;
        internal int Unsupervised_MatchingNN = 1002;
        internal int Unsupervised_MatchingNM2 = 1003;
        internal int BioFilter_Matching1N = 2001;
        internal int BioFilter_MatchingNN = 2002;
        internal int BioFilter_MatchingNM2 = 2003;
        internal int BioFilter_MatchingNM3 = 2004;
        internal int BioFilter_MatchingNM4 = 2005;
        internal int NeuralFilter_Matching1N = 3001;
        internal int NeuralFilter_MatchingNN = 3002;
        internal int NeuralFilter_MatchingNM2 = 3003;
        internal int NeuralFilter_MatchingNM3 = 3004;
        internal int NeuralFilter_MatchingNM4 = 3005;
        internal int NeuralNet_Matching1N = 4001;
        internal int NeuralNet_MatchingNN = 4002;
    }
}
