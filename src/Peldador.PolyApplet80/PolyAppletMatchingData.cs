/*
 * Base of the matching layer: it keeps the owning PolyAppletMatching80 and creates the
 * MatchingHigh wrapper from that owner's h80 and gd.
 */
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.PolyAppletBus80;
namespace Peldador.PolyApplet80
{
	// Data Manager
	internal class PolyAppletMatchingData
	{
		/// <summary>
		/// Passed by the public retrieval and ROI methods of PolyAppletMatchingLayer and compared
		/// on arrival; any other value makes the call report "Recognition initialization fails!".
		/// </summary>
		internal const int SecurityRetrieval = 1347428097;
		internal PolyAppletMatching80 a;
		internal MatchingHigh rh ;

		internal PolyAppletMatchingData(PolyAppletMatching80 a1)
		{
			a = a1;
			rh = new MatchingHigh(a.h80,a.gd);
		}
	}
}
