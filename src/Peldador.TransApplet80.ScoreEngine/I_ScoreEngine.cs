/*
 * Declares the contract for scoring one image signature as an integer.
 */
using Peldador.TransApplet80.ImageSignature80;

namespace Peldador.TransApplet80.ScoreEngine
{
	using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

	interface I_ScoreEngine
	{
		int getScore(ImageSignature80 sig);
	}
}
