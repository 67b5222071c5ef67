using Peldador.TransApplet80.MatchingEngineTraining80 ;

namespace Peldador.TransApplet80.MatchingFile
{
	public interface I_MatchingFile
	{
		bool   getPairs( string sSampleTruth ) ;
		/// <summary>
		/// Holds the array from the last successful getPairs call; null before any call succeeds.
		/// </summary>
		DataStructureNFMatchPairArray getResults() ;
		void printArray() ;
	} // end of interface
} // end of namespace
