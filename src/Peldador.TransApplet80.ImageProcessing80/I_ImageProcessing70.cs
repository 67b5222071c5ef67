using System;
using System.Drawing;

namespace Peldador.TransApplet80.ImageProcessing80
{
	/// <summary>
	/// Summary description for imageProcessing80.
	/// </summary>
	public interface I_ImageProcessing70
	{
		/// <summary>
		///  Returns all name of edge filters.
		/// </summary>
		/// <returns> A string of Edge filter names</returns>
		string[] getEdgeFilterNames();

		/// <summary>
		///  Returns the default edge filter index.
		/// </summary>
		/// <returns>
		/// Returns edge filter default index.
		///   </returns>
		int getEdgeFilterDefaultIndex();
			
		/// <summary>
		///  Returns the filter name
		/// </summary>
		/// <returns> Threshold filter names</returns>
		string[] getThresholdFilterNames();

		/// <summary>
		///  Returns the default threshold filter index.
		/// </summary>
		/// <returns>
		///  Returns threshold filter default index
		///   </returns>
		int getThresholdFilterDefaultIndex();

		/// <summary>
		///      Returns the filter name
		///      </summary>
		/// <returns> CleanUp filter names</returns>
		string[] getCleanUpFilterNames();

		/// <summary>
		///       Returns the default cleanup filter index.
		///      </summary>
		/// <returns>
		///       CleanUp default index
		///       </returns>
		int getCleanUpFilterDefaultIndex();
			
		/// <summary>
		///   If 1, single image processing is set   
		///      If 2, it sets double image processing
		///      If 3, it sets triple image processing
		///   </summary>
		/// <returns>
		/// Double Image status
		///   </returns>
		int getDoubleImageProcessing();

			
		/// <summary>
		///  1 : Single Image processing
		///  2: Double Image processing 
		///  3: Triple Image Processing
		///  </summary>
		/// <param name="x">
		/// Toggle 
		///   </param>
		void setDoubleImageProcessing(int x);

		/// <summary>
		///  Checks an image and converts it to the standard format.
		/// </summary>
		/// <param name="inImg"> Input image</param>
		/// <returns> Checked image</returns>
		Bitmap checkBitmap(Bitmap inImg);
			
		/// <summary>
		///  Sets the image to be processed.</summary>
		/// <param name="sImageName"> Image to process</param>
		/// <returns> SetImage</returns>
		bool setImage(Bitmap sImageName);

		/// <summary>
		///  This is an edge filter process.
		///  Returns true if the image is produced.
		/// </summary>
		/// <returns> Edge_Process</returns>
		bool imageProcessEdge();
			
		/// <summary>
		///  This is a threshold filter process.
		///  Returns true if the image is produced.
		/// </summary>
		/// <returns> Threshold Filter</returns>
		bool imageProcessThreshold();
			
		/// <summary>
		///  This is a cleanup filter process.
		///  Returns false, if image pixels are not available.
		///  </summary>
		/// <returns> CleanUp Filter</returns>
		bool imageProcessCleanUp();
			
		/// <summary>
		///  This method runs the overall processing logic.</summary>
		/// <returns> Overall Image Processing</returns>
		bool imageProcess();

		/// <summary>
		///  Sets the edge detector filter.
		///  </summary>
		/// <param name="x">  Edge filter index</param>
		void setEdgeFilter(int x);

		/// <summary>
		///  Returns the edge detector filter.  
		///  </summary>
		/// <returns>  Edge Filter</returns>
		int getEdgeFilter();
			
		/// <summary>
		///  A edge filter status variable is used to keep track, if edge filter
		///  has been applied to the image.
		///  </summary>
		/// <returns>  Edge filter Status</returns>
		bool getEdgeFiltersStatus();
			
		/// <summary>
		///  Sets the threshold filter.
		///  </summary>
		/// <param name="x">  Threshold filter index</param>
		void setThresholdFilter(int x);
			
		/// <summary>
		///  Returns the threshold filter.
		///  </summary>
		/// <returns> Threshold filter</returns>
		int getThresholdFilter();
			
		/// <summary>
		///  A threshold filter status variable is used to keep track, if
		///  threshold filter has been applied to the image.
		///  </summary>
		/// <returns> Threshold Filter Status</returns>
		bool getThresholdFiltersStatus();
			
		/// <summary>
		///  Sets the cleanup filter.</summary>
		/// <param name="x">  CleanUp filter index</param>
		void setCleanUpFilter(int x);
			
		/// <summary>
		///  Returns the cleanup filter.</summary>
		/// <returns> Cleanup filter</returns>
		int getCleanUpFilter();

		/// <summary>
		///  Returns the cleanup filter status. </summary>
		/// <returns> Cleanup Filter Status Enabled</returns>
		bool getCleanUpFilterStatus();
					
		/// <summary>
		///  Set RGB color values respectively for desired filter </summary>
		/// <param name="x">  R1</param>
		void setR1(int x);

		//// <returns>  R1
		int getR1();
			
		/// <summary>
		///  Set RGB color values respectively for desired filter</summary>
		/// <param name="x">  R2</param>
		void setR2(int x);

		//// <returns>  R2
		int getR2();
		
		/// <summary>
		///  Set RGB color values respectively for desired filter</summary>
		/// <param name="x">  R3</param>
		void setR3(int x);
			
		//// <returns>  R3
		int getR3();

		/// <summary>
		///  Set RGB color values respectively for desired filter</summary>
		/// <param name="x">  G1</param>
		void setG1(int x);
			
		//// <returns>  G1
		int getG1();

		/// <summary>
		///  Set RGB color values respectively for desired filter</summary>
		/// <param name="x">  G2</param>
		void setG2(int x);

		//// <returns>  G2
		int getG2();

		/// <summary>
		///  Set RGB color values respectively for desired filter</summary>
		/// <param name="x">  G3</param>
		void setG3(int x);
		
		//// < returns> G3
		int getG3();
			
		/// <summary>
		///  Set RGB color values respectively for desired filter</summary>
		/// <param name="x">  B1</param>
		void setB1(int x);
			
		//// < returns> B1
		int getB1();

		/// <summary>
		///  Set RGB color values respectively for desired filter</summary>
		/// <param name="x">  B2</param>
		void setB2(int x);
			
		//// <returns> B2
		int getB2();

		/// <summary>
		///  Set RGB color values respectively for desired filter</summary>
		/// <param name="x">  B3</param>
		void setB3(int x);

		//// <returns> B3
		int getB3();
	}
}
