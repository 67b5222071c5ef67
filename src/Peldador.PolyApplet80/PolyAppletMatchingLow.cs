/*
 * Intermediate class between PolyAppletMatchingData and PolyAppletMatchingLayer that only passes
 * the owner on to the base constructor.
 */
namespace Peldador.PolyApplet80
{
	internal class PolyAppletMatchingLow:PolyAppletMatchingData
	{
		// Data Manager
		internal PolyAppletMatchingLow(PolyAppletMatching80 a1):base(a1){}
	}
}
