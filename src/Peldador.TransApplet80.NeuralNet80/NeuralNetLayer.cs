using System;
using System.Text;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.NeuralNetInterface80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.SmallSegment80;
using Peldador.TransApplet80.BioFilter80;
using System.Drawing;

namespace Peldador.TransApplet80.NeuralNet80
{
	/// <summary>
	/// This algorithm is based on neural network.
	/// It trains the neural network with images or areas of images and searches single images
	/// or image sets for matches.
	/// <br> You will need to train the neural network first before data searching and classification.
	/// </summary>
	public class NeuralNetLayer:NeuralNetLayerLow
	{
		#region NeuralNetLayer Methods
		/// <summary>
		/// This creates an instance of NeuralNetLayer class.
		/// </summary>
		/// <param name="a1">a pointer to NeuralNet80 instance</param>
		/// <param name="imagePacket1">Image Packet for this NeuralNet.</param>
		/// <param name="reductionFilter1">Reduction Filter for this NeuralNet.</param>
		/// <param name="signatureFilter1">Signature Filter for this NeuralNet.</param>
		/// <param name="bf701">Bio Filter for this NeuralNet.</param>
		/// <param name="nf701">Neural Filter for this NeuralNet.</param>
		public NeuralNetLayer(NeuralNet80 a1, ImagePacket80.ImagePacket80 imagePacket1, 
			ReductionFilter80.ReductionFilter80 reductionFilter1, ImageSignatureFilter signatureFilter1, BioFilter bf701, NeuralFilter nf701):base(a1, imagePacket1, 
			reductionFilter1, signatureFilter1, bf701, nf701)
        {
        }
        /// <summary>
        /// Determines whether a trained neural network is successfully trained.  Your will need to train the neural 
        /// network first before data searching and classification.
        /// </summary>
        /// <returns>Determines whether the neural network has been successfully trained.</returns>
		public bool isTrained()
		{
			return abmnlt.isTrained();
		}

		/// <summary>
		/// Trains a new image with neural network.
		/// </summary>
		/// <param name="img">The training image to use in Bitmap format.</param>
		/// <returns>True if the training is successful.</returns>
		public bool train(Bitmap img)
		{
			if (canPrint) f.setLine("train (Bitmap img)");
			return abmnlt.train(img);
		}

		/// <summary>
		/// Trains a new image with neural network.
		/// </summary>
		/// <param name="sPath">The training image path to use in Bitmap format.</param>
		/// <returns>True if the training is successful.</returns>
		public bool train(string sPath)
		{
			Bitmap b = null;
			try
			{
				// The Bitmap constructor throws on a missing or unreadable file. The bare catch
				// turns any such failure into a message and false.
				b = new Bitmap(sPath);
			}
			catch 
			{
				appendText("Invalid input image paths!\n");
				return false;
			}
			return this.train(b);
		}
		/// <summary>
		/// Trains a certain area of an image with neural networks to refine the training.
		/// </summary>
		/// <param name="img">The search image.</param>
		/// <param name="x">The x value.</param>
		/// <param name="y">The y value.</param>
		/// <param name="w">Width value.</param>
		/// <param name="h">Height value.</param>
		/// <returns>True if the search completes successfully.</returns>
		public bool train(Bitmap img, int x, int y, int w, int h)
		{
			if (canPrint) f.setLine("train (Bitmap img, int x, int y, int w, int h)");
			return abmnlt.train(img, x, y, w, h);
		}
		/// <summary>
		/// Trains a certain area of an image with neural networks to refine the training.
		/// </summary>
		/// <param name="sPath">The search image path.</param>
		/// <param name="x">The x value.</param>
		/// <param name="y">The y value.</param>
		/// <param name="w">Width value.</param>
		/// <param name="h">Height value.</param>
		/// <returns>True if the search completes successfully.</returns>
		public bool train(string sPath, int x, int y, int w, int h)
		{
			Bitmap b = null;
			try
			{
				b = new Bitmap(sPath);
			}
			catch 
			{
				appendText("Invalid input image paths!\n");
				return false;
			}
			return train(b, x, y, w, h);
		}
		/// <summary>
		/// Trains a new image with neural network.
		/// </summary>
		/// <param name="img">The training image to use in Bitmap format.</param>
		/// <returns>True if the training is successful.</returns>
		public bool retrain(Bitmap img)
		{
			if (canPrint) f.setLine("retrain (Bitmap img)");
			return abmnlt.retrain(img);
		}

		/// <summary>
		/// Trains a new image with neural network.
		/// </summary>
		/// <param name="sPath">The training image path to use in Bitmap format.</param>
		/// <returns>True if the training is successful.</returns>
		public bool retrain(string sPath)
		{
			Bitmap b = null;
			try
			{
				b = new Bitmap(sPath);
			}
			catch 
			{
				appendText("Invalid input image paths!\n");
				return false;
			}
			return this.retrain(b);
		}
		/// <summary>
		/// Trains a certain area of an image with neural networks to refine the training.
		/// </summary>
		/// <param name="img">The search image.</param>
		/// <param name="x">The x value.</param>
		/// <param name="y">The y value.</param>
		/// <param name="w">Width value.</param>
		/// <param name="h">Height value.</param>
		/// <returns>True if the search completes successfully.</returns>
		public bool retrain(Bitmap img, int x, int y, int w, int h)
		{
			if (canPrint) f.setLine("retrain (Bitmap img, int x, int y, int w, int h)");
			return abmnlt.retrain(img, x, y, w, h);
		}
		/// <summary>
		/// Trains a certain area of an image with neural networks to refine the training.
		/// </summary>
		/// <param name="sPath">The search image path.</param>
		/// <param name="x">The x value.</param>
		/// <param name="y">The y value.</param>
		/// <param name="w">Width value.</param>
		/// <param name="h">Height value.</param>
		/// <returns>True if the search completes successfully.</returns>
		public bool retrain(string sPath, int x, int y, int w, int h)
		{
			Bitmap b = null;
			try
			{
				b = new Bitmap(sPath);
			}
			catch 
			{
				appendText("Invalid input image paths!\n");
				return false;
			}
			return retrain(b, x, y, w, h);
		}
		/// <summary>
		/// This is a search method of finding matches for a search image.
		/// </summary>
		/// <param name="img1">The search image.</param>
		/// <returns>A list of results containing all matches.</returns>
		public Results_1N findMatch11(Bitmap img1)
		{
			if (canPrint) f.appendText("Results_1N findMatch11 ( Bitmap img1, Bitmap img2)");
			return abmnls.search11(img1);
		}

		/// <summary>
		/// This is a search method of finding matches for a search image.
		/// </summary>
		/// <param name="img1">The search image.</param>
		/// <returns>A list of results containing all matches.</returns>
		public Results_1N findMatch11(Bitmap img1, int fCode)
		{
			if (canPrint) f.setLine("Results_1N findMatch11 ( Bitmap img1, Bitmap img2)");
			return abmnls.search11(img1, fCode);
		}

		/// <summary>
		/// This is a search method of finding matches for a search image.
		/// </summary>
		/// <param name="sPath">The search image path.</param>
		/// <returns>A list of results containing all matches.</returns>
		public Results_1N findMatch11(string sPath)
		{
			if (canPrint) f.appendText("Results_1N findMatch11 ( string path1, string path2)");
			Bitmap b = null;
			try
			{
				b = new Bitmap(sPath);
			}
			catch 
			{
				appendText("Invalid input image paths!\n");
				// A bad path gives an empty Results_1N rather than null, so callers can read the
				// match count without a null check.
				return new Results_1N();
			}
			return this.findMatch11(b);
		}

		private void test(string[] sDir)
		{
			for (int i = 0; i < sDir.Length; i++)
			{
				appendText(sDir[i]+"\n");
			}
		}
		/// <summary>
		/// This is a search method of finding multiple matches in an image set.
		/// </summary>
		/// <param name="fileList">a list of images.</param>
		/// <returns>A list of results containing all matches.</returns>
		public Results_1N findMatch1N(string[] fileList)
		{
			if (canPrint) appendText("Results_1N findMatch1N ( *** string [] fileList)+\n");
			// The overload without a code passes 0.
			return abmnls.findMatch1N(fileList,0);
		}
		/// <summary>
		/// This is a search method of finding multiple matches in an image set.
		/// </summary>
		/// <param name="fileList">a list of images.</param>
		/// <returns>A list of results containing all matches.</returns>
		public Results_1N findMatch1N(string[] fileList, int fCode)
		{
			if (canPrint) appendText("Results_1N findMatch1N ( *** string [] fileList)+\n");
			return abmnls.findMatch1N(fileList,fCode);
		}
		/// <summary>
		/// This is area-of-interest method build for search using parts of a search image.
		/// </summary>
		/// <param name="fileList">a list of images.</param>
		/// <returns>A list of results containing all matches.</returns>
		public Results_1N getROI_1N(string[] fileList, int fCode)
		{
			if (canPrint) appendText("Results_1N findMatch1N ( *** string [] fileList)+\n");
			return abmroi.getROI_1N(fileList,fCode);
		}
		/// <summary>
		/// This is a NN search where one image is search against a set of images specified by the look-up-table.
		/// </summary>
		/// <param name="fileList">the selected sample table </param>
		/// <param name="c1File">the look-up-table.</param>
		/// <returns>The true false value indicating the success/failure of the the search.</returns>
		public bool findMatchNN(string[] fileList, string c1File)
		{
			if (canPrint) f.setLine("findMatchNN (string [] fileList, string c1File)");
			// The same list serves as both keys and library, so each image is searched against the
			// whole set.
			return findMatchNM(fileList, fileList, c1File);
		}
		/// <summary>
		/// This is a NM search where a set of images is search against another set of images specified by the look-up-table.
		/// </summary>
		/// <param name="keyList">The selected sample table </param>
		/// <param name="libraryList">The library table.</param>
		/// <param name="c1File">The look-up-table.</param>
		/// <returns>The true false value indicating the success/failure of the the search.</returns>
		public bool findMatchNM(string[] keyList, string[] libraryList, string c1File)
		{
			if (canPrint) f.setLine("findMatchNM (string [] fileList1, string [] fileList2, string c1File)");
			return abmnls.findMatchNM(keyList, libraryList, c1File);
		}


		/// <summary>
		/// This is a NN search where one image is search against a set of images specified by the look-up-table.
		/// </summary>
		/// <param name="fileList">the selected sample table </param>
		/// <param name="c1File">the look-up-table.</param>
		/// <returns>The true false value indicating the success/failure of the the search.</returns>
		public bool findMatchNN(string[] fileList, int x, int y, int w, int h, string c1File)
		{
			if (canPrint) f.setLine("findMatchNN (string [] fileList, string c1File)");
			// The same list serves as both keys and library, restricted to the given area.
			return findMatchNM(fileList, fileList, x, y, w, h, c1File);
		}
		/// <summary>
		/// This is a NM search where a set of images is search against another set of images specified by the look-up-table.
		/// </summary>
		/// <param name="keyList">The selected sample table </param>
		/// <param name="libraryList">The library table.</param>
		/// <param name="c1File">The look-up-table.</param>
		/// <returns>The true false value indicating the success/failure of the the search.</returns>
		public bool findMatchNM(string[] keyList, string[] libraryList, int x, int y, int w, int h,string c1File)
		{
			if (canPrint) f.setLine("findMatchNM (string [] fileList1, string [] fileList2, string c1File)");
			return abmnls.findMatchNM(keyList, libraryList, x,y,w,h,c1File);
		}

		/// <summary>
		/// This is an Area of Interest method.
		/// </summary>
		/// <param name="img1">The search image.</param>
		/// <returns>The match list.</returns>
		public Results_1N getAOI11(Bitmap img1)
		{
			if (canPrint) f.setLine("Results_1N getAOI11(Bitmap img1)");
			return abmroi.getROI(img1);
		}
		/// <summary>
		/// This is an Area of Interest method.
		/// </summary>
		/// <param name="img1">The search image.</param>
		/// <returns>The match list.</returns>
		public Results_1N getAOI11(Bitmap img1,int fCode)
		{
			if (canPrint) f.setLine("getAOI11(Bitmap img1, int fCode)");
			return abmroi.getROI(img1, fCode);
		}
		/// <summary>
		/// This is an Area of Interest method.
		/// </summary>
		/// <param name="sPath">The search image.</param>
		/// <returns>The match list.</returns>
		public Results_1N getAOI11(string sPath)
		{
			if (canPrint) f.appendText("getAOI11(string sPath)");
			Bitmap b = null;
			try
			{
				b = new Bitmap(sPath);
			}
			catch 
			{
				appendText("Invalid input image paths!\n");
				// A bad path gives an empty result rather than null.
				return new Results_1N();
			}
			return this.getAOI11(b);
		}

		/// <summary>
		/// This is an Area of Interest method.
		/// </summary>
		/// <param name="sPath">The search image.</param>
		/// <returns>The match list.</returns>
		public Results_1N getAOI11(string sPath, int fCode)
		{
			if (canPrint) f.appendText("getAOI11(string sPath)");
			Bitmap b = null;
			try
			{
				b = new Bitmap(sPath);
			}
			catch 
			{
				appendText("Invalid input image paths!\n");
				return new Results_1N();
			}
			return this.getAOI11(b,fCode);
		}

		/// <summary>
		/// Trains a new image with neural network.
		/// </summary>
		/// <param name="img">The training image to use in Bitmap format.</param>
		/// <returns>True if the training is successful.</returns>
		public bool train(Bitmap img, int searchImageSizeX, int seatrchImageSizeY)
		{
			if (canPrint) f.setLine("train (Bitmap img)");
			return abmnlt.train(img, searchImageSizeX, seatrchImageSizeY);
		}

		/// <summary>
		/// Trains a new image with neural network.
		/// </summary>
		/// <param name="sPath">The training image path to use in Bitmap format.</param>
		/// <returns>True if the training is successful.</returns>
		public bool train(string sPath, int searchImageSizeX, int seatrchImageSizeY)
		{
			Bitmap b = null;
			try
			{
				b = new Bitmap(sPath);
			}
			catch 
			{
				appendText("Invalid input image paths!\n");
				return false;
			}
			return this.train(b, searchImageSizeX, seatrchImageSizeY);
		}
		/// <summary>
		/// Trains a certain area of an image with neural networks to refine the training.
		/// </summary>
		/// <param name="img">The search image.</param>
		/// <param name="x">The x value.</param>
		/// <param name="y">The y value.</param>
		/// <param name="w">Width value.</param>
		/// <param name="h">Height value.</param>
		/// <returns>True if the search completes successfully.</returns>
		public bool train(Bitmap img, int x, int y, int w, int h, int searchImageSizeX, int seatrchImageSizeY)
		{
			if (canPrint) f.setLine("train (Bitmap img, int x, int y, int w, int h)");
			return abmnlt.train(img, x, y, w, h, searchImageSizeX, seatrchImageSizeY);
		}
		/// <summary>
		/// Trains a certain area of an image with neural networks to refine the training.
		/// </summary>
		/// <param name="sPath">The search image path.</param>
		/// <param name="x">The x value.</param>
		/// <param name="y">The y value.</param>
		/// <param name="w">Width value.</param>
		/// <param name="h">Height value.</param>
		/// <returns>True if the search completes successfully.</returns>
		public bool train(string sPath, int x, int y, int w, int h, int searchImageSizeX, int seatrchImageSizeY)
		{
			Bitmap b = null;
			try
			{
				b = new Bitmap(sPath);
			}
			catch 
			{
				appendText("Invalid input image paths!\n");
				return false;
			}
			return train(b, x, y, w, h, searchImageSizeX, seatrchImageSizeY);
		}
		#endregion
	}

	/// <summary>
	/// Holds the result lists and three output files for region searches. The files take plain
	/// text, HTML links, and HTML links with inline images.
	/// </summary>
	internal class abmNeuralLayerROIData
	{
		internal NeuralNetLayer a;
		internal ImageSignature80.ImageSignature80 imgSig;
		public Results_1N out63 = null;
		public Results_1N in63 = null;
		protected StringBuilder sb = null;
		internal abmFile abmf = null;
		internal abmFile abmf1 = null;		
		internal abmFile abmf2 = null;
		internal bool paging = true;
		/// <summary>
		/// Overlap percentage above which a new box is treated as a duplicate of one already kept.
		/// </summary>
		internal int percentCut = 95;
		internal Overlap ov = new Overlap();
		public abmNeuralLayerROIData(NeuralNetLayer a1)
		{
			a = a1;
			out63 = new Results_1N(a.a.display);
			in63 = new Results_1N(a.a.display);
			abmf = new abmFile(a.a.msg);
			abmf1 = new abmFile(a.a.msg);
			abmf2 = new abmFile(a.a.msg);
		}
		private string getHtmlString1(string s)
		{
			// An empty string becomes a horizontal rule, used as a separator. A null string throws
			// on Equals.
			if (s.Equals("")) return "<hr>";
			return "<P><A HREF= \"" +s+"\">" +s+"</A></P>";
		}
		private string getHtmlString2(string s)
		{
			if (s.Equals("")) return "<hr>";
			return "<P><A HREF= \"" +s+"\">" +s+"</A></P>"+
				"<img  src=\"" +s+"\"  ><P></P>";
		}
		/// <summary>
		/// Writes the plain entry to the first file and its HTML forms to the other two.
		/// </summary>
		internal void appendText1(string s)
		{
			abmf.print(s);
			abmf1.print(getHtmlString1(s));
			abmf2.print(getHtmlString2(s));
		}
		/// <summary>
		/// Writes the same raw text to all three files, so markup can be passed through unchanged.
		/// </summary>
		internal void appendText2(string s)
		{
			abmf.print(s);
			abmf1.print(s);
			abmf2.print(s);
		}
	}

	internal class abmNeuralLayerROILow:abmNeuralLayerROIData 
	{
		/// <summary>
		/// These forward to the layer, so values set there are the ones stamped onto signatures.
		/// </summary>
		internal string match11_ID { get { return a.match11_ID; } set { a.match11_ID = value; } }
		internal string match11_Name { get { return a.match11_Name; } set { a.match11_Name = value; } }
		internal string match11_path { get { return a.match11_path; } set { a.match11_path = value; } }
		public abmNeuralLayerROILow(NeuralNetLayer a1):base(a1)
		{

		}
		protected void init()
		{
			// When tracing is off, the display is reset to a short banner. With tracing on,
			// earlier trace text stays.
			if (!a.canPrint)
			{
				a.setText("");
				a.setText("Search ...\n");
			}
			out63.clear();
		}
		public void searchPaging(int tempi, string[] TempDir)
		{
			// With paging on, the display is reset before images 9, 19, 29 and so on, so about ten
			// entries stay on screen.
			if (paging && tempi % 10 == 9)
			{
				a.setText("Search ...\n");
			}
			a.appendText(""+tempi+". "+TempDir[tempi]+"\n");
		}
		public bool getImage(string sTrain)
		{
			a.imagePacket.absolutePath = sTrain;
			imgSig = a.signatureFilter.getSignature(sTrain);
			// Only a positive status counts as success. Zero is treated as failure without any
			// message.
			return (imgSig.getStatus() > 0);
		}

		public bool getImage(Bitmap b)
		{
			a.imagePacket.imageOriginal = b;
			imgSig = a.signatureFilter.getSignature(b);
			// A negative status is reported. Zero is neither reported nor accepted.
			if (imgSig.getStatus() < 0)
			{
				a.appendText("Error code: "+imgSig.getStatus()+"\n");
			}
			// Stamps the signature with the match11 values held on the layer, so they must be set
			// before this call.
			imgSig.setID(match11_ID);
			imgSig.setImagePath(match11_path);
			imgSig.setImageName(match11_Name);

			return (imgSig.getStatus() > 0);
		}
		public bool step1_check11(Bitmap img)
		{
			if (a.canPrint) a.appendText("1.1 Check Neural Training\n");
			if (!a.isTrained())
			{
				a.appendText(" Please train the neural network first!\n");
				return false;
			}

			if (a.canPrint) a.appendText("1.1. Check Search source\n");
			if (img == null)
			{
				a.appendText(" Please enter a search cource.\n");
				return false;
			}
			return true;
		}

		public bool step2_init(Bitmap img)
		{
			if (a.canPrint) a.appendText("1.2. init\n");

			out63.clear();

			if (getImage(img)) return true;
			a.appendText("1:1 search image problem!\n");
			return false;
		}

		protected bool step4_NNsearch(bool b)
		{
			// Returns true whatever the entry point yields, so callers that need the result check
			// in63 themselves.
			if (a.canPrint) a.appendText("1.4. EntryPoint\n");
			int [] t = a.imagePacket.normalization;
			int tw = a.imagePacket.normalizationW;
			int th = a.imagePacket.normalizationH;
			a.abmInterface.myLayer.setBioFilterresults(true);
			// Height is passed before width, in the same order as the other entry-point calls.
			// This overload always uses code 0.
			in63 = a.abmInterface.newEntryPoint(t, th, tw, 0, "dir", "name", "ID");
			return true;
		}
		protected bool step4_NNsearch(bool b, int fCode)
		{
			if (a.canPrint) a.appendText("1.4. EntryPoint\n");
			int [] t = a.imagePacket.normalization;
			int tw = a.imagePacket.normalizationW;
			int th = a.imagePacket.normalizationH;
			a.abmInterface.myLayer.setBioFilterresults(true);
			in63 = a.abmInterface.newEntryPoint(t, th, tw, fCode, "dir", "name", "ID");
			// A null result from the entry point is reported as false.
			return (in63!=null);
		}


		protected bool step5_reportSingle(string localPath)
		{
			int tw = a.imagePacket.normalizationW;
			int th = a.imagePacket.normalizationH;
			try
			{
				long temps = long.Parse(a.currentScore.Trim());
				string abm = a.f.getFileName(localPath);
				// Scales the current match from normalized coordinates to original pixels. A zero
				// tw or th throws DivideByZeroException, which is reported and returns false.
				int x = a.imagePacket.imageOriginal.Width * int.Parse(a.currentX.Trim()) / tw;
				int y = a.imagePacket.imageOriginal.Height * int.Parse(a.currentY.Trim()) / th;
				int w = a.imagePacket.imageOriginal.Width * int.Parse(a.currentW.Trim()) / tw;
				int h = a.imagePacket.imageOriginal.Height * int.Parse(a.currentH.Trim()) / th;
				// Only scores above the external weight cut are recorded. A row at or below the
				// cut is skipped, but the method still returns true.
				if (temps > a.abmnlabmdata.iT_externalWeightCut)
				outputRecordSingle(
					a.f.getDirectory(localPath),
					a.f.getFileName(localPath),
					a.f.getIDFromFileName(abm),
					temps,
					""+x,
					""+y,
					""+w,
					""+h,
					a.currentR);
			}
			catch(Exception e)
			{
				a.appendText(e.ToString()+"\n");
				return false;
			}
			return true;
		}

		protected bool step5_1N_reportSingle(string localPath)
		{
			string tName = a.f.getFileName(localPath);
			string tPath = a.f.getDirectory(localPath);
			string tID = a.f.getIDFromFileName(tName);
			if (!step5_reportROI_Multiple(tID, tPath, tName))
			{
				a.appendText("Step5: Conversion fails!\n");
				return false;
			}
			return true;
		}
		protected bool step45_ReduceResults()
		{
			if (a.canPrint) a.appendText("1.4.5 Reduction\n");
			if (in63==null) return false;
			// A null or empty list returns false, because there is nothing to reduce.
			if (in63.getNumberOfMatches()==0) return false;
			int numRecords = in63.getNumberOfMatches();
			if (a.canPrint) a.appendText("numRecord = "+numRecords+"\n");
			// Lists under 500 rows pass through unchanged. Only larger lists are thinned.
			if (numRecords < 500 ) return true;

			Results_1N t1 = new Results_1N();

			// Scores are parsed with long.Parse outside any try block, so a non-numeric score
			// throws to the caller.
			long max = long.Parse(in63.getScore(0));
			long min = long.Parse(in63.getScore(0));
			for (int i=1; i<in63.getNumberOfMatches(); i++)
			{
				long z = long.Parse(in63.getScore(i));
				if (max < z) max = z;
				if (min > z) min = z;
			}
			// Keeps only rows that score strictly above the midpoint of the range. With scores
			// from 100 to 900, middle is 500, and a row scoring exactly 500 is dropped. When all
			// scores are equal, no row would pass the strict test, so max == min keeps every row.
			long middle = (max + min)/2;

			for (int i=0; i<in63.getNumberOfMatches(); i++)
			{
				long checkNumber = long.Parse(in63.getScore(i));
				if (checkNumber > middle || max == min)
				{
					// All ten keys are copied along with the box, so the reduced list carries the
					// same row content as the original.
					outputRecord(
						t1,
						in63.getImagePath(i),
						in63.getImageName(i),
						in63.getImageID(i),
						in63.getScore(i),
						in63.getX(i),
						in63.getY(i),
						in63.getW(i),
						in63.getH(i),
						in63.getR(i),
						in63.getKey0(i),
						in63.getKey1(i),
						in63.getKey2(i),
						in63.getKey3(i),
						in63.getKey4(i),
						in63.getKey5(i),
						in63.getKey6(i),
						in63.getKey7(i),
						in63.getKey8(i),
						in63.getKey9(i));
				}
			}
			in63 = t1;
			numRecords = in63.getNumberOfMatches();
			// A second halving runs only if the first pass left 500 or more rows. There is no
			// third pass, so the result can still hold 500 rows or more.
			if (numRecords < 500) return true;

			t1 = new Results_1N();

			// The list replaced by the first pass is no longer referenced, so this collection can
			// reclaim it before the second list is built.
			System.GC.Collect();

			max = long.Parse(in63.getScore(0));
			min = long.Parse(in63.getScore(0));
			for (int i=1; i<in63.getNumberOfMatches(); i++)
			{
				long z = long.Parse(in63.getScore(i));
				if (max < z) max = z;
				if (min > z) min = z;
			}
			middle = (max + min)/2;

			for (int i=0; i<in63.getNumberOfMatches(); i++)
			{
				long checkNumber = long.Parse(in63.getScore(i));
				if (checkNumber > middle || max == min)
				{
					outputRecord(
						t1,
						in63.getImagePath(i),
						in63.getImageName(i),
						in63.getImageID(i),
						in63.getScore(i),
						in63.getX(i),
						in63.getY(i),
						in63.getW(i),
						in63.getH(i),
						in63.getR(i),
						in63.getKey0(i),
						in63.getKey1(i),
						in63.getKey2(i),
						in63.getKey3(i),
						in63.getKey4(i),
						in63.getKey5(i),
						in63.getKey6(i),
						in63.getKey7(i),
						in63.getKey8(i),
						in63.getKey9(i));
				}
			}
			in63 = t1;
			return true;
		}
 
		protected bool step5_reportSingle(string ID, string path, string name)
		{
			int tw = a.imagePacket.normalizationW;
			int th = a.imagePacket.normalizationH;
			try
			{
				long temps = long.Parse(a.currentScore.Trim());
				int x = a.imagePacket.imageOriginal.Width * int.Parse(a.currentX.Trim()) / tw;
				int y = a.imagePacket.imageOriginal.Height * int.Parse(a.currentY.Trim()) / th;
				int w = a.imagePacket.imageOriginal.Width * int.Parse(a.currentW.Trim()) / tw;
				int h = a.imagePacket.imageOriginal.Height * int.Parse(a.currentH.Trim()) / th;
				// This overload records any positive score, while the path-based overload applies
				// the external weight cut.
				if (temps > 0)
				outputRecordSingle(
					path,
					name,
					ID,
					temps,
					""+x,
					""+y,
					""+w,
					""+h,
					a.currentR);
			}
			catch(Exception e)
			{
				a.appendText(e.ToString()+"\n");
				return false;
			}
			return true;
		}

		protected bool step5_reportROISingle(string ID, string path, string name)
		{
			int tw = a.imagePacket.normalizationW;
			int th = a.imagePacket.normalizationH;
			if (in63==null) return false;
			if (in63.getNumberOfMatches()==0) return false;
			try
			{
				long max = long.Parse(in63.getScore(0));
				long temps = long.Parse(in63.getScore(0));
				int x = a.imagePacket.imageOriginal.Width * int.Parse(in63.getX(0)) / tw;
				int y = a.imagePacket.imageOriginal.Height * int.Parse(in63.getY(0)) / th;
				int w = a.imagePacket.imageOriginal.Width * int.Parse(in63.getW(0)) / tw;
				int h = a.imagePacket.imageOriginal.Height * int.Parse(in63.getH(0)) / th;
				// Every row recorded here takes a.currentR, not the R stored with that row in
				// in63.
				if (temps >0)
				outputRecordSingle(
					path,
					name,
					ID,
					temps,
					""+x,
					""+y,
					""+w,
					""+h,
					a.currentR);
				for (int i=1; i< in63.getNumberOfMatches(); i++)
				{
					if (a.canPrint) a.appendText("Check "+i+"\n");
					temps = long.Parse(in63.getScore(i));
					if (temps >= max/2 )
					{
						x = a.imagePacket.imageOriginal.Width * int.Parse(in63.getX(i)) / tw;
						y = a.imagePacket.imageOriginal.Height * int.Parse(in63.getY(i)) / th;
						w = a.imagePacket.imageOriginal.Width * int.Parse(in63.getW(i)) / tw;
						h = a.imagePacket.imageOriginal.Height * int.Parse(in63.getH(i)) / th;
						bool b = true;
						// Unlike the multiple-image version, this compares against every row in
						// out63, including rows added for earlier images.
						for (int j=0; j<out63.getNumberOfMatches(); j++)
						{
							int percentage = 
								ov.getPercentage
								(""+x, ""+y, ""+w, ""+h,
								out63.getX(j), out63.getY(j), out63.getW(j), out63.getH(j));
							if (percentage > percentCut) b = false;
						}
						if (b)
						{
							if (a.canPrint) a.appendText("Add "+i+"\n");
							if (temps >0)
							outputRecordSingle(
								path,
								name, 
								ID,
								temps,
								""+x,
								""+y,
								""+w,
								""+h,
								a.currentR);
						}
					}
				}
			}
			catch(Exception e)
			{
				a.appendText(e.ToString()+"\n");
				return false;
			}
			return true;
		}
		protected bool step5_reportROI_Multiple(string ID, string path, string name)
		{
			int tw = a.imagePacket.normalizationW;
			int th = a.imagePacket.normalizationH;
			if (in63==null) return false;
			if (in63.getNumberOfMatches()==0) return false;
			try
			{
				// Row 0's score is the reference for the whole list. A later row is considered
				// only if its score is at least half of it, using integer division, so a reference
				// of 801 gives a cut of 400.
				long max = long.Parse(in63.getScore(0));
				long temps = long.Parse(in63.getScore(0));
				// Rows for the current image start at this index in out63, which still holds the
				// rows of earlier images in a 1:N run. The overlap test below only looks from here
				// on, so a box from another file never suppresses a box in this one.
				int first = out63.getNumberOfMatches(); // this image's rows start here
				// Maps row 0's box from the normalized grid back to original pixels. With a
				// 640-pixel-wide image, tw of 100 and a stored X of 33, x is 640*33/100 = 211.2,
				// truncated to 211.
				int x = (int)(a.imagePacket.imageOriginal.Width * double.Parse(in63.getX(0)) / tw);
				int y = (int)((double)a.imagePacket.imageOriginal.Height * int.Parse(in63.getY(0)) / th);
				int w = (int)((double)a.imagePacket.imageOriginal.Width * int.Parse(in63.getW(0)) / tw);
				int h = (int)((double)a.imagePacket.imageOriginal.Height * int.Parse(in63.getH(0)) / th);
				// Row 0 is added only when its score is positive, but it sets the reference max
				// even when it is not added.
				if (temps >0)
				outputRecordSingle(
					path,
					name,
					ID,
					temps,
					""+x,
					""+y,
					""+w,
					""+h,
					in63.getR(0),
					in63.getKey0(0),
					in63.getKey1(0),
					in63.getKey2(0),
					in63.getKey3(0),
					in63.getKey4(0),
					in63.getKey5(0),
					in63.getKey6(0),
					in63.getKey7(0),
					in63.getKey8(0),
					in63.getKey9(0));
				for (int i=1; i< in63.getNumberOfMatches(); i++)
				{
					if (a.canPrint) a.appendText("Check "+i+"\n");
					temps = long.Parse(in63.getScore(i));
					if (temps >= max/2 )
					{
						// Later rows are scaled with int.Parse and integer division. A stored
						// value with a fractional part throws here, and Width times the stored
						// value must stay within int range.
						x = a.imagePacket.imageOriginal.Width * int.Parse(in63.getX(i)) / tw;
						y = a.imagePacket.imageOriginal.Height * int.Parse(in63.getY(i)) / th;
						w = a.imagePacket.imageOriginal.Width * int.Parse(in63.getW(i)) / tw;
						h = a.imagePacket.imageOriginal.Height * int.Parse(in63.getH(i)) / th;
						bool b = true;
						for (int j=first; j<out63.getNumberOfMatches(); j++)
						{
							int percentage = 
								ov.getPercentage
								(""+x, ""+y, ""+w, ""+h,
								out63.getX(j), out63.getY(j), out63.getW(j), out63.getH(j));
							// A box that overlaps any kept box of this image by more than
							// percentCut percent (95 by default) counts as a duplicate and is
							// dropped. An overlap of exactly 95 is still kept.
							if (percentage > percentCut) b = false;
						}
						if (b)
						{
							if (a.canPrint) a.appendText("Add "+i+"\n");
							if (temps >0)
							outputRecordSingle(
								path,
								name,
								ID,
								temps,
								""+x,
								""+y,
								""+w,
								""+h,
								in63.getR(i),
								in63.getKey0(i),
								in63.getKey1(i),
								in63.getKey2(i),
								in63.getKey3(i),
								in63.getKey4(i),
								in63.getKey5(i),
								in63.getKey6(i),
								in63.getKey7(i),
								in63.getKey8(i),
								in63.getKey9(i));
						}
					}
				}
			}
			catch(Exception e)
			{
				// A parse failure or a zero normalization size ends here with false. Rows already
				// written to out63 for this image stay there.
				a.appendText(e.ToString()+"\n");
				return false;
			}
			return true;
		}
		private void outputRecordSingle(string matchingDir,
			string matchingFileName,
			string matchingID,
			long matchingScore,
			string x,
			string y,
			string w,
			string h,
			string r)
		{
			out63.addImagePath(matchingDir);
			out63.addImageName(matchingFileName);
			out63.addImageID( matchingID);
			out63.addScore(""+matchingScore);
			out63.addX(""+x);
			out63.addY(""+y);
			out63.addW(""+w);
			out63.addH(""+h);
			out63.addR(""+r);
		}
		private void outputRecordSingle(string matchingDir,
			string matchingFileName,
			string matchingID,
			long matchingScore,
			string x,
			string y,
			string w,
			string h,
			string r,
			string k0,
			string k1,
			string k2,
			string k3,
			string k4,
			string k5,
			string k6,
			string k7,
			string k8,
			string k9)
		{
			out63.addImagePath(matchingDir);
			out63.addImageName(matchingFileName);
			out63.addImageID( matchingID);
			out63.addScore(""+matchingScore);
			out63.addX(""+x);
			out63.addY(""+y);
			out63.addW(""+w);
			out63.addH(""+h);
			out63.addR(""+r);
			out63.addKey0(""+k0);
			out63.addKey1(""+k1);
			out63.addKey2(""+k2);
			out63.addKey3(""+k3);
			out63.addKey4(""+k4);
			out63.addKey5(""+k5);
			out63.addKey6(""+k6);
			out63.addKey7(""+k7);
			out63.addKey8(""+k8);
			out63.addKey9(""+k9);
		}
		private void outputRecord(Results_1N rTemp, 
			string matchingDir,
			string matchingFileName,
			string matchingID,
			string matchingScore,
			string x,
			string y,
			string w,
			string h,
			string r)
		{
			rTemp.addImagePath(matchingDir);
			rTemp.addImageName(matchingFileName);
			rTemp.addImageID( matchingID);
			rTemp.addScore(matchingScore);
			rTemp.addX(""+x);
			rTemp.addY(""+y);
			rTemp.addW(""+w);
			rTemp.addH(""+h);
			rTemp.addR(""+r);
		}
		private void outputRecord(Results_1N rTemp, 
			string matchingDir,
			string matchingFileName,
			string matchingID,
			string matchingScore,
			string x,
			string y,
			string w,
			string h,
			string r,
		string k0,
		string k1,
		string k2,
		string k3,
		string k4,
		string k5,
		string k6,
		string k7,
		string k8,
		string k9)
		{
			rTemp.addImagePath(matchingDir);
			rTemp.addImageName(matchingFileName);
			rTemp.addImageID( matchingID);
			rTemp.addScore(matchingScore);
			rTemp.addX(""+x);
			rTemp.addY(""+y);
			rTemp.addW(""+w);
			rTemp.addH(""+h);
			rTemp.addR(""+r);
			rTemp.addKey0(""+k0);
			rTemp.addKey1(""+k1);
			rTemp.addKey2(""+k2);
			rTemp.addKey3(""+k3);
			rTemp.addKey4(""+k4);
			rTemp.addKey5(""+k5);
			rTemp.addKey6(""+k6);
			rTemp.addKey7(""+k7);
			rTemp.addKey8(""+k8);
			rTemp.addKey9(""+k9);
		}
		public bool step1_1N_check(string[] sDir)
		{
			if (a.canPrint) a.appendText("1. Check Neural Training\n");
			if (!a.isTrained())
			{
				a.appendText(" Please train the neural network first!\n");
				return false;
			}

			if (a.canPrint) a.appendText("2. Check Search Dir\n");
			// Only null is rejected here. An empty list passes, and the search loop then does
			// nothing.
			if (sDir == null )
			{
				a.appendText(" Please enter a search cource.\n");
				return false;
			}
			if (a.canPrint) a.appendText("3. Check Bio supervised learning\n");
			// A filter set to TRAINED must have been trained before a search. Other modes need no
			// training.
			if (a.bf70.getBioFilterMode() == a.a.TRAINED && !a.bf70.isTrained())
			{
				a.appendText("Your setting requires BioFilter to be trained! \n");
				return false;
			}

			if (a.canPrint) a.appendText("4. Check neural filter supervised learning\n");
			if (a.nf70.getNeuralFilterMode() == a.a.TRAINED && !a.nf70.isTrained())
			{
				a.appendText("Your setting requires NeuralFilter to be trained! \n");
				return false;
			}

			return true;
		}

		public bool step2_1N_search(string [] localList, int fCode)
		{
			try
			{
				string abm = "";
				int n = localList.Length;
				int i = 0;
				bool b = true;
				// out63 is cleared once before the loop, so it collects matches from every file in
				// the list.
				init();
				for (i=0; i<n; i++)
				{
					searchPaging(i, localList);
					abm = localList[i];
					// A file whose signature status is not positive is skipped without stopping
					// the run.
					b = getImage(abm);
					if (b)
					{
						bool c = step3_1N_singleImage(fCode);
						if (c)
						{
							// in63 is checked here because step3 returns true even when the entry
							// point produced null.
							if (in63 != null)
							{
								if (in63.getNumberOfMatches() != 0)
									c = step5_1N_reportSingle(abm);
							}
						}
					}
				}
				a.appendText("Search End!\n");
				// Returns true once the loop ends, even if no file matched. Only an exception
				// gives false, and a null list is one such case.
				return true;
			}
			catch(Exception e)
			{
				a.appendText(e.ToString()+"\n");
				return false;
			}
		}

		public bool step3_1N_singleImage(int fCode)
		{
			Results_1N r = new Results_1N();
			// The bio filter and then the neural filter act as gates. Each is consulted only when
			// its mode is TRAINED, and an empty result from either one skips the image.
			if (a.bf70.getBioFilterMode() == a.a.TRAINED)
			{
				r = a.bf70.findMatch11(a.abmnlt.getTrainSignature(), this.imgSig);
				if (r.getN() <= 0)
				{
					a.appendText("0\n");
					return false;
				}
			}

			r.clear();
			if (a.nf70.getNeuralFilterMode() == a.a.TRAINED)
			{
				r = a.nf70.findMatch11(a.abmnlt.getTrainSignature(), imgSig);
				if (r.getN() <= 0) 
				{
					a.appendText("0\n");
					return false;
				}
			}		
			step4_1N_NNsearch(true, fCode);
			return true;
		}
		protected bool step4_1N_NNsearch(bool b, int fCode)
		{
			if (a.canPrint) a.appendText("1.4. EntryPoint\n");
			int [] t = a.imagePacket.normalization;
			int tw = a.imagePacket.normalizationW;
			int th = a.imagePacket.normalizationH;
			a.abmInterface.myLayer.setBioFilterresults(true);
			// The result replaces in63 for the current image. The caller reads it only if it is
			// non-null and not empty.
			in63 = a.abmInterface.newEntryPoint(t, th, tw, fCode, "dir", "name", "ID");
			return (in63!=null);
		}
	}
}
