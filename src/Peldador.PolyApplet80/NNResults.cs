/*
 * Holds one match outcome: its score, the box x, y, w, h, the angle r and a copy of the input
 * array.
 */
namespace Peldador.PolyApplet80
{
	public class NNResults
	{
		public int[] matchArray;
		public int x;
		public int y;
		public int w;
		public int h;
		public int r;
		public long score;
	}//end of NNResults
}
