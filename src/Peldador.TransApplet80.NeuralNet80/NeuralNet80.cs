/*
 * Wraps a neural network image matcher behind the I_NeuralNetFilter interface. NeuralNet80 creates
 * one NeuralNetLayer, sends training, matching and every setting to it, and reports problems to a
 * RichTextBox through a MessageWindow. One-to-one and area-of-interest queries are refused with a
 * message and a null result until the layer reports it is trained. Path-based queries first record
 * the file name, ID and directory on the layer's abmnls object. abmNeuralLayerSearch runs its
 * searches in steps: a check step tests training state, inputs and the modes of the bio and neural
 * filters, then a search step fills a shared Results_1N. Its N-to-M run trains on each key file in
 * turn, searches the library list, and writes each key's matches to a result file plus .htm and
 * .html companions, which are opened before the loop and closed after it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Peldador.TransApplet80.NeuralNetInterface80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.SmallSegment80;
using Peldador.PolyApplet80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.UnsupervisedFilter80;
using Peldador.TransApplet80.ImageSignature80;

namespace Peldador.TransApplet80.NeuralNet80
{
	/// <summary>
	/// Images or files can be trained whole or by the rectangle x, y, w, h, optionally with a
	/// search image size. Matching covers one image (11), one trained pattern against a list (1N),
	/// and list-to-list runs (NN, NM) that take an output file name c1File.
	/// </summary>
	public interface I_NeuralNetFilter
	{
		bool train(Bitmap img);
        bool train(String sPath);
        bool train(Bitmap img, int x, int y, int w, int h);
        bool train(String sPath, int x, int y, int w, int h);
        bool retrain(Bitmap img);
        bool retrain(String sPath);
        bool retrain(Bitmap img, int x, int y, int w, int h);
        bool retrain(String sPath, int x, int y, int w, int h);

		Results_1N findMatch11(Bitmap img1);
        Results_1N findMatch11(String path1);

        Results_1N findMatch1N(String[] fileList);
		
		bool findMatchNN(String[] fileList, String c1File);
        bool findMatchNM(String[] keyList, String[] libraryList,String c1File);

        Results_1N findMatch1N(String[] fileList, int fCode);
		Results_1N findMatch11(Bitmap img1, int fCode);
		
		Results_1N getAOI11(Bitmap img1);
        Results_1N getAOI11(String path1);
		
		bool train(Bitmap img, int searchImageSizeX, int seatrchImageSizeY);
        bool train(String sPath, int searchImageSizeX, int seatrchImageSizeY);
        bool train(Bitmap img, int x, int y, int w, int h, int searchImageSizeX, int seatrchImageSizeY);
        bool train(String sPath, int x, int y, int w, int h, int searchImageSizeX, int seatrchImageSizeY);

	}

	/// <summary>
	/// Owns one NeuralNetLayer and forwards almost every call to it. Its own logic is the training
	/// guard on single-image queries, the recording of file details for path queries, and the
	/// representation reset in Com_representationSeg.
	/// </summary>
	public class NeuralNet80 : I_NeuralNetFilter
	{
		/// <summary>
		/// Sink for all messages; msg wraps it, and the failure and guard messages below are
		/// written there.
		/// </summary>
		public RichTextBox display;
		
		internal MessageWindow msg;
		public NeuralNetLayer nnLayer;
		
		/// <summary>
		/// Filter mode codes. abmNeuralLayerSearch compares filter modes with nn.neuralNet.TRAINED,
		/// and a bio or neural filter in that mode must itself be trained before a search is
		/// allowed.
		/// </summary>
		public int BYPASS = 0;
		public int TRAINED = 1;
		
        public NeuralNet80(RichTextBox display1, ImagePacket80.ImagePacket80 imagePacket1, 
					ReductionFilter80.ReductionFilter80 reductionFilter1, ImageSignatureFilter signatureFilter1,
					BioFilter bf701, NeuralFilter nf701)
        {
            display = display1;
            msg = new MessageWindow(display);           
            // The layer is given this instance together with the shared image packet, the
            // reduction and signature filters and both supervised filters.
            nnLayer = new NeuralNetLayer(this, imagePacket1, reductionFilter1, signatureFilter1, 
						bf701, nf701);
			// A failed initNN is only reported as a message; construction still completes, so
			// callers get no exception and must watch the message box.
			if (!nnLayer.initNN()) 
			{
				msg.appendText("NeuralNet Filter Creation Fails!\n");
			}
        }

        /// <summary>
        /// The train and retrain overloads are plain pass-throughs: their bool is whatever the
        /// layer returns, and no training-state guard is applied.
        /// </summary>
        public bool train(Bitmap img)
        {
            return nnLayer.train(img);
        }
		
		 public bool train(String sPath)
        {
            return nnLayer.train(sPath);
        }

        public bool train(Bitmap img, int x, int y, int w, int h)
        {
			return nnLayer.train(img, x,y,w,h);
        }
		
		 public bool train(String sPath, int x, int y, int w, int h)
        {
			return nnLayer.train(sPath, x,y,w,h);
        }

        public bool retrain(Bitmap img)
        {
            return nnLayer.retrain(img);
        }
		
		 public bool retrain(String sPath)
        {
            return nnLayer.retrain(sPath);
        }

        public bool retrain(Bitmap img, int x, int y, int w, int h)
        {
			return nnLayer.retrain(img, x,y,w,h);
        }
		
		 public bool retrain(String sPath, int x, int y, int w, int h)
        {
			return nnLayer.retrain(sPath, x,y,w,h);
        }

        /// <summary>
        /// Returns null, not an empty Results_1N, when the layer is untrained, so callers must test
        /// for null before reading results.
        /// </summary>
        public Results_1N findMatch11(Bitmap img1)
        {
            if (!nnLayer.isTrained())
			{
				msg.appendText("Train first!\n");
				return null;
			}
            return nnLayer.findMatch11(img1);
        }

        public Results_1N findMatch11(Bitmap img1, int fCode)
        {
            if (!nnLayer.isTrained())
            {
                msg.appendText("Train first!\n");
                return null;
            }
            return nnLayer.findMatch11(img1, fCode);
        }

        public Results_1N findMatch11(String path1)
        {
            if (!nnLayer.isTrained())
            {
                msg.appendText("Train first!\n");
                return null;
            }
            // A new, unattached RichTextBox satisfies the Helper80 constructor; only its
            // path-parsing methods are used here.
            Helper80.Helper80 h = new Helper80.Helper80(new RichTextBox());
            // match11_Name has to be set before the ID line, because the ID is parsed from that
            // stored name and not from the full path.
            nnLayer.abmnls.match11_Name = h.getFileName(path1);
            nnLayer.abmnls.match11_ID = h.getIDFromFileName(nnLayer.abmnls.match11_Name);
            nnLayer.abmnls.match11_path = h.getDirectory(path1);

            return nnLayer.findMatch11(path1);
        }
       

        private void test(String[] sDir)
		{
			for (int i = 0; i < sDir.Length; i++)
				nnLayer.appendText(sDir[i] + "\n");
			
		}
        
        /// <summary>
        /// Unlike findMatch11, no training check is made at this level; the layer handles the whole
        /// request.
        /// </summary>
        public Results_1N findMatch1N(String[] fileList)
        {
            
            return nnLayer.findMatch1N(fileList);
            
        }

        public Results_1N findMatch1N(String[] fileList, int fCode)
        {
            return nnLayer.findMatch1N(fileList, fCode);
        }

        public Results_1N getROI_1N(String[] fileList, int fCode)
        {
            return nnLayer.getROI_1N(fileList, fCode);
        }

        /// <summary>
        /// The list-to-list runs and getROI_1N go to the layer unchanged, with no training check
        /// here.
        /// </summary>
        public bool findMatchNN(String[] fileList, String c1File)
        {
            return nnLayer.findMatchNN(fileList, c1File);
        }

        public bool findMatchNM(String[] keyList, String[] libraryList, String c1File)
        {
            return nnLayer.findMatchNM(keyList, libraryList, c1File);
        }
       

        public bool findMatchNN(String[] fileList, int x, int y, int w, int h, String c1File)
        {
            return nnLayer.findMatchNN(fileList, x, y, w, h, c1File);
        }

        public bool findMatchNM(String[] keyList, String[] libraryList, int x, int y, int w, int h, String c1File)
        {
            return nnLayer.findMatchNM(keyList, libraryList, x, y, w, h, c1File);
        }


		/// <summary>
		/// Only representation codes 0 to 5 are accepted. Any other value is ignored without a
		/// message, leaving the current representation in place.
		/// </summary>
		public void setNeuralNet(int x)
        { // # properties of netural network

            if (x >= 0 && x <= 5)
                Com_representationSeg(x);
        }

        /// <summary>
        /// Changing the representation changes the neuron grid, so the symmetry range and the
        /// reduction filter size are recomputed from the new width and height. For a 100 by 100
        /// grid, the range set is 0 to 9999 with dimensions 100 and 100. The reads of getNeuronW
        /// and getNeuronH must come after setRepresentation. Exceptions go to the message window
        /// and are not rethrown.
        /// </summary>
        private void Com_representationSeg(int iB_representation)
        {// reset ABMInterface settings
            try
            {
                nnLayer.abmInterface.setRepresentation(iB_representation);

                nnLayer.abmInterface.setSymDimension(0,
                    nnLayer.abmInterface.getNeuronW() * nnLayer.abmInterface.getNeuronH() - 1,
                    nnLayer.abmInterface.getNeuronW(), nnLayer.abmInterface.getNeuronH());

                nnLayer.reductionFilter.setNeuralNetWAndH(nnLayer.abmInterface.getNeuronW());
            }
            catch (Exception e)
            {
                msg.appendText(e.ToString());
            }

        }

		/// <summary>
		/// Reads back the representation code that setNeuralNet stores through the same interface
		/// object.
		/// </summary>
		public int getNeuralNet()
        {
            return nnLayer.abmInterface.getRepresentation();
        }

		public String[] getNeuralNetNames()
        {
            return nnLayer.NeuralNetNames;
        }

        public int getNeuralNetDefaultIndex()
        {
            return nnLayer.NeuralNetDefaultIndex;
        }
	

        /// <summary>
        /// The setters and getters from here down each forward one value to the layer. They do no
        /// range checks of their own, so any validation happens there.
        /// </summary>
        public void setSymmetry(int x)
        {
            nnLayer.setSymmetry(x);
        }

        public int getSymmetry()
        {
            return nnLayer.getSymmetry();
        }

        
        public void setRotationType(int x)
        {
            nnLayer.setRotationType(x);
        }

        
        public int getRotationType()
        {
            return nnLayer.getRotationType();
        }

       
        public void setTranslationType(int x)
        {
            nnLayer.setTranslationType(x);
        }

       
        public int getTranslationType()
        {
            return nnLayer.getTranslationType();
        }

       
        public void setScalingType(int x)
        {
            nnLayer.setScalingType(x);
        }

        
        public int getScalingType()
        {
            return nnLayer.getScalingType();
        }

        public void setSensitivity(int x)
        {
            nnLayer.setSensitivity(x);
        }

        public int getSensitivity()
        {
            return nnLayer.getSensitivity();
        }

       
        public void setBlurring(int x)
        {
            nnLayer.setBlurring(x);
        }

        
        public int getBlurring()
        {
            return nnLayer.getBlurring();
        }

           
        public void setBlurringType(int x)
        {
            nnLayer.setBlurringType(x);
        }

        public int getBlurringType()
        {
            return nnLayer.getBlurringType();
        }

        public void setBlurring2(int x)
        {
            nnLayer.setBlurring2(x);
        }

        public int getBlurring2()
        {
            return nnLayer.getBlurring2();
        }

        public void setBlurring2Type(int x)
        {
            nnLayer.setBlurring2Type(x);
        }

        public int getBlurring2Type()
        {
            return nnLayer.getBlurring2Type();
        }

        
        /// <summary>
        /// The public threshold names map onto the layer's internal and external weight cut
        /// settings.
        /// </summary>
        public void setInternalThreshold(int x)
        {
            nnLayer.setInternalWeightCut(x);
        }

        
        public int getInternalThreshold()
        {
            return nnLayer.getInternalWeightCut();
        }

        public void setExternalThreshold(int x)
        {
            nnLayer.setExternalWeightCut(x);
        }

        public int getExternalThreshold()
        {
            return nnLayer.getExternalWeightCut();
        }
        
        public void setSegmentSize(int x)
        {
            nnLayer.setSegmentSize(x);
        }

        public int getSegmentSize()
        {
            return nnLayer.getSegmentSize();
        }

       
        /// <summary>
        /// Score type and image type share one layer setting. Both setScoreType and setImageType
        /// call nnLayer.setImageType, so setting either overwrites the other, and both getters
        /// return the same value.
        /// </summary>
        public void setScoreType(int x)
        {
            nnLayer.setImageType(x);
        }

        public int getScoreType()
        {
            return nnLayer.getImageType();
        }

        public void setAutoSegment(int x)
        {
            nnLayer.setAutoSegment(x);
        }

        public int getAutoSegment()
        {
            return nnLayer.getAutoSegment();
        }

        
        public void setNeuralNetMode(int x)
        {
            nnLayer.setNeuralNetMode(x);
        }

        public int getNeuralNetMode()
        {
            return nnLayer.getNeuralNetMode();
        }

       
        public void setImageType(int i)
        {
            nnLayer.setImageType(i);
        }

        public int getImageType()
        {
            return nnLayer.getImageType();
        }


       
        /// <summary>
        /// The segment setters pass the image width or height along with the value. setSegmentW and
        /// setSegmentH map onto the layer's X length and Y length settings.
        /// </summary>
        public void setSegmentX(int x, int imgW)
        {
            nnLayer.setSegmentX(x, imgW);
        }

        public int getSegmentX()
        {
            return nnLayer.getSegmentX();
        }

      
        public void setSegmentY(int x, int imgH)
        {
            nnLayer.setSegmentY(x, imgH);
        }

        public int getSegmentY()
        {
            return nnLayer.getSegmentY();
        }
    
        public void setSegmentW(int x, int imgW)
        {
            nnLayer.setSegmentXlength(x, imgW);
        }

        public int getSegmentW()
        {
            return nnLayer.getSegmentXlength();
        }

       
        public void setSegmentH(int x, int imgH)
        {
            nnLayer.setSegmentYLength(x, imgH);
        }

        public int getSegmentH()
        {
            return nnLayer.getSegmentYLength();
        }
        

        /// <summary>
        /// Attach a second signature, unsupervised, bio or neural filter to the layer's interface
        /// object; the bool comes from that object.
        /// </summary>
        public bool setSignatureFilter2(NNSignatureGenerator80 sig80_2)
        {
            return nnLayer.abmInterface.setSignatureFilter2(sig80_2);
        }

        public bool setUnsupervisedFilter2(UnsupervisedFilter uf80_2)
        {
            return nnLayer.abmInterface.setUnsupervisedFilter2(uf80_2);
        }

        public bool setBioFilter2(BioFilter bf80_2)
        {
            return nnLayer.abmInterface.setBioFilter2(bf80_2);
        }

        public bool setNeuralFilter2(NeuralFilter nf80_2)
        {
            return nnLayer.abmInterface.setNeuralFilter2(nf80_2);
        }

        public NeuralNetInterface80.NeuralNetInterface80 getInterface()
        {
            return nnLayer.abmInterface;
        }

        /// <summary>
        /// Sets the trained flag on nnLayer.abmnlt and reports success whatever the three arguments
        /// are.
        /// </summary>
        public bool setAdditionalParameter(int x, int y, int z)
        {
            nnLayer.abmnlt.trained = true;
            return true;
        }

        
        /// <summary>
        /// The getAOI11 overloads follow the findMatch11 pattern: a null result when untrained and,
        /// for path inputs, the file name, ID and directory are recorded on abmnls first.
        /// </summary>
        public Results_1N getAOI11(Bitmap img1)
        {
            if (!nnLayer.isTrained())
            {
                msg.appendText("Train first!\n");
                return null;
            }
            return nnLayer.getAOI11(img1);

        }

        public Results_1N getAOI11(Bitmap img1, int fCode)
        {
            if (!nnLayer.isTrained())
            {
                msg.appendText("Train first!\n");
                return null;
            }
            return nnLayer.getAOI11(img1, fCode);

        }
       

        public Results_1N getAOI11(String path1)
        {
            if (!nnLayer.isTrained())
            {
                msg.appendText("Train first!\n");
                return null;
            }
            Helper80.Helper80 h = new Helper80.Helper80(new RichTextBox());
            nnLayer.abmnls.match11_Name = h.getFileName(path1);
            nnLayer.abmnls.match11_ID = h.getIDFromFileName(nnLayer.abmnls.match11_Name);
            nnLayer.abmnls.match11_path = h.getDirectory(path1);

            return nnLayer.getAOI11(path1);
        }

        public Results_1N getAOI11(String path1, int fCode)
        {
            if (!nnLayer.isTrained())
            {
                msg.appendText("Train first!\n");
                return null;
            }
            Helper80.Helper80 h = new Helper80.Helper80(new RichTextBox());
            nnLayer.abmnls.match11_Name = h.getFileName(path1);
            nnLayer.abmnls.match11_ID = h.getIDFromFileName(nnLayer.abmnls.match11_Name);
            nnLayer.abmnls.match11_path = h.getDirectory(path1);

            return nnLayer.getAOI11(path1, fCode);
        }
		
        /// <summary>
        /// Training overloads with a search image size pass both size values through unchanged.
        /// </summary>
        public bool train(Bitmap img, int searchImageSizeX, int seatrchImageSizeY)
        {
            return nnLayer.train(img, searchImageSizeX, seatrchImageSizeY);
        }

        public bool train(String sPath, int searchImageSizeX, int seatrchImageSizeY)
        {
            return nnLayer.train(sPath, searchImageSizeX, seatrchImageSizeY);
        }

        public bool train(Bitmap img, int x, int y, int w, int h, int searchImageSizeX, int seatrchImageSizeY)
        {
            return nnLayer.train(img, x, y, w, h, searchImageSizeX, seatrchImageSizeY );
        }

        public bool train(String sPath, int x, int y, int w, int h, int searchImageSizeX, int seatrchImageSizeY)
        {
            return nnLayer.train(sPath, x, y, w, h, searchImageSizeX, seatrchImageSizeY);
        }
    }

	
	// Used to find matches
	class abmNeuralLayerSearch : abmNeuralLayerSearchLow
    {

		
		/// <summary>
		/// The layer is handed to the base class. nn, out63, the output files abmf, abmf1 and
		/// abmf2, sb and the appendText helpers used below come from abmNeuralLayerSearchLow.
		/// </summary>
		public abmNeuralLayerSearch(NeuralNetLayer nnl1)
			:base (nnl1)
		{
		}
       
		/// <summary>
		/// Clears the shared out63, then runs the check and search steps. The same out63 object is
		/// returned whether a step fails or not, so a failed check yields the cleared result rather
		/// than null, and each call empties the result an earlier call returned.
		/// </summary>
		public Results_1N findMatch1N (String [] sDir, int fCode)
		{
		    if (nn.canPrint) nn.appendText("search (  string [] sDir )\n");

            out63.clear();
            

            if (!step1_check(sDir))
                return out63;
            
            if (!step2_search(sDir, fCode))
                return out63;
            
            return out63;
						
		}
		
        /// <summary>
        /// Delegates with fCode 0.
        /// </summary>
        public Results_1N findMatch1N(String[] sDir)
        {
            return findMatch1N(sDir, 0);
            	
		}

        private void test(String[] sDir)
        {
            for (int i = 0; i < sDir.Length; i++)
                nn.appendText(sDir[i] + "\n");

        }
    
       
		/// <summary>
		/// The checks run in a fixed order and stop at the first failure: network trained, list not
		/// null, then the bio filter and the neural filter. Each filter blocks the search only when
		/// its mode is TRAINED and it has not been trained. An empty array passes, because only
		/// null is tested. Failure messages are always written; the step headings only when
		/// canPrint is set.
		/// </summary>
		public bool step1_check(String [] sDir)
		{
			if (nn.canPrint) nn.appendText("1. Check Neural Training\n");

            if (!nn.isTrained())
            {
                nn.appendText(" Please train the neural network first!\n");
                return false;
            }
			
			if (nn.canPrint) nn.appendText("2. Check Search Dir\n");

            if (sDir == null)
            {
                nn.appendText(" Please enter a search cource.\n");
                return false;
            }
			

			if (nn.canPrint) nn.appendText("3. Check Bio supervised learning\n");
			if (nn.bf70.getBioFilterMode() == nn.neuralNet.TRAINED && 
				!nn.bf70.isTrained())
			{
                nn.appendText("Your setting requires BioFilter to be trained! \n");
                return false;
			}
			
			if (nn.canPrint) nn.appendText("4. Check neural filter supervised learning\n");
			if (nn.nf70.getNeuralFilterMode() == nn.neuralNet.TRAINED &&
				!nn.nf70.isTrained())
			{
                nn.appendText("Your setting requires NeuralFilter to be trained! \n");
                return false;
			}
			

			return true;
		}
        
        /// <summary>
        /// Same shape as findMatch1N for one bitmap, except that any exception is logged and turned
        /// into a null result. Callers can therefore get either a cleared out63 or null.
        /// </summary>
        public Results_1N search11(Bitmap img, int fCode)
        {
            try
            {
                if (nn.canPrint) nn.appendText("search11(Bitmap img, int fCode)\n");

                out63.clear();
                

                if (!step1_check11(img))
                    return out63;

                if (!step2_search11(img, fCode))
                    return out63;

                return out63;
            }
            catch (Exception e)
            {
                nn.appendText(e.ToString()+"\n");
                return null;
            }
        }

        public Results_1N search11(Bitmap img)
        {
            return search11(img, 0);

        }

        /// <summary>
        /// Mirrors step1_check, with a null test on the bitmap in place of the list.
        /// </summary>
        public bool step1_check11(Bitmap img)
        {
            if (nn.canPrint) nn.appendText("1.1 Check Neural Training\n");

            if (!nn.isTrained())
            {
                nn.appendText(" Please train the neural network first!\n");
                return false;
            }

            if (nn.canPrint) nn.appendText("1.2. Check Search source\n");

            if (img == null)
            {
                nn.appendText(" Please enter a search cource.\n");
                return false;
            }


            if (nn.canPrint) nn.appendText("1.3. Check Bio supervised learning\n");
            if (nn.bf70.getBioFilterMode() == nn.neuralNet.TRAINED &&
                !nn.bf70.isTrained())
            {
                nn.appendText("Your setting requires BioFilter to be trained! \n");
                return false;
            }

            if (nn.canPrint) nn.appendText("1.4. Check neural filter supervised learning\n");
            if (nn.nf70.getNeuralFilterMode() == nn.neuralNet.TRAINED &&
                !nn.nf70.isTrained())
            {
                nn.appendText("Your setting requires NeuralFilter to be trained! \n");
                return false;
            }


            return true;

        }

        /// <summary>
        /// The network's training state is not tested here, even though its heading is printed;
        /// step2_searchNM trains on every key before searching. Each list is tested only for null.
        /// </summary>
        public bool step1_checkNM(String[] keyList, String[] libraryList)
        {
            if (nn.canPrint) nn.appendText("1.1 Check Neural Training\n");

            if (nn.canPrint) nn.appendText("1.2. Check Search Dir\n");

            if (keyList == null)
            {
                nn.appendText(" Please enter a search cource.\n");
                return false;
            }

            if (libraryList == null)
            {
                nn.appendText(" Please enter a search cource.\n");
                return false;
            }


            if (nn.canPrint) nn.appendText("3. Check Bio supervised learning\n");
            if (nn.bf70.getBioFilterMode() == nn.neuralNet.TRAINED &&
                !nn.bf70.isTrained())
            {
                nn.appendText("Your setting requires BioFilter to be trained! \n");
                return false;
            }

            if (nn.canPrint) nn.appendText("4. Check neural filter supervised learning\n");
            if (nn.nf70.getNeuralFilterMode() == nn.neuralNet.TRAINED &&
                !nn.nf70.isTrained())
            {
                nn.appendText("Your setting requires NeuralFilter to be trained! \n");
                return false;
            }


            return true;
        }
		
        /// <summary>
        /// Writes the key, then one line of path joined to name and one score for each match, then
        /// an empty line as a separator; it always returns true.
        /// </summary>
        private bool step5_reportNM(String key, Results_1N results)
        {
            appendText1(key);
            for (int i = 0; i < results.getNumberOfMatches(); i++)
            {
                appendText1(results.getImagePath(i) +
                                    results.getImageName(i));
                appendText2(results.getScore(i));

            }

            appendText1("");
            return true;
        }

        /// <summary>
        /// Opens the plain output file and two HTML companions named by replacing everything after
        /// the last dot in fnb. For example, results.txt gives results.htm and results.html, and a
        /// name with no dot gets the extension appended. Returns false at the first file that fails
        /// to open; files opened before it are left open for the caller to close.
        /// </summary>
        private bool open(string fnb)
        {

            bool boo = false;

            boo = abmf.open(fnb);

            if (!boo)
            {
                return false;
            }

            int dot = fnb.LastIndexOf(".");
            if (dot < 0)
                dot = fnb.Length;
            String filenameHTM = fnb.Substring(0, dot) + ".htm";

            boo = abmf1.open(filenameHTM);

            if (!boo)
            {
                return false;
            }

            // Opening html and body tags are written here; close balances them before closing each
            // HTML file.
            abmf1.print("<html>");
            abmf1.print("<body>");

            String filenameHTML = fnb.Substring(0, dot) + ".html";

            boo = abmf2.open(filenameHTML);
            if (!boo)
            {
                return false;
            }

            abmf2.print("<html>");
            abmf2.print("<body>");

            return true;
        }

        /// <summary>
        /// All three files are closed even when an earlier close fails, because every call runs
        /// before the results are combined. Returns true only if all three closes succeeded.
        /// </summary>
        private bool close()
        {
            bool boo = abmf.outputClose();


            abmf1.print("</body>");
            abmf1.print("</html>");

            bool boo1 = abmf1.outputClose();

            abmf2.print("</body>");
            abmf2.print("</html>");
            bool boo2 = abmf2.outputClose();

            if (boo)
            {
                if (boo1)
                {
                    return boo2;
                }
            }

            return false;
        }

        /// <summary>
        /// The report files are opened once and stay open while the loop trains on each key and
        /// searches the whole library with that training. A key that fails to train is skipped, and
        /// a key whose search status is false gets no entry. On any exception the files are closed
        /// and false is returned.
        /// </summary>
        private bool step2_searchNM(String[] keyList, String[] libraryList, String fnb)
        {
            bool boo = false;

            nn.setText("NeuralNet Filter Matching:\n Query Set + Target Set...\n");


            sb = new System.Text.StringBuilder();
            boo = open(fnb);

            // close runs even when open failed, so any file opened before the failure is released.
            // Its result is dropped because the run has already failed.
            if (!boo)
            {
                boo = close();
                return false;
            }


            try
            {
                for (int k = 0; k < keyList.Length; k++)
                {
                    // Each key is trained just before its library search, so every search uses the
                    // pattern of the current key.
                    boo = nn.train(keyList[k]);

                    if (boo)
                    {

                        // This local out63 hides the inherited field of the same name but refers
                        // to the same object, because findMatch1N returns the field. The report
                        // must therefore run before the next key's search clears it.
                        Results_1N out63 = findMatch1N(libraryList);


                        if (out63.getStatus())
                        {
                            step5_reportNM(keyList[k], out63);
                        }


                    }
                }
            }
            catch (Exception e)
            {
                nn.appendText(e.ToString() + "\n");
                close();
                return false;
            }
            // The success message is written before the final close, so it can appear even when
            // closing then fails and false is returned.
            nn.appendText(fnb + " generated!\n");
            boo = close();
            if (!boo)
                return false;

            return true;
        }

        /// <summary>
        /// Validation, then the search-and-report run. False means either the inputs were rejected
        /// or the output files could not be opened, written or closed.
        /// </summary>
        public bool findMatchNM(String [] keyList,  String [] libraryList,
            String c1File)
        {

            if (nn.canPrint) nn.appendText("findMatchNM (string [] fileList1, string [] fileList2, string c1File)");


            if (!step1_checkNM(keyList, libraryList))
                return false;


            if (!step2_searchNM(keyList, libraryList, c1File))
                return false;

            return true;

        }

        /// <summary>
        /// Same run as the other step2_searchNM, except that each key is trained only on its x, y,
        /// w, h region.
        /// </summary>
        private bool step2_searchNM(String[] keyList, String[] libraryList,
                                int x, int y, int w, int h, String fnb)
        {
            bool boo = false;

            nn.setText("NeuralNet Filter Matching:\n Query Set + Target Set...\n");


            sb = new System.Text.StringBuilder();
            boo = open(fnb);

            if (!boo)
            {
                boo = close();
                return false;
            }


            try
            {
                for (int k = 0; k < keyList.Length; k++)
                {
                    boo = nn.train(keyList[k], x, y, w, h);

                    if (boo)
                    {

                        Results_1N out63 = findMatch1N(libraryList);


                        if (out63.getStatus())
                        {
                            step5_reportNM(keyList[k], out63);
                        }


                    }
                }
            }
            catch (Exception e)
            {
                nn.appendText(e.ToString() + "\n");
                close();
                return false;
            }
            nn.appendText(fnb + " generated!\n");
            boo = close();
            if (!boo)
                return false;

            return true;
        }

        /// <summary>
        /// Region variant of findMatchNM; it prints the same heading as the full-image version.
        /// </summary>
        public bool findMatchNM(String[] keyList, String[] libraryList,
            int x, int y, int w, int h, String c1File)
        {

            if (nn.canPrint) nn.appendText("findMatchNM (string [] fileList1, string [] fileList2, string c1File)");


            if (!step1_checkNM(keyList, libraryList))
                return false;


            if (!step2_searchNM(keyList, libraryList, x, y, w, h, c1File))
                return false;

            return true;

        }

    	
		
	}
	
	
}
