using System;
using System.Drawing;

namespace Peldador.TransApplet80.KMeans
{
	public class ScaleTranslationArray : I_ScaleTranslationArray
	{

		#region  members
		private int[] oldArray2D = null;
		private int[] newArray2D = null;
		private string message  = "";
		#endregion
		#region method to get error message
		public string getMessage()
		{

			return message;
		}

		#endregion


		/// <summary>
		/// Replaces message with s instead of adding to it, so getMessage gives only the latest
		/// text. After a successful convert2D that is the dashed line.
		/// </summary>
		private void AppendText(string s)
		{

			message = s;

		}
		


		// x  go from 0 -> newWidth, y from 0 -> newHeight
		// new index = newWidth*j + i
		// oldx = x * (oldWidth/newWidth)
		// oldy = y * (oldHeight/newHeight)
		// set i1 to be floor of i and j1 to be floor of j
		// imagine a rectangle bounded by i1,j1 i1, j1+1, i1+1,j1+1 i1+1,j1.  
		// then the value for the new array at index newWidth*j+i equals the sum over all old pixels k it overlaps
		// (its corners and, when shrinking, the old pixels between them) of the old value at k times the area of the overlap, divided by the area of the new pixel.  

		private bool convert2D(int oldNumElement, int newNumElement, int oldNumElementY, int newNumElementY, int[] oldArray)
		{

			int index = 0;
			int index2 = 0;
			message = "";
			
			try
			{
				// Each new pixel is the area-weighted mean of the old pixels it covers, rounded
				// half up. Shrinking 1,1,0,0 from width 4 to 2 gives 1,0. Growing width 2 to 4,
				// new x = 1 spans 0.5..1.0 inside old pixel 0.
				for (index = 0; index < (newNumElement)*(newNumElementY); index++)
				{

					int x = index%newNumElement;
					int y = index/newNumElement;

					float xx1 = (float)(x);
					float xx2 = (float)(x + 1);

					float xx1New  = xx1*((float)(oldNumElement))/(float)newNumElement; 
					float xx2New = xx2*((float)(oldNumElement))/(float)newNumElement;


					int xx1NewIndex = (int)Math.Floor(xx1New);
					int xx2NewIndex = (int)Math.Floor(xx2New);


					float px1 = 0; 
					float px2 = 0; 

					// the new pixel lies inside a single old pixel.   

					if (xx1NewIndex == xx2NewIndex)
					{
						px1 = xx2New - xx1New;
						px2 = 0;
					}
					else
					{
						px1 = (float)(xx2NewIndex - xx1New);
						px2 = xx2New - xx2NewIndex; 
					}

				
					// keep the index on the boundary.
					if (xx2NewIndex == oldNumElement) xx2NewIndex = xx1NewIndex;


					float yy1 = (float)(y);
					float yy2 = (float)(y + 1);

					float yy1New  = yy1*((float)(oldNumElementY))/(float)newNumElementY; 
					float yy2New = yy2*((float)(oldNumElementY))/(float)newNumElementY;


					int yy1NewIndex = (int)Math.Floor(yy1New);
					int yy2NewIndex = (int)Math.Floor(yy2New);


					float py1 = 0; 
					float py2 = 0; 

					// the new pixel lies inside a single old pixel.   

					if (yy1NewIndex == yy2NewIndex)
					{
						py1 = yy2New - yy1New;
						py2 = 0;
					}
					else
					{
						py1 = (float)(yy2NewIndex - yy1New);
						py2 = yy2New - yy2NewIndex; 
					}

				
					// keep the index on the boundary.
					if (yy2NewIndex == oldNumElementY) yy2NewIndex = yy1NewIndex;

					
					// the four index values

					int index1b2 = yy1NewIndex*oldNumElement+xx1NewIndex;
					int index1b2p1 = yy2NewIndex*oldNumElement+xx1NewIndex;

					
					int index2b2 = yy1NewIndex*oldNumElement+xx2NewIndex;
					int index2b2p1 = yy2NewIndex*oldNumElement+xx2NewIndex;
					


					float sum = 0;
					for (int yk = yy1NewIndex; yk < yy2New; yk++)
						for (int xk = xx1NewIndex; xk < xx2New; xk++)
							sum += oldArray[yk*oldNumElement+xk]*(Math.Min(xk + 1, xx2New) - Math.Max(xk, xx1New))*(Math.Min(yk + 1, yy2New) - Math.Max(yk, yy1New));
					// Divides by the new pixel's area measured in old pixels, and the added .5
					// then truncation rounds to the nearest integer.
					newArray2D[index] = (int)(.5 + sum/((float)((xx2New - xx1New)*(yy2New - yy1New))));

					

						AppendText(index + "\t" + xx1New + "\t" + xx2New + "\t" + yy1New + "\t" + yy2New + "\t" +
						xx1NewIndex + "\t" + xx2NewIndex + "\t" + yy1NewIndex + "\t" + yy2NewIndex + "\t" + px1 + "\t" + 
						px2 + "\t" + py1 + "\t" + py2 + "\t" + oldArray[index1b2] + "\t" + oldArray[index2b2] + "\t" + oldArray[index1b2p1] + "\t" +
						oldArray[index2b2p1]+ "\t" + newArray2D[index]+ "\n");
					}




				for (index = 0; index<newNumElementY; index++)
				{ 
					for (index2=0;index2<newNumElement;index2++)
					{
						AppendText(newArray2D[index*newNumElement+index2] + " ");
					}

					AppendText("\n");
				}

				AppendText("-----------------------------------------------\n");
				return true;
			}
			catch (Exception e)
			{
				message = " i = " + index + "\n" + e.ToString() ;
				
				return false;
			}
		}


		/// <summary>
		/// Copies rectangle r, row by row, out of a row-major array W values wide. An index outside
		/// theArray throws, and the method returns null with the index in message.
		/// </summary>
		private int[] getRectangleArray(Rectangle r, int[] theArray, int W, int H)
		{
		
			int i = 0;
			int j = 0;
			int x = 0;
					

			try
			{
				tmpArray1 = null;
				tmpArray1 = new int[r.Width*r.Height];
		
				i = 0;

				

				for (x=0;x<r.Height;x++)
				{
					
					for (j=0; j<r.Width;j++)
					{
						// With W = 10 and r at (2, 3), the first cell read is 3 * 10 + 2 = 32.
						tmpArray1[i++] = theArray[(r.Y + x)*W + (r.X + j)];
					}
		
				}

				return tmpArray1;
				
			}

			catch (Exception e)
			{
				AppendText("x = " + i + " index = " + ((r.Y + x)*W + (r.X + j)) + " " + e.ToString());
				return null;
			}
			

		}


		
		/// <summary>
		/// originalX and originalY are the full array's width and height; newLengthX and newLengthY
		/// are the output size. Each call allocates a new result array, so arrays returned earlier
		/// are not overwritten.
		/// </summary>
		public int[] getArray(int[] originalArray, System.Drawing.Rectangle r, int originalX, int originalY, int newLengthX, int newLengthY)
		{
			
			oldArray2D = null;
			oldArray2D = getRectangleArray(r, originalArray, originalX, originalY);

			if (oldArray2D == null) return null;
			
			newArray2D = null;
			newArray2D = new int[newLengthX*newLengthY];
					

			bool success;

			success = convert2D(r.Width, newLengthX, r.Height, newLengthY, oldArray2D);

			if (!success) return null;

			return newArray2D;
		}



		int[] tmpArray1 = null;


	}
}
