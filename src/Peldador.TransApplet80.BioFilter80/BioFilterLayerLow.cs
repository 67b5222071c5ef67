/*
 * Adds nothing of its own to the shared data class and only passes the outer filter up the
 * constructor chain to BioFilterLayerData.
 */
namespace Peldador.TransApplet80.BioFilter80
{
    using Peldador.TransApplet80.ImageLibrary80;
    using Peldador.TransApplet80.MatchingEngineBF80;
    using Peldador.TransApplet80.MatchingEngineTrainingBF80;
    
    using Peldador.TransApplet80.ImageSignature80;
    using Peldador.TransApplet80.Results_1N80;
    using Peldador.TransApplet80.Helper80;

    class BioFilterLayerLow : BioFilterLayerData
    {
        public BioFilterLayerLow(BioFilter a1) : base (a1) { }

    }
}
