/*
 * Holds the shared input and settings for the image-processing stages: one 24 bpp RGB bitmap, a
 * status flag per stage, the chosen edge, threshold and clean-up filter codes, and a running
 * message string. Each code is an index into its matching names array. The constructor sets each
 * code's upper limit from the length of that array. Each setter turns a code outside 1..limit into
 * a fallback value: 0 for edge and clean-up, 5 for threshold. Stages such as the edge stage read
 * the image and codes from here and report through the status flags and the message.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Peldador.TransApplet80.ImageProcessing80
{
	internal class abmImageProcessLayer
	{
		/// <summary>
		/// Set only by setImage, and only to null or to a bitmap whose format is Format24bppRgb, so
		/// readers of getImage see one of those two.
		/// </summary>
		private Bitmap inputImage;
		internal bool imageStatus;
		internal bool edgeFilterStatus;
		internal bool thresholdFilterStatus;
		internal bool cleanUpFilterStatus;
		/// <summary>
		/// Each code stays within 0..its limit once its setter has run; until then it keeps the
		/// default 0.
		/// </summary>
		private int edgeFilterCode, thresholdFilterCode, cleanUpFilterCode;
		internal int EdgeFilterDefaultIndex;
		internal int CleanUpFilterDefaultIndex;
		private string message="Peldador.TransApplet80.ImageProcessing80\n";
		/// <summary>
		/// An entry's position is the edge code that setEdgeFilterCode accepts, and index 0 means
		/// no edge filter.
		/// </summary>
		internal string[] EdgeFilterNames=new string[]{
														  "None",
														  "1. Sobel 1",
														  "2. Sobel 2",
														  "3. Sobel 3",
														  "4. Sobel 4",
														  "5. Gradient",
														  "6. Gradient 45",
														  "7. Sobel 45",
														  "8. Sobel - 45",
														  "9. Laplace 4",
														  "10. CD 11",
														  "11. FD 11",
														  "12. FD 9",
														  "13. FD 7",
														  "14. FD 13",
														  "15. Laplace 5",
														  "16. Laplace 8",
														  "17. Laplace 9",
														  "18. Laplace 16",
														  "19. Laplace 17"
													  };

		/// <summary>
		/// These 32 entries give the constructor a ThresholdLimit of 31, and an entry's position is
		/// its threshold code.
		/// </summary>
		internal string[] ThresholdFilterNames=new string[]{
															   "0. Default",
															   "1. Dark Background 128",
															   "2. Dark Background 192",
															   "3. Dark Background 96",
															   "4. Dark Background 64",
															   "5. Light Background 128",
															   "6. Light Background 192",
															   "7. Light Background 96",
															   "8. Light Background 64",
															   "9. Red Dark Background 128",
															   "10. Red Light Background 128",
															   "11. Gray Dark Background 128",
															   "12. Gray Light Background 128",
															   "13. M1 Filter [60, 120]",
															   "14. M1 Filter",
															   "15. Red Dark [0.5, 1.0]",
															   "16. Red Dark [0.1, 0.6]",
															   "17. Red Dark [0.0, 0.4]",
															   "18. Red Dark [0.8, 1.2]",
															   "19. Red Dark [1.0, 1.2]",
															   "20. CD1 (Binary)",
															   "21. Light [0.1, 0.7]",
															   "22. Light [0.2, 0.6]",
															   "23. Light [0.7, 1.3]",
															   "24. Light [0.1, 1.0]",
															   "25. FD2",
															   "26. FD1",
															   "27. M Filter",
															   "28. M Filter [50, 100]",
															   "29. M Filter [60, 120]",
															   "30. Average Filter",
															   "31. Customized Filter"
														   };
		/// <summary>
		/// Equals the fallback code 5 that setThresholdFilterCode uses for values out of range.
		/// </summary>
		internal int ThresholdFilterDefaultIndex=5;

		internal string[] CleanUpFilterNames=new string[]{
															 "None",
															 "1. Small",
															 "2. Medium",
															 "3. Large",
															 "4. Very Small (3,0)",
															 "5. Very Small (3,2)",
															 "6. Very Small (3,4)",
															 "7. Small (5,0)",
															 "8. Small (5,3)",
															 "9. Small (5,6)",
															 "10. Medium (7,0)",
															 "11. Medium (7,4)",
															 "12. Medium (7,8)",
															 "13. Large (9,0)",
															 "14. Large (9,5)",
															 "15. Large (9,10)",
															 "16. Very Large (11,0)",
															 "17. Very Large (11,6)",
															 "18. Very Large (11,12)",
															 "19. CSmall (5,0)",
															 "20. CSmall (5,3)",
															 "21. CSmall (5,6)",
															 "22. CMedium (7,0)",
															 "23. CMedium (7,4)",
															 "24. CMedium (7,8)",
															 "25. CLarge (9,0)",
															 "26. CLarge (9,5)",
															 "27. CLarge (9,10)",
															 "28. CVery Large (11,0)",
															 "29. CVery Large (11,6)",
															 "30. CVery Large (11,12)"
														 };
		/// <summary>
		/// The constructor overwrites these limits with each names array's last index, so adding a
		/// name widens the range of codes accepted.
		/// </summary>
		private int ThresholdLimit=31, EdgeLimit=19, CleanUpLimit=3;
		internal abmImageProcessLayerThresholdParameter filterx;

		/// <summary>
		/// Constructor
		/// </summary>
		public abmImageProcessLayer()
		{
			// For example, 20 edge names give an EdgeLimit of 19 and 31 clean-up names give a
			// CleanUpLimit of 30.
			EdgeLimit=EdgeFilterNames.Length-1;
			ThresholdLimit=ThresholdFilterNames.Length-1;
			CleanUpLimit=CleanUpFilterNames.Length-1;
			// Every colour channel gets the same three values: 0, 127 and 0.
			filterx=new abmImageProcessLayerThresholdParameter(74198);
			filterx.r1=0;
			filterx.r2=127;
			filterx.r3=0;
			filterx.g1=0;
			filterx.g2=127;
			filterx.g3=0;
			filterx.b1=0;
			filterx.b2=127;
			filterx.b3=0;
		}
		public bool ImageStatus
		{
			get
			{
				return imageStatus;
			}
			set
			{
				imageStatus=value;
			}
		}
		/// <summary>
		/// Set the image
		/// </summary>
		/// <param name="inImg">input image</param>
		/// <returns>output true if successful, false if fail</returns>
		public bool setImage(Bitmap inImg)
		{
			// A null input also drops any image held before, so getImage then returns null; the
			// message is left unchanged.
			if(inImg==null)
			{
				inputImage=null;
				imageStatus=false;
				return false;
			}
			// Other pixel formats are rejected, not converted, so callers must supply 24 bpp RGB.
			if(inImg.PixelFormat==PixelFormat.Format24bppRgb)
			{
				inputImage=inImg;
				imageStatus=true;
				return true;
			}
			else
			{
				inputImage=null;
				imageStatus=false;
				// Appends to the message, so text already held is kept.
				setMessage(getMessage()+"Input image is not 24 bpp RGB image!\n");
				return false;
			}
		}
		/// <summary>
		/// Get input image
		/// </summary>
		public Bitmap getImage()
		{
			return inputImage;
		}
		/// <summary>
		/// Get the status of edge filter
		/// </summary>
		/// <returns>true if successful, false if fail</returns>
		public bool getEdgeFilterStatus()
		{
			return edgeFilterStatus;
		}
		/// <summary>
		/// Set the status of Edge Filter
		/// </summary>
		/// <param name="b">status</param>
		public void setEdgeFilterStatus(bool b)
		{
			edgeFilterStatus=b;
		}
		/// <summary>
		/// Get Edge Filter Code
		/// </summary>
		public int getEdgeFilterCode()
		{
			return edgeFilterCode;
		}
		/// <summary>
		/// Set Edge Filter Code
		/// </summary>
		public void setEdgeFilterCode(int i)
		{
			// Codes below 1 or above EdgeLimit fall back to 0; for example, 25 becomes 0 and 7
			// stays 7.
			if(i<=0)
				edgeFilterCode=0;
			else if(i>EdgeLimit)
				edgeFilterCode=0;
			else
				edgeFilterCode=i;
		}
		/// <summary>
		/// Get Threshold Filter Status
		/// </summary>
		public bool getThresholdFilterStatus()
		{
			return thresholdFilterStatus;
		}
		/// <summary>
		/// Set Threshold Filter status
		/// </summary>
		public void setThresholdFilterStatus(bool b)
		{
			thresholdFilterStatus=b;
		}
		/// <summary>
		/// Get threshold filter code
		/// </summary>
		public int getThresholdCode()
		{
			return thresholdFilterCode;
		}

		/// <summary>
		/// Set Threshold Filter code
		/// </summary>
		public void setThresholdFilterCode(int i)
		{
			// Out-of-range codes fall back to 5, not 0. For example, -1 and 32 both become 5,
			// while 31 stays 31.
			if(i<=0)
				thresholdFilterCode=5;
			else if(i>ThresholdLimit)
				thresholdFilterCode=5;
			else
				thresholdFilterCode=i;
		}
		/// <summary>
		/// Get clean up filter status
		/// </summary>
		public bool getCleanUpFilterStatus()
		{
			return cleanUpFilterStatus;
		}
		/// <summary>
		/// Set clean up filter status
		/// </summary>
		public void setCleanUpFilterStatus(bool b)
		{
			cleanUpFilterStatus=b;
		}
		/// <summary>
		/// Get clean up filter code
		/// </summary>
		public int getCleanUpFilterCode()
		{
			return cleanUpFilterCode;
		}
		/// <summary>
		/// Set clean up filter code
		/// </summary>
		public void setCleanUpFilterCode(int i)
		{
			// With CleanUpLimit at 30, a code of 31 becomes 0 and 30 stays 30.
			if(i<=0)
				cleanUpFilterCode=0;
			else if(i>CleanUpLimit)
				cleanUpFilterCode=0;
			else
				cleanUpFilterCode=i;
		}
		/// <summary>
		/// Get message
		/// </summary>
		public string getMessage()
		{
			return message;
		}
		/// <summary>
		/// Set message
		/// </summary>
		public void setMessage(string message1)
		{
			// Replaces the whole text, so a caller that wants to keep earlier text must prepend
			// getMessage(), as setImage does.
			message=message1;
		}
	}
}
