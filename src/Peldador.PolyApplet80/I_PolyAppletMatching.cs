/*
 * Declares the matching entry points that take an int or char pattern array and return a
 * Results_1N; PolyAppletMatching80 implements them.
 */
using Peldador.TransApplet80.Results_1N80;
namespace Peldador.PolyApplet80
{
	public interface I_PolyAppletMatching
	{	
//=============================
		Results_1N match11(int [] matchArray);
		Results_1N match11(char [] matchArray);
		Results_1N match11_US(char [] matchArray) ;
//==============================
	}//end of I_PolyAppletMatching
}
