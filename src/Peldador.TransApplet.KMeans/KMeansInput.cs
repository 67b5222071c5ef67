/*
 * Supplies k-means input rows, either from fixed in-code tables or from a tab-separated text file.
 * getDouble and getInt each build a new 20-row table on every call, store it in the matching
 * public field and return it. getIntFile fills rawDataInt from a file whose first three lines give
 * the row count, the fields per line and the lines per row. On any failure it returns null and
 * stores diagnostic text, which getmessage then returns.
 */
using System;

namespace Peldador.TransApplet.KMeans
{
	public class KMeansInput : I_KMeansInput
	{
		/// <summary>
		/// Stays empty until a getIntFile call fails, and a later successful call does not clear
		/// it.
		/// </summary>
		string message = "";
		public double[][] rawDataDouble = null;
		public int[][] rawDataInt = null;
		public int numClusters=3;

		public KMeansInput()
		{
		}

		public string getmessage()
		{
			return message;
		}

		public double[][] getDouble()
		{
			rawDataDouble=null;

			// Every row here has two columns.
			rawDataDouble = new double[20][] {
                                               new double[] {65, 220},
											   new double[] {73, 160},
											   new double[] {59, 110},
											   new double[] {61, 120},
											   new double[] {75, 150},

											   new double[] {67, 240},
											   new double[] {68, 230},
											   new double[] {70, 220},
											   new double[] {62, 130},
											   new double[] {66, 210},

											   new double[] {77, 190},
											   new double[] {75, 180},
											   new double[] {74, 170},
											   new double[] {70, 210},
											   new double[] {61, 110},

											   new double[] {58, 100},
											   new double[] {66, 230},
											   new double[] {59, 120},
											   new double[] {68, 210},
											   new double[] {61, 130}
                                           };

			return rawDataDouble;
		}
		
		public int[][] getInt()
		{
			rawDataInt= null;

			// Every row here has seven columns, and the fourth row's middle values are in a
			// different order from the other rows.
			rawDataInt = new int[20][] {
                                           new int[] {65, 1, 2, 3, 4, 5, 220},
                                           new int[] {73, 1, 2, 3, 4, 5, 160},
                                           new int[] {59, 1, 2, 3, 4, 5, 110}, 
                                           new int[] {61, 2, 3, 4, 5, 1, 120},
                                           new int[] {75, 1, 2, 3, 4, 5, 150},

                                           new int[] {67, 1, 2, 3, 4, 5, 240}, 
                                           new int[] {68, 1, 2, 3, 4, 5, 230},
                                           new int[] {70, 1, 2, 3, 4, 5, 220},
                                           new int[] {62, 1, 2, 3, 4, 5, 130},
                                           new int[] {66, 1, 2, 3, 4, 5, 210},

                                           new int[] {77, 1, 2, 3, 4, 5, 190}, 
                                           new int[] {75, 1, 2, 3, 4, 5, 180},
                                           new int[] {74, 1, 2, 3, 4, 5, 170},
                                           new int[] {70, 1, 2, 3, 4, 5, 210},
                                           new int[] {61, 1, 2, 3, 4, 5, 110},

                                           new int[] {58, 1, 2, 3, 4, 5, 100}, 
                                           new int[] {66, 1, 2, 3, 4, 5, 230},
                                           new int[] {59, 1, 2, 3, 4, 5, 120},
                                           new int[] {68, 1, 2, 3, 4, 5, 210},
                                           new int[] {61, 1, 2, 3, 4, 5, 130}
                                       };
			
			return rawDataInt;
		}

		/// <summary>
		/// Each output row joins the first NUM_COL tab-separated fields of TotalCount consecutive
		/// lines. For example, NUM_COL 2 and TotalCount 3 give rows of 6 ints read from 3 lines,
		/// and any extra fields on a line are ignored.
		/// </summary>
		public int[][] getIntFile(string fileName)
		{
			
			// These are declared outside the try so that the catch can report where parsing
			// stopped.
			string thestring = "";
			int i = 0;
			int j = 0;
			int k = 0;
			int pos = 0;
			System.IO.StreamReader sr = null;
			
			try
			{
				
				sr= new System.IO.StreamReader(fileName);

				int NUM_ROW = int.Parse(sr.ReadLine());
				int NUM_COL = int.Parse(sr.ReadLine());
				int TotalCount = int.Parse(sr.ReadLine());

				rawDataInt=null;
				rawDataInt = new int[NUM_ROW][];

				for(i=0;i<NUM_ROW;i++)
				{
					rawDataInt[i] = new int[NUM_COL*TotalCount];
					// pos restarts for each row and runs from 0 to NUM_COL*TotalCount-1.
					pos = 0;
                
					for(j=0;j<TotalCount;j++)
					{
						// At end of file ReadLine returns null, so a file with too few lines ends
						// in the catch.
						string[] s = sr.ReadLine().Split('\t'); //TAB
                    
						for(k=0;k<NUM_COL;k++)
						{
							thestring = s[k];
							rawDataInt[i][pos] = int.Parse(thestring);
							pos++;
						}
					}  
				}

				sr.Close();
				return rawDataInt;
			}
			catch (Exception e)
			{
				// Records the last field text, the three loop indexes, pos and the exception, one
				// per line.
				message = thestring+"\n"+i+"\n"+j+"\n"+k+"\n"+pos+"\n"+e.ToString();
				if (sr != null) sr.Close();
				return null;
			}
		}
	}
}
