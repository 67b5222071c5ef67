/*
 * Declares one method that turns an int array, a Rectangle and four integers into another int
 * array.
 */
using System.Drawing;

namespace Peldador.TransApplet80.KMeans
{
	public interface I_ScaleTranslationArray
	{
		
		int[] getArray(int[] originalArray, Rectangle r, int originalX, int originalY, int newLengthX, int newLengthY); 
		
	}
}
