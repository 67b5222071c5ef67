using System;
using System.Windows.Forms;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.UnsupervisedFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.NeuralNet80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.PolyApplet80;
namespace Peldador.TransApplet80.NeuralNetInterface80
{
	/// <summary>
	/// Feeds one image at a time into the net: each call copies Imgarray into position, one char
	/// per neuron, then trains, retrains or matches on it. position, firstj, slSeg and nnr are
	/// shared between calls, so interleaved calls would overwrite each other's state.
	/// </summary>
	public class NeuralNetInterface80Layer:NeuralNetInterface80LayerLow
	{
		private GridRegion  sl_gd;
		private PatternBoundingBox sl;
		private GridRegionSeg sl_gdSeg;
		private PatternBoundingBoxSeg slSeg;
		internal Results_1N nnr;
		private bool canPrint = false; // true when printing debug information;
		private int firstj; // the first remaining positive neuron from this image
		/// <summary>
		/// One char per neuron; 10000 covers the 100 x 100 grid, so W * H must not exceed it.
		/// Imgarray values are stored as char codes: 49 ('1') or more marks a positive neuron,
		/// while a plain 1 does not.
		/// </summary>
		private char[] position = new char[10000];

		private bool bioFilterResults = true;
		internal NeuralNetInterface80Layer(NeuralNetInterface80 parent):base(parent){
			init_abmSeg();
		}
		public void setBioFilterresults(	bool b){
			// Read only by selectSeg; newEntryPoint and getROI ignore it.
			bioFilterResults = b;
		}
		/**********************************************************
		* This function prepares the value for the ABM dimension
		* setting.
		*/
		

		private void  init_abmSeg()
		{
			// Whole grid, from neuron 0 to W * H - 1 inclusive; for 100 x 100 that is 0 to 9999.
			// Runs in the constructor so the net is set up before any datagenSeg call; a later
			// setSymDimension replaces it.
			a.abm.setSymDimension(0, a.abm.getNeuronW() * a.abm.getNeuronH() - 1, a.abm.getNeuronW(), a.abm.getNeuronH());
			a.abm.setSymmetry(TrainHigh.SymxyTranslation2D);
			a.abm.setImageType(a.nn80.getImageType());
			a.abm.setBlurring(5);
			a.abm.setSensitivity(50);
		}
		
		// datagenSeg dispatches to imageTrainSeg, imageRetrainSeg, segTrainSeg,
		// segRetrainSeg and selectSeg.

		// you need to set the abm symmetry and dimension by yourself before calling 
		// the datagenSeg, if you doesn't do that, the function will produce illegel
		// results !!!
		public long datagenSeg(int whichfile, int tempmode1, int[] Imgarray, int new_h, int new_w, int fCode)
		{
			try{
				int i;
				int sum = 0; int max = new_h * new_w;
				for(i=0;i<max;i++){
					if(Imgarray[i] >= 49) // data greater than 48
						sum++;
				}
				// Cleared on every call so entries past W * H, which the make* helpers never
				// write, stay '0' rather than holding an older image.
				for(i=0;i<position.Length;i++)
					position[i] = '0'; // default value is zero
				// creat a symmetry input object
				// since the old size neccessory, I am creating a new
				// one based on the current value.
				sl_gdSeg = new GridRegionSeg(a.nn80.display);
				// Built from the current W and H so the bounding box reads position with the same
				// layout the make* helpers write with.
				sl_gdSeg.bm_SymStart = 0;
				sl_gdSeg.bm_SymEnd = a.abm.getNeuronW() * a.abm.getNeuronH() - 1;
				sl_gdSeg.bm_SymxDim = a.abm.getNeuronW();
				sl_gdSeg.bm_SymyDim = a.abm.getNeuronH();
				slSeg = new PatternBoundingBoxSeg(sl_gdSeg);
				if(canPrint)appendText("datagen code = " + whichfile + "\n");
				// training with label id
				if(whichfile == 1){
					return imageTrainSeg(whichfile, tempmode1, Imgarray, new_h, new_w);
				}
				// retrain function use the location learning.
				else if(whichfile == 2){
					return  imageRetrainSeg(whichfile, tempmode1, Imgarray, new_h, new_w);
				}
				// train selectSegment area
				else if(whichfile == 3){
					return segTrainSeg(whichfile, tempmode1, Imgarray, new_h, new_w);
				}
				// retrain selectSegmnent
				else if(whichfile == 4){
					return segRetrainSeg(whichfile, tempmode1, Imgarray, new_h, new_w);
				}
				else if(whichfile == 6){
					return selectSeg(whichfile, tempmode1, Imgarray, new_h, new_w, fCode);
				}
			}catch(Exception e){
				// Any exception lands here whatever its type; the call then returns 0, the same as
				// an unknown whichfile.
				appendText("Array Index Out Of Bounds Exception: datagenSeg " + whichfile + "\n");
				appendText(e.ToString() + "\n");
			}
			// Also the result for whichfile 5 or any code not dispatched above.
			return 0;
		}

		// call datagenSeg, with parameter 4
		private int segRetrainSeg(int whichfile, int tempmode1, int[] Imgarray, int new_h, int new_w){
			if(canPrint)appendText("SegLocator: train segemnt\n");
			// Unlike code 2, this path leaves adviseCount and adviseSum untouched.
			int sum = makeTrainPositionSegSegLocator(Imgarray, new_h, new_w);
			a.abm.retrain(position);
			if(canPrint)appendText("SegLocator: train finish ...\n");
			a.abm.GetGD().setMinimum();
			a.abm.GetGD().setMaximum();
			int xmin = slSeg.xmin2D(position);
			int xmax = slSeg.xmax2D(position);
			int ymin = slSeg.ymin2D(position);
			int ymax = slSeg.ymax2D(position);
			// Column of the first positive neuron, measured from the box's left edge: with W =
			// 100, firstj = 250 and xmin = 30, p2 = 50 - 30 = 20.
			int p2 = firstj % a.abm.getNeuronW();
			p2 -= xmin;
			a.abm.setTranSmallSegment(xmin, ymin, xmax, ymax, p2);
			if(canPrint)appendText("SegLocator: train done ...\n");
			return sum;
		}

		// call datagenSeg, with parameter 2
		private int imageRetrainSeg(int whichfile, int tempmode1, int[] Imgarray, int new_h, int new_w){
			// Same steps as code 1 with retrain in place of train; the advise counters are
			// updated.
			int sum = makeTrainPositionSegLocator(Imgarray, new_h, new_w);
			a.abm.retrain(position);
			a.abm.GetGD().setMinimum();
			a.abm.GetGD().setMaximum();
			int xmin = slSeg.xmin2D(position);
			int xmax = slSeg.xmax2D(position);
			int ymin = slSeg.ymin2D(position);
			int ymax = slSeg.ymax2D(position);
			int p2 = firstj % a.abm.getNeuronW();
			p2 -= xmin;
			a.abm.setTranSmallSegment(xmin, ymin, xmax, ymax, p2);
			return sum;
		}

		// return the sum of good position in the Imgarray 
		private int makeTrainPosition(int[] Imgarray, int new_h, int new_w)
		{
			int i, j;
			int sum = 0;
			// On any exception the method returns 0 with position partly written and firstj kept
			// from the previous call.
			try{
				for(j=0;j<a.abm.getNeuronH();j++){
					for(i=0;i<a.abm.getNeuronW();i++){
						// Image row j, column i goes to neuron j * W + i; columns past W and rows
						// past H are dropped, and neurons past the image are '0'. With new_w = 80
						// and W = 100, neurons 80 to 99 of each row are '0'.
						if(j<new_h && i<new_w) // within the image range
							position[i + j * a.abm.getNeuronW()] = (char)Imgarray[j * new_w + i];
						else // set the remaining to zero
							position[i + j * a.abm.getNeuronW()] = '0';
					}
				}
				// W * H is the "none found" value; with no positive neuron firstj stays there, and
				// firstj % W is then 0.
				firstj = a.abm.getNeuronW() * a.abm.getNeuronH();
				// calculate the sum and the firstj.
				for(j=0;j<a.abm.getNeuronW() * a.abm.getNeuronH(); j++){ // j will count the number
					if(position[j] >= '1'){
						sum++;
						if(j < firstj)firstj = j;
					}
				}
				// Every image made here counts toward the advise totals, search grids from
				// selectSeg and getROI included.
				a.nn80.nnLayer.adviseCount++;
				a.nn80.nnLayer.adviseSum += sum;
				if(canPrint)appendText("\n sum, new_h, new_w= " + sum + " " + new_h + " " + new_w + "\n");
				// output it
				if(canPrint){
					// The dump samples every second row and column and indexes as if the grid were
					// 100 wide.
					for(j=0; j<100; j+=2){
						for(i=0; i<100; i+=2){
							if(position[j * 100 + i] - 48 > 0)
								appendText("1");
							else
								appendText("0");
						}
						appendText("\n");
					}
				}
				if(canPrint)appendText("sum =" + sum + " \n");
			}catch{
				appendText("Array Index Out Of Bounds Exception : makeTrainPosition");
				return 0;
			}
			return sum;
		}


		// return the sum of good position in the Imgarray 
		private int makeTrainPositionSeg(int[] Imgarray, int new_h, int new_w)
		{
			// no region selected, I don't change anything
			if(a.nn80.nnLayer.abmnlabmdata.x00 == 0 && a.nn80.nnLayer.abmnlabmdata.y00 == 0 && a.nn80.nnLayer.abmnlabmdata.xw == 0 && a.nn80.nnLayer.abmnlabmdata.yh == 0)
				return makeTrainPosition(Imgarray, new_h, new_w);
			int sum = 0;
			try{
				int i, j;
				// start indexs
				int iStart = new_w * a.nn80.nnLayer.abmnlabmdata.x00 / a.nn80.nnLayer.abmnlabmdata.xw;
				int iStop = new_w *(a.nn80.nnLayer.abmnlabmdata.x00 + a.nn80.nnLayer.abmnlabmdata.x11)/ a.nn80.nnLayer.abmnlabmdata.xw;
				int jStart = new_h * a.nn80.nnLayer.abmnlabmdata.y00 / a.nn80.nnLayer.abmnlabmdata.yh;
				int jStop = new_h * (a.nn80.nnLayer.abmnlabmdata.y00 + a.nn80.nnLayer.abmnlabmdata.y11) / a.nn80.nnLayer.abmnlabmdata.yh;
				// do not select within this region, i will let the segment remind in the filter
				// will remove it before making an image.
				if(iStart == 0 && iStop == 0 && jStart == 0 && jStop == 0)
					return makeTrainPosition(Imgarray, new_h, new_w);
				for(j=0;j<a.abm.getNeuronH();j++){
					for(i=0;i<a.abm.getNeuronW();i++){
						if(j<new_h && i<new_w && i >= iStart && i <= iStop && j >= jStart && j <= jStop) // within the image range
							position[i + j * a.abm.getNeuronW()] = (char)Imgarray[j * new_w + i];
						else // set the remaining to zero
							position[i + j * a.abm.getNeuronW()] = '0';
					}
				}
				firstj = a.abm.getNeuronW() * a.abm.getNeuronH();
				// calculate the sum and the firstj.
				for(j=0;j<a.abm.getNeuronW() * a.abm.getNeuronH(); j++){ // j will count the number
					if(position[j] >= '1'){
						sum++;
						if(j < firstj)firstj = j;
					}
				}
				if(canPrint)appendText("\n sum, new_h, new_w= " + sum + " " + new_h + " " + new_w + "\n");
				// output it
				if(canPrint){
					for(j=0; j<100; j+=2){
						for(i=0; i<100; i+=2){
							if(position[j * 100 + i] - 48 > 0)
								appendText("1");
							else
								appendText("0");
						}
						appendText("\n");
					}
				}
				if(canPrint)appendText("sum =" + sum + " \n");
			}catch{
				appendText("Array Index Out Of Bounds Exception : makeTrainPositionSeg \n");
				return 0;
			}
			return sum;
		}
		private int makeTrainPositionSegLocator(int[] Imgarray, int new_h, int new_w)
		{
			int i, j;
			int sum = 0;
			try{
				for(j=0;j<a.abm.getNeuronH();j++){
					for(i=0;i<a.abm.getNeuronW();i++){
						if(j<new_h && i<new_w) // within the image range
							position[i + j * a.abm.getNeuronW()] = (char)Imgarray[j * new_w + i];
						else // set the remaining to zero
							position[i + j * a.abm.getNeuronW()] = '0';
					}
				}
				firstj = a.abm.getNeuronW() * a.abm.getNeuronH();
				// calculate the sum and the firstj.
				for(j=0;j<a.abm.getNeuronW() * a.abm.getNeuronH(); j++){ // j will count the number
					if(position[j] >= '1'){
						sum++;
						if(j < firstj)firstj = j;
					}
				}
				a.nn80.nnLayer.adviseCount++;
				a.nn80.nnLayer.adviseSum += sum;
				if(canPrint)appendText("\n sum, new_h, new_w= " + sum + " " + new_h + " " + new_w + "\n");
				// output it
				if(canPrint){
					for(j=0; j<100; j+=2){
						for(i=0; i<100; i+=2){
							if(position[j * 100 + i] - 48 > 0)
								appendText("1");
							else
								appendText("0");
						}
						appendText("\n");
					}
				}
				if(canPrint)appendText("sum =" + sum + " \n");
			}catch(Exception e){
				appendText(e.ToString());
				return 0;
			}
			return sum;
		}
		// return the sum of good position in the Imgarray 
		private int makeTrainPositionSegSegLocator(int[] Imgarray, int new_h, int new_w)
		{
			int sum = 0;
			int i, j;
			try{
				// start indexs
				int iStart = 0;
				// Without a selected region the whole image is used; i < new_w and j < new_h below
				// cut before these stops matter.
				int iStop = new_w;
				int jStart = 0;
				int jStop = new_h;

				// I am going to use the small segment for train and retrain
				// the localtor, since we will localte the object to the small part
				// later, but the 'k' is important, since we need this information
				// to determine the x movement.
				if(a.nn80.nnLayer.abmnlabmdata.xw > 0 && a.nn80.nnLayer.abmnlabmdata.yh > 0){
					// Integer scaling with inclusive bounds: new_w = 100, x00 = 20, x11 = 40, xw =
					// 200 gives columns 10 to 30.
					iStart = new_w * a.nn80.nnLayer.abmnlabmdata.x00 / a.nn80.nnLayer.abmnlabmdata.xw;
					iStop = new_w *(a.nn80.nnLayer.abmnlabmdata.x00 + a.nn80.nnLayer.abmnlabmdata.x11)/ a.nn80.nnLayer.abmnlabmdata.xw;
					jStart = new_h * a.nn80.nnLayer.abmnlabmdata.y00 / a.nn80.nnLayer.abmnlabmdata.yh;
					jStop = new_h * (a.nn80.nnLayer.abmnlabmdata.y00 + a.nn80.nnLayer.abmnlabmdata.y11) / a.nn80.nnLayer.abmnlabmdata.yh;
				}
				for(j=0;j<a.abm.getNeuronH();j++){
					for(i=0;i<a.abm.getNeuronW();i++){
						// The length checks turn a short Imgarray into '0' neurons instead of an
						// exception; neurons past position are skipped.
						if(j<new_h && i<new_w && i >= iStart && i <= iStop && j >= jStart && j <= jStop && i+j*a.abm.getNeuronW() < position.Length && j*new_w+i < Imgarray.Length) // within the image range
							position[i + j * a.abm.getNeuronW()] = (char)Imgarray[j * new_w + i];
						else if(i+j*a.abm.getNeuronW() < position.Length)// set the remaining to zero
							position[i + j * a.abm.getNeuronW()] = '0';
					}
				}
			}catch(Exception e){
				// A failure here returns 0 before firstj is recomputed, so firstj keeps the
				// previous call's value.
				appendText(e.ToString() + "\n");
				return 0;
			}
			try{
				firstj = a.abm.getNeuronW() * a.abm.getNeuronH();
				// calculate the sum and the firstj.
				for(j=0;j<a.abm.getNeuronW() * a.abm.getNeuronH(); j++){ // j will count the number
					if(position[j] >= '1'){
						sum++;
						if(j < firstj)firstj = j;
					}
				}
				if(canPrint)appendText("\n sum, new_h, new_w= " + sum + " " + new_h + " " + new_w + "\n");
				// output it
				if(canPrint){
					for(j=0; j<100; j+=2){
						for(i=0; i<100; i+=2){
							if(position[j * 100 + i] - 48 > 0)
								appendText("1");
							else
								appendText("0");
						}
						appendText("\n");
					}
				}
				if(canPrint)appendText("sum =" + sum + " \n");
			}catch{
				appendText("2. Array Index Out Of Bounds Exception : makeTrainPositionSegSegLocator\n");
				return 0;
			}
			return sum;
		}

		// call datagenSeg, with parameter 1
		private int imageTrainSeg(int whichfile, int tempmode1, int[] Imgarray, int new_h, int new_w)
		{
			// get the position into the next neural network
			int sum = makeTrainPositionSegLocator(Imgarray, new_h, new_w);
			// Train and Re-train the slave
			a.abm.train(position);
			// Provide Minimum and Maximum into the slave GD
			a.abm.GetGD().setMinimum();
			a.abm.GetGD().setMaximum();
			// Set the Slave Segment
			int xmin = slSeg.xmin2D(position);
			int xmax = slSeg.xmax2D(position);
			int ymin = slSeg.ymin2D(position);
			int ymax = slSeg.ymax2D(position);
			// Same offset as in segRetrainSeg: the first positive column minus xmin.
			int p2 = firstj % a.abm.getNeuronW();
			p2 -= xmin;
			a.abm.setTranSmallSegment(xmin, ymin, xmax, ymax, p2);
			return sum;
		}

		private int segTrain(int whichfile, int tempmode1, int[] Imgarray, int new_h, int new_w)
		{
			// get the position into the next neural network
			int sum = makeTrainPositionSeg(Imgarray, new_h, new_w);
			// Train and Re-train the slave
			a.abm.train(position);
			// Provide Minimum and Maximum into the slave GD
			a.abm.GetGD().setMinimum();
			a.abm.GetGD().setMaximum();
			// Set the Slave Segment
			int xmin = sl.xmin2D(position);
			int xmax = sl.xmax2D(position);
			int ymin = sl.ymin2D(position);
			int ymax = sl.ymax2D(position);
			int p2 = firstj % a.abm.getNeuronW();
			p2 -= xmin;
			a.abm.setTranSmallSegment(xmin, ymin, xmax, ymax, p2);
			return sum;
		}
		
		// call datagenSeg, with parameter 3
		private int segTrainSeg(int whichfile, int tempmode1, int[] Imgarray, int new_h, int new_w)
		{
			if(canPrint)appendText("SegLocator: train segemnt\n");
			// get the position into the next neural network
			int sum = makeTrainPositionSegSegLocator(Imgarray, new_h, new_w);
			// Train and Re-train the slave
			a.abm.train(position);
			if(canPrint)appendText("SegLocator: train finish ...\n");
			// Provide Minimum and Maximum into the slave GD
			a.abm.GetGD().setMinimum();
			a.abm.GetGD().setMaximum();
			// Set the Slave Segment
			int xmin = slSeg.xmin2D(position);
			int xmax = slSeg.xmax2D(position);
			int ymin = slSeg.ymin2D(position);
			int ymax = slSeg.ymax2D(position);
			int p2 = firstj % a.abm.getNeuronW();
			p2 -= xmin;
			a.abm.setTranSmallSegment(xmin, ymin, xmax, ymax, p2);
			if(canPrint)appendText("SegLocator: train done ...\n");
			return sum;
		}

		private int segRetrain(int whichfile, int tempmode1, int[] Imgarray, int new_h, int new_w)
		{
			// get the position into the next neural network
			int sum = makeTrainPositionSeg(Imgarray, new_h, new_w);
			// Train and Re-train the slave
			a.abm.retrain(position);
			return sum;
		}
		
		
		// call datagenSeg, with parameter 6
		public long selectSeg(int whichfile, int tempmode1, int[] Imgarray, int new_h, int new_w, int fCode)
		{
			// get the position into the neural network
			int sum = makeTrainPosition(Imgarray, new_h, new_w);
			long score = 0;
			// if we are not going to do the bio filter
			if(!bioFilterResults){
				// With the filter off no match runs: the score is 0 and all current fields are
				// "0".
				a.nn80.nnLayer.currentScore = ""+score;
				a.nn80.nnLayer.currentX="0";
				a.nn80.nnLayer.currentY="0";
				a.nn80.nnLayer.currentW="0";
				a.nn80.nnLayer.currentH="0";
				a.nn80.nnLayer.currentR="0";
				return score;
			}
			// filter it with min
			if(useMin && !a.abm.minRequirement(sum)){
				appendText("No match (min)\n");
				a.nn80.nnLayer.currentScore = ""+score;
				a.nn80.nnLayer.currentX="0";
				a.nn80.nnLayer.currentY="0";
				a.nn80.nnLayer.currentW="0";
				a.nn80.nnLayer.currentH="0";
				a.nn80.nnLayer.currentR="0";
				return score;
			}
			// filter it with max
			if(useMax && !a.abm.maxRequirement(sum)){
				appendText("No match (max)\n");
				a.nn80.nnLayer.currentScore = ""+score;
				a.nn80.nnLayer.currentX="0";
				a.nn80.nnLayer.currentY="0";
				a.nn80.nnLayer.currentW="0";
				a.nn80.nnLayer.currentH="0";
				a.nn80.nnLayer.currentR="0";
				return score;
			}
			// filter it with the select
			nnr = a.abm.match11(position, fCode);
			// If the score text does not parse, the exception reaches datagenSeg, which returns 0
			// and leaves the current fields from the previous call.
			score = long.Parse(nnr.getScore(0));

			// pick it if it pass the filter
			if(score > 0){
				// output the score
				try{
					// Read from abm.GetGD() right after match11; these are written only when the
					// score is above 0.
					a.nn80.nnLayer.currentScore = ""+score;
					a.nn80.nnLayer.currentX=""+a.abm.GetGD().xSegStart;
					a.nn80.nnLayer.currentY=""+a.abm.GetGD().ySegStart;
					a.nn80.nnLayer.currentW=""+a.abm.GetGD().xSegLength;
					a.nn80.nnLayer.currentH=""+a.abm.GetGD().ySegLength;
					a.nn80.nnLayer.currentR=""+a.abm.GetGD().segAngle;
					appendText("\t" + a.abm.GetGD().xSegStart + "\t" + a.abm.GetGD().ySegStart + "\t" + a.abm.GetGD().xSegLength + "\t" + a.abm.GetGD().ySegLength + "\t" + a.abm.GetGD().segAngle + "\n");
				}catch{
					appendText("Array Index Out Of Bounds Exception ");
				}

			}else{
				a.nn80.nnLayer.currentScore = ""+score;
				a.nn80.nnLayer.currentX="0";
				a.nn80.nnLayer.currentY="0";
				a.nn80.nnLayer.currentW="0";
				a.nn80.nnLayer.currentH="0";
				a.nn80.nnLayer.currentR="0";

			}

			return score;
		}
		
		/************************************************************************
		 * New interface entry point
		*/
		public Results_1N80.Results_1N newEntryPoint(int[] Imgarray, int new_h, int new_w, int fCode, String matchingDir, string matchingFileName, String matchingID)
		{
			try{
				if(canPrint)appendText("Neural Net Interface!\n");
				int i;
				int sum = 0; int max = new_h * new_w;
				for(i=0;i<max;i++){
					if(Imgarray[i] >= 49) // data greater than 48
						sum++;
				}
				for(i=0;i<position.Length;i++)
					position[i] = '0'; // default value is zero
				// creat a symmetry input object
				// since the old size neccessory, I am creating a new
				// one based on the current value.
				sl_gdSeg = new GridRegionSeg(a.nn80.display);
				sl_gdSeg.bm_SymStart = 0;
				sl_gdSeg.bm_SymEnd = a.abm.getNeuronW() * a.abm.getNeuronH() - 1;
				sl_gdSeg.bm_SymxDim = a.abm.getNeuronW();
				sl_gdSeg.bm_SymyDim = a.abm.getNeuronH();
				slSeg = new PatternBoundingBoxSeg(sl_gdSeg);
				// Always scored as a search grid (code 6).
				return getROI(6, 0, Imgarray, new_h, new_w, fCode, matchingDir, matchingFileName, matchingID);
			}catch(Exception e){
				appendText(e.ToString() + "\n");
				return null;
			}
		}
		
		// call newEntryPoint
		private Results_1N80.Results_1N getROI(int whichfile, int tempmode1, int[] Imgarray, int new_h, int new_w, int fCode, String matchingDir, string matchingFileName, String matchingID)
		{
			if(canPrint)appendText("4.3 Interface Layer ROI \n");
			int sum = makeTrainPosition(Imgarray, new_h, new_w);
			long score = 0;
			// filter it with min
			if(useMin && !a.abm.minRequirement(sum)){
				appendText("No match (min)\n");
				a.nn80.nnLayer.currentScore = ""+score;
				a.nn80.nnLayer.currentX="0";
				a.nn80.nnLayer.currentY="0";
				a.nn80.nnLayer.currentW="0";
				a.nn80.nnLayer.currentH="0";
				a.nn80.nnLayer.currentR="0";
				// Null, not an empty result, when the min or max check fails.
				return null;
			}
			// filter it with max
			if(useMax && !a.abm.maxRequirement(sum)){
				appendText("No match (max)\n");
				a.nn80.nnLayer.currentScore = ""+score;
				a.nn80.nnLayer.currentX="0";
				a.nn80.nnLayer.currentY="0";
				a.nn80.nnLayer.currentW="0";
				a.nn80.nnLayer.currentH="0";
				a.nn80.nnLayer.currentR="0";
				return null;
			}
			// filter it with the select
			if(canPrint)appendText("4.3.1  Interface Layer ROI \n");
			// fCode 0 uses the getROI overload without a code; any other value is passed on.
			if(fCode == 0){
				if(canPrint)appendText("Code (0) = " + fCode + "\n");
				nnr = a.abm.getROI(position, matchingDir, matchingFileName, matchingID);
			}else{
				if(canPrint)appendText("Code (1,2,3) = " + fCode + "\n");
				nnr = a.abm.getROI(position, matchingDir, matchingFileName, matchingID, fCode);
			}
			if(canPrint)appendText(nnr.toString() + "\n");
			if(canPrint)appendText("4.3.2  Interface Layer ROI \n");
			// No result or no match gives score 0; the current fields are then zeroed, but nnr is
			// still returned as it is.
			if(nnr == null){
				score = 0;
			}else if(nnr.getNumberOfMatches() == 0){
				score = 0;
			}else{
				score = long.Parse(nnr.getScore(0));
			}

			// pick it if it pass the filter
			if(score > 0){
				// output the score
				try{
					a.nn80.nnLayer.currentScore = ""+score;
					a.nn80.nnLayer.currentX=""+a.abm.GetGD().xSegStart;
					a.nn80.nnLayer.currentY=""+a.abm.GetGD().ySegStart;
					a.nn80.nnLayer.currentW=""+a.abm.GetGD().xSegLength;
					a.nn80.nnLayer.currentH=""+a.abm.GetGD().ySegLength;
					a.nn80.nnLayer.currentR=""+a.abm.GetGD().segAngle;
					appendText("\t" + a.abm.GetGD().xSegStart + "\t" + a.abm.GetGD().ySegStart + "\t" + a.abm.GetGD().xSegLength + "\t" + a.abm.GetGD().ySegLength + "\t" + a.abm.GetGD().segAngle + "\n");
				}catch{
					appendText("Array Index Out Of Bounds Exception ");
				}

			}else{
				a.nn80.nnLayer.currentScore = ""+score;
				a.nn80.nnLayer.currentX="0";
				a.nn80.nnLayer.currentY="0";
				a.nn80.nnLayer.currentW="0";
				a.nn80.nnLayer.currentH="0";
				a.nn80.nnLayer.currentR="0";

			}
			return nnr;
		}
		

		// Some wrapper around the public methods of the NeuralNetInterface80
		private void  appendText(String s)
		{
			// All output of this layer goes through nn80's nnLayer.
			a.nn80.nnLayer.appendText(s);
		}


		private void  setText(String s)
		{
			a.nn80.nnLayer.setText(s);
		}
	}
}
