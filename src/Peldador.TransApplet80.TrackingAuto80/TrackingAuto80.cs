/*
 * Counts objects in each image of a list of image files and records one set of measurements per
 * image in a shared output object. TrackingAuto80 is the public entry point: its constructor keeps
 * the processing and output objects, wraps the rich text box in a MessageWindow and builds a
 * TrackingAutoLayer, which creates the Counting80 counter from them. Callers set the list before
 * calling run. run empties the output, then loads each file, counts it and appends the first
 * object's values to the output. Progress goes to the text box, and a file that fails to load
 * stops the run with a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.TrackingAuto80
{
	public class TrackingAuto80
	{
		//external
		internal ImageProcessing80.ImageProcessing80 ip70;
		internal ReductionFilter80.ReductionFilter80 rd70;
		internal OutputTracking80.OutputTracking80 ott70;
		internal TrackingAutoLayer tal;
		internal MessageWindow msg;

		//SET the REFERENCE OBJECT of external function(Image Processing)
		public TrackingAuto80(ImageProcessing80.ImageProcessing80 ip70a, ReductionFilter80.ReductionFilter80 rd70a, OutputTracking80.OutputTracking80 ott70a, RichTextBox richTextBox1a)
		{
			ip70 = ip70a;
			rd70 = rd70a;
			ott70 = ott70a;
			msg = new MessageWindow(richTextBox1a);

			// Created last because the layer's constructor reads msg, ip70 and rd70 back from this
			// object to build its counter.
			tal = new TrackingAutoLayer(this);
		}

		//SET the categories as string[], the location of the categories images(1.0)
		public void setList(string[] filelista)
		{
			// Keeps the array reference itself, so run sees any change made to the array before it
			// is called.
			tal.setList(filelista);
		}

		//get the original list
		public string[] getList()
		{
			return tal.getList();
		}

		//run the tracking
		public bool run()
		{
			// False when no list was set or an image failed to load; results stored before the
			// failure stay in the output object.
			return tal.run();
		}

		//get the reference objects that store the tracking information
		public OutputTracking80.OutputTracking80 getData(){
			return ott70;
		}

		// text box method
		internal void appendText(string s)
		{
			msg.appendText(s);
		}
		
		// text box method
		internal void setText(string s)
		{
			msg.setText(s);
		}
	}

	// all computational method layer of searchImage Class 
	class TrackingAutoLayer : TrackingAutoLayerData
	{
		// refer to method layer object
		TrackingAuto80 a;
		Counting80.Counting80 ct70;
		bool canPrint = true;
		bool paging = true;

		// initial 
		public TrackingAutoLayer(TrackingAuto80 a1)
		{
			a = a1;
			// The counter writes to the message window's display3 and shares the image processing
			// and reduction filter objects.
			ct70 = new Counting80.Counting80(a.msg.display3, a.ip70, a.rd70);
		}

		// count the objects in the image
		private bool counting(Bitmap localImage, string localDir, string localFileName)
		{
			// Returns false only when the counter rejects the image, and true whether or not any
			// object was found.
			if (!ct70.setInput(localImage)) { return false; }

			countingResults5(ct70, localDir,localFileName);

			return true;

		}

		private bool countingResults5(Counting80.Counting80 ct70, string localDir, string localFileName)
		{
			int count = ct70.getCount();
			// With no objects, nothing is added for this image in any of the output lists.
			if (count == 0)
			{
				return false;
			}

			int[] gArea = ct70.getArea();
			int[] gX = ct70.getX();
			int[] gY = ct70.getY();
			int[] gPerimeter = ct70.getPerimeter();

			// Limits printing to the first object, so a count of 5 prints only index 0.
			int count1 = 1;
			a.ott70.addWNormalized("" + ct70.getNormalizedW());
			a.ott70.addHNormalized("" + ct70.getNormalizedH());
			a.ott70.addPath(localDir);
			a.ott70.addName(localFileName);
			a.ott70.addWeight("" + 0.0F);
			
			// Only object 0 is stored, so every output list gets one entry per counted image.
			a.ott70.addCenter_x("" + gX[0]);
			a.ott70.addCenter_y("" + gY[0]);
			a.ott70.addArea("" + gArea[0]);
			a.ott70.addLength("" + gPerimeter[0]);

			// Reopens the file for its pixel size and disposes it at once so the file is not held
			// open.
			Bitmap temp = new Bitmap(localDir + localFileName);
			a.ott70.addWidth("" + temp.Width);
			a.ott70.addHeight("" + temp.Height);
			temp.Dispose();

			for (int i = 0; i < count && i < count1; i++)
			{
				a.appendText("" + gX[i] + "(x)\t" + gY[i] + "(y)\t" + gArea[i] + "(area)\t" + gPerimeter[i] + "(perimeter)\n");
			}
			return true;
		}

		// search the image list
		public bool searchList(string[] localList)
		{
			// canPrint is never set to false in this class, so this header is always written.
			if (canPrint) { appendText("abmTest: searchDir, ReductionFilter \n"); }

			if (localList == null)
			{
				appendText("Please enter a valid image list! \n");
				return false;
			}

			string localPath = "";
			string localDir = "";
			string localFileName = "";

			setText("");
			int count = localList.Length;

			bool c = true;
			for (int tempi = 0; tempi < count; tempi++)
			{
				c = true;
				// With paging on, the box is cleared at indices 9, 19, 29 and so on, so it shows
				// about ten images' progress at a time.
				searchPaging(tempi);
				appendText("" + tempi + ". ");

				localPath = localList[tempi];
				// Both helpers return "" when the path does not exist.
				localDir = getDirectory(localList[tempi]);
				localFileName = getFileName(localList[tempi]);

				appendText(localPath + "\n");
				Bitmap temp = null;
				try
				{
					temp = new Bitmap(localPath);
				}
				catch (Exception exe)
				{
					// Any load failure ends the whole search at this image.
					appendText("Image error: " + localPath + "\n" + exe + "\n");
					c = false;
					MessageBox.Show("You have deleted images from the search dir or file!\n Please re-select the search dir or file and scan again!\n", "Scan Error");
				}

				if (!c) { return false; }

				//search each sub-image, c = true means countShapes finds result and false means not;
				c = counting(temp, localDir, localFileName);
				temp.Dispose();
			}

			return true;

		}

		public void searchPaging(int tempi)
		{
			if (paging && tempi % 10 == 9){ setText("Search ...\n"); }
		}

		// name processing method
		private string getDirectory(string s)
		{
			if (!File.Exists(s)) { return ""; }
			FileInfo file = new FileInfo(s);

			// Ends with a separator so countingResults5 can rebuild the full path by joining
			// directory and name.
			return file.DirectoryName + Path.DirectorySeparatorChar;
		}

		// name processing method
		private string getFileName(string s)
		{
			if (!File.Exists(s)) { return ""; }
			FileInfo file = new FileInfo(s);

			return file.Name;
		}

		// file processing method
		public bool clear()
		{
			return a.ott70.clear();

		}

		public bool run()
		{
			// Empties the output first so each run starts with no results.
			clear();
			if (!searchList(filelist)) { return false; }

			return true;
		}

		// text box method
		internal void appendText(string s)
		{
			a.appendText(s);
		}
		
		// text box method
		internal void setText(string s)
		{
			a.setText(s);
		}

	}
}
