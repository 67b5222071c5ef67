namespace Peldador.TransApplet80.Batch80
{
    public class Constant
    {
        internal int Unsupervised_Matching1N = 0x3e9;
        internal int Unsupervised_MatchingNN = 0x3ea;
        internal int Unsupervised_MatchingNM2 = 0x3eb;
        internal int BioFilter_Matching1N = 0x7d1;
        internal int BioFilter_MatchingNN = 0x7d2;
        internal int BioFilter_MatchingNM2 = 0x7d3;
        internal int BioFilter_MatchingNM3 = 0x7d4;
        internal int BioFilter_MatchingNM4 = 0x7d5;
        internal int NeuralFilter_Matching1N = 0xbb9;
        internal int NeuralFilter_MatchingNN = 0xbba;
        internal int NeuralFilter_MatchingNM2 = 0xbbb;
        internal int NeuralFilter_MatchingNM3 = 0xbbc;
        internal int NeuralFilter_MatchingNM4 = 0xbbd;
        internal int NeuralNet_Matching1N = 0xfa1;
        internal int NeuralNet_MatchingNN = 0xfa2;
    }
}
