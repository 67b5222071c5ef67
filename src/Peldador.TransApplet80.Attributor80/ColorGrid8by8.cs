/*
 * Counts pixels into a 64-cell grid at construction, using eight levels each of red and green, and
 * exposes each cell's count through a getter.
 */
namespace Peldador.TransApplet80.Attributor80
{
	/// <summary>
	/// Provide a quick way to count the pixels
	/// </summary>
	public class ColorGrid8by8
	{
		public ColorGrid8by8(int[] pixelsR1, int[] pixelsG1, int[] pixelsB1)
		{
			pixelsR = pixelsR1;
			pixelsG = pixelsG1;
			pixelsB = pixelsB1;	
			fill();
		}

		/// <summary>
		/// An out-of-range index gives -1 rather than throwing.
		/// </summary>
		public int getColorGrid8by8(int i){
			if (i<0||i>=distribution.Length) return -1;
			return distribution[i];
		}

		private int[] pixelsR;
		private int[] pixelsG;
		private int[] pixelsB;
		
		private int getNumber(int x){
			
			// Values up to 63 are level 0, and each later level spans 21 values, so 64–84 gives 1
			// and anything over 189 gives 7.
			if (x <= scale1)
				return 0;
			if (x <= scale2)
				return 1;
			if (x <= scale3)
				return 2;
			if (x <= scale4)
				return 3;
			if (x <= scale5)
				return 4;
			if (x <= scale6)
				return 5;
			if (x <= scale7)
				return 6;

			return 7;

		}
		
		private int scale0 = 0;
		private int scale1 = 63;
		private int scale2 = 63+increament;
		private int scale3 = 63+increament*2;
		private int scale4 = 63+increament*3;
		private int scale5 = 63+increament*4;
		private int scale6 = 63+increament*5;
		private int scale7 = 63+increament*6;
		private int scale8 = 255;


		private static int increament = 21;
		internal bool status;

		private int[] distribution = new int[64];
		private bool fill(){
			
			int r=0;
			int g=0;
			int c=0;
			int n = distribution.Length;
			// Reset
			for (int i=0;i<n;i++)
				distribution[i]=0;
			
			// pixelsG must be at least this long.
			int size = pixelsR.Length;
			// Count them
			for (int i=0;i<size;i++){
				
				r = getNumber(pixelsR[i]);
				g = getNumber(pixelsG[i]);

				// For example, red 100 (level 2) and green 200 (level 7) give cell 2+7*8=58.
				c=r+g*8;
				
				distribution[c]++;

			} // for

			return true;
		}


	}
}
