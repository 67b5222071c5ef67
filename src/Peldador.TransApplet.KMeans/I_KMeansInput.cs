/*
 * Contract for sources that supply k-means input rows as jagged double or int arrays.
 */
namespace Peldador.TransApplet.KMeans
{
	public interface I_KMeansInput
	{   
	   double[][] getDouble();
 	   int[][] getInt();
	}
}
