/*
 * Trains or retrains the layer's network from one bitmap through a fixed chain: init clears the
 * flags, the check loads the image into the layer's shared image packet and verifies the filters,
 * the segment step validates or auto-computes the segment in the shared settings, and the last
 * step passes the normalization array to abmInterface.entryPoint with a mode code. retrain is
 * refused until a train or retrain has succeeded. The overloads taking x, y, w and h first set the
 * segment on the layer, then run the same chain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.NeuralNetInterface80;

namespace Peldador.TransApplet80.NeuralNet80
{
    class abmNeuralLayerTrain
    {
        NeuralNetLayer a;
        /// <summary>
        /// Set only from the result of a full train or retrain; init clears it, so any failed run
        /// blocks retrain until a later success.
        /// </summary>
        bool canRetrain = false;
        bool canRetrainSeg = false;
        bool paging    = true;
        internal bool trained = false;
        /// <summary>
        /// Replaced by getImage on every training attempt, even when the checks after it fail.
        /// </summary>
        internal ImageSignature80.ImageSignature80 trainSignature=null;
        /// <summary>
        /// Passed to getImage as iPrint, which that method does not read.
        /// </summary>
        int RETRAIN      = 1;
        int TRAIN        = 0;

        public abmNeuralLayerTrain(NeuralNetLayer a1)
		{
			a = a1;        
        }

        //////////////////
        //functions

        public bool isTrained()
        {
            return trained;
        }

        private bool train_1_init()
        {
            if (a.canPrint) { appendText("1. init\n"); }
            trained = false;
            canRetrain = false;
            return true;
        }

        /// <summary>
        /// The stages run in order and stop at the first false. If an exception escapes, it is
        /// logged and false comes back, because init has already cleared trained.
        /// </summary>
        public bool train(Bitmap bImg)
        {
            try
            {

                bool ret = train_1_init(); if (ret==false) { return false; }
                ret = train_2_check(bImg); if (ret == false) { return false; }
                ret = train_3_getTrainingSegment();
                if (ret == false) { appendText("Invalid Segment!\n"); return ret; }
                ret = train_4_train();
                canRetrain = ret;
                trained = ret;
            }
            catch (Exception e)
            {
                appendText(e.ToString());
            }
            return trained;
        }

        /// <summary>
        /// Each segment value is passed together with the bitmap's own width or height before the
        /// normal chain runs.
        /// </summary>
        public bool train(Bitmap bImg,int x, int y,int w, int h)
        {
            a.setSegmentX(x, bImg.Width);
            a.setSegmentY(y, bImg.Height);
            a.setSegmentXlength(w, bImg.Width);
            a.setSegmentYLength(h, bImg.Height);
            return train(bImg);
        }

        /// <summary>
        /// The guard runs before init, because init clears canRetrain. After that the chain matches
        /// train, but with the retrain check and retrain entry codes.
        /// </summary>
        public bool retrain(Bitmap bImg)
        {
            if (canRetrain == false) { appendText("Please train first!\n");  return false; }

            try
            {

                bool ret = train_1_init();
                if (ret == false) { return false; }
                ret = retrain_2_check(bImg);
                if (ret == false) { return false; }
                ret = train_3_getTrainingSegment();
                if (ret == false) { appendText("Invalid Segment!\n"); return ret; }
                ret = retrain_4_retrain();
                canRetrain = ret;
                trained = ret;
            }
            catch (Exception e)
            {
                appendText(e.ToString());
            }
            return trained;
        }

        public bool retrain(Bitmap bImg,int x, int y, int w, int h)
        {
            a.setSegmentX(x, bImg.Width);
            a.setSegmentY(y, bImg.Height);
            a.setSegmentXlength(w, bImg.Width);
            a.setSegmentYLength(h, bImg.Height);
            return retrain(bImg);
        }
        //==================================
        //return ImgageSignature80
        public ImageSignature80.ImageSignature80 getTrainSignature()
        {
            return trainSignature;
        }
        //==================================
        //Train Step2 train_2_check(bImg);
        public bool getImage(Bitmap bImg,int iPrint)
        {
            a.imagePacket.imageOriginal = bImg;

            trainSignature = a.signatureFilter.getSignature(bImg);
            
            if (a.imagePacket==null)
            {                
                appendText("NeuralNet train: image packet fails!\n");
                return false;
            }
            int[] localArray = a.imagePacket.normalization;
            if (localArray == null)
            {            
                appendText("NeuralNet train: normalization Array fails!\n");
                return false;
            }
            return true;
        }

        public bool getImage(Bitmap bImg,int x, int y, int w, int h, int iPrint)
        {            
            getImage(bImg,iPrint);
            return true;
        }

        /// <summary>
        /// isFinal picks setText, which replaces the output, over appendText. A filter whose mode
        /// equals TRAINED must already be trained, or training stops here.
        /// </summary>
        private bool train_2_check(Bitmap bImg)
        {
            if (a.canPrint) { appendText("2. check\n"); }
            if (a.isFinal)
            { setText("Training ... \n"); }
            else
            { appendText("Training ... \n"); }
            bool ret = getImage(bImg, TRAIN);
            if (a.canPrint) { appendText("Image\n"); }
            if (ret == false) { appendText("Get Training Image Fails!\n"); return false; }

            if (a.canPrint) { appendText("2. BioFilter\n"); }
            if ((a.bf70.getBioFilterMode() == a.a.TRAINED) && (!a.bf70.isTrained()))
            { appendText("BioFilter not trained!\n"); return false; }

            if (a.canPrint) { appendText("3. Neural Filter\n"); }
            if ((a.nf70.getNeuralFilterMode() == a.a.TRAINED) && (!a.nf70.isTrained()))
            { appendText("NeuralFilter not trained!\n"); return false; }

            return true;
        }

        /// <summary>
        /// Same checks as train_2_check, without the step log line.
        /// </summary>
        private bool retrain_2_check(Bitmap bImg)
        {
            if (a.isFinal)
            { setText("Training ... \n"); }
            else
            { appendText("Training ... \n"); }

            bool ret = getImage(bImg, TRAIN);
            if (a.canPrint) { appendText("Image\n"); }
            if (ret == false) { appendText("Get Training Image Fails!\n"); return false; }

            if (a.canPrint) { appendText("2. BioFilter\n"); }
            if ((a.bf70.getBioFilterMode() == a.a.TRAINED) && (!a.bf70.isTrained()))
            { appendText("BioFilter not trained!\n"); return false; }

            if (a.canPrint) { appendText("3. Neural Filter\n"); }
            if ((a.nf70.getNeuralFilterMode() == a.a.TRAINED) && (!a.nf70.isTrained()))
            { appendText("NeuralFilter not trained!\n"); return false; }

            return true;
        }
        //===============================================
        //Train Step 4. retrain_4
        //argument require = getPattern has been passed
        private bool retrain_4_retrain()
        {
            if (a.canPrint) { appendText("4. train \n"); }
            int normM0 = 0;
            int normM1 = 1;
            int normM3 = 3;
            int[] localArray = a.imagePacket.normalization;
            int N = a.imagePacket.normalizationW;
            int H = a.imagePacket.normalizationH;
            if (localArray == null)
            {
                appendText("Neural Net train: neural input vector fails! \n");
                return false;
            }

            int normM;
            // With auto segmentation off, both an all-zero segment and one covering the full xw by
            // yh count as the whole image.
            if (a.abmnlabmdata.iB_autoSegment==0)
            {
                //segment size invali
                if ((a.abmnlabmdata.x00 == 0) && (a.abmnlabmdata.x11 == 0)
                &&  (a.abmnlabmdata.y00 == 0) && (a.abmnlabmdata.y11 == 0))
                {
                    normM = normM0; //retrain whole image
                }
                else
                {
                    if ((a.abmnlabmdata.x00 == 0) && (a.abmnlabmdata.x11 == a.abmnlabmdata.xw)
                    &&  (a.abmnlabmdata.y00 == 0) && (a.abmnlabmdata.y11 == a.abmnlabmdata.yh))
                    {
                        normM = normM0; //retrain whole image
                    }
                    else
                    {
                        normM = normM1; //retrain segment
                    }
                }
            }
            else
            {
                normM = normM3;
            }
            if (normM == normM0)
            {
                a.abmInterface.entryPoint(2, 1, localArray, H, N, 0);
            }
            else
            {
                a.abmInterface.entryPoint(4, 1, localArray, H, N, 0);
            }
            appendText("Training End!\n");
            return true;
        }

        //return true = yes
        private bool train_3_getTrainingSegment()
        {
            if (a.canPrint) { appendText("3. train segement \n"); }
            int N = a.imagePacket.normalizationW;
            int H = a.imagePacket.normalizationH;

            int n00, m11, n11, m00;
  
            if (a.abmnlabmdata.iB_autoSegment != 0)
            {
                if (a.canPrint) { appendText("Autosegment\n"); }
                // Auto indexes are on the normalization grid (N by H) and are scaled to image
                // pixels. Example: xw 400, N 100, X1 10, X2 60 gives x00 = 400*10/100 = 40 and x11
                // = 400*50/100 = 200, a width rather than an end.
                autoSegmentation();
                n00 = a.abmAutoSeg.getX1();
                m11 = a.abmAutoSeg.getX2();
                n11 = a.abmAutoSeg.getY1();
                m00 = a.abmAutoSeg.getY2();
                a.abmnlabmdata.x00 = (a.abmnlabmdata.xw * n00) / N;
                a.abmnlabmdata.x11 = (a.abmnlabmdata.xw * (m11 - n00)) / N;
                a.abmnlabmdata.y00 = (a.abmnlabmdata.yh * n11) / H;
                a.abmnlabmdata.y11 = (a.abmnlabmdata.yh * (m00 - n11)) / H;


            }
            if (a.canPrint)
            {
                appendText("Training segment: " + a.abmnlabmdata.x00 + " " + a.abmnlabmdata.y00 + " "
                                                + a.abmnlabmdata.x11 + " " + a.abmnlabmdata.y11 + "\n");
            }
            bool ret = false;
            int xw = a.abmnlabmdata.xw;
            int yh = a.abmnlabmdata.yh;

            // All zero is accepted and later read as the whole image.
            if ((a.abmnlabmdata.x00 == 0) && (a.abmnlabmdata.x11 == 0)
            &&  (a.abmnlabmdata.y00 == 0) && (a.abmnlabmdata.y11 == 0))
            {
                return true;
            }

            // Otherwise the start must be non-negative, the length positive, and start plus length
            // must stay within xw or yh.
            if  ((a.abmnlabmdata.x00 >= 0) && (a.abmnlabmdata.x11 > 0)
            &&   (a.abmnlabmdata.x00 + a.abmnlabmdata.x11 <= xw)
            &&   (a.abmnlabmdata.y00 >= 0) && (a.abmnlabmdata.y11 > 0)
            &&   (a.abmnlabmdata.y00 + a.abmnlabmdata.y11 <= yh))
            { ret = true; }
            else
            { ret = false; }
            return ret;
        }

        /// <summary>
        /// The percentage is iB_autoSegment * 5, so 3 trims 15 percent. The profiles and their
        /// total normalizationS come from the image packet, so getImage must have run first.
        /// </summary>
        private void autoSegmentation()
        {
            int trainAutoSegScale = 5;
            int N = a.imagePacket.normalizationW;
            int H = a.imagePacket.normalizationH;
            int[] sx = a.imagePacket.normalizationX;
            int[] sy = a.imagePacket.normalizationY;
            int s1 = a.imagePacket.normalizationS;

            a.abmAutoSeg.setScale(a.abmnlabmdata.iB_autoSegment * trainAutoSegScale);
            a.abmAutoSeg.autoSegment(sx, sy, N, H, s1);
  
        }

	//return true = yes
	private bool train_4_train(int searchImageSizeX, int searchImageSizeY) 
		{
        if (a.canPrint)
        {
			appendText("4. train \n");
		}
		int normM0=0;
		int normM1=1;
		int normM3=3;

		int[] localArray = a.imagePacket.normalization;
		int N = a.imagePacket.normalizationW;
		int H = a.imagePacket.normalizationH;

		if (localArray == null)
        {
			appendText("Neural Net train: neural input vector fails! \n");
			return false;
		}

		int normM;
        if (a.abmnlabmdata.iB_autoSegment == 0)
        {
			//segment size invali
            if ((a.abmnlabmdata.x00 == 0) && (a.abmnlabmdata.x11 == 0)
                && (a.abmnlabmdata.y00 == 0) && (a.abmnlabmdata.y11 == 0))
            {
				normM = normM0; //train whole image
			}
            else
            {
                if ((a.abmnlabmdata.x00 == 0) && (a.abmnlabmdata.x11 == a.abmnlabmdata.xw)
                    && (a.abmnlabmdata.y00 == 0) && (a.abmnlabmdata.y11 == a.abmnlabmdata.yh))
                {
					normM = normM0; //train whole image
				}
                else
                {
					normM = normM1; //train segment
				}
			}
		}
        else
        {
			normM = normM3;
		}

		int trainingW = a.imagePacket.imageOriginal.Width;
		int trainingH = a.imagePacket.imageOriginal.Height;
		bool needResize = trainingW < searchImageSizeX || trainingH < searchImageSizeY;

		if (a.canPrint)
        {
			appendText("trainingW = "+trainingW+"\nsearchImageSizeX = "+searchImageSizeX+"\ntrainingH = "+trainingH+"\nsearchImageSizeY = "+searchImageSizeY+"\n needResize = " + needResize +"\n");
        }
		if (!needResize)
        {
			if (normM == normM0)
            {
				a.abmInterface.entryPoint(1,1, localArray, H,N, 0);
			}
            else
            {
				a.abmInterface.entryPoint(3,1, localArray, H,N, 0);
			}
			appendText("Training End!\n");
			return true;
		}

		// Example: training 200x100, search 400x300: needResize is true, and the factor is 200/400
		// = 0.5, so a 100x50 grid becomes 50x25.
		float reduceFactor = (float)Math.Max(trainingW, trainingH) / Math.Max(searchImageSizeX, searchImageSizeY);
		int new_w1 = (int)(N * reduceFactor);
		int new_h1 = (int)(H * reduceFactor);

		if (a.canPrint)
        {
			appendText("reduceFactor  ="+reduceFactor+"\n new_w1 = "+new_w1+"  new_h1 = "+new_h1+"\nlocalArray.Length = "+localArray.Length+"\n");
		}
		int[] localArray2 = new int[new_w1*new_h1];
		int[] localDivider = new int[new_w1 * new_h1];
		for (int i = 0; i < localDivider.Length; i++)
        {
			localArray2[i] = 0;
			localDivider[i] = 0;
		}
		try
		{
			// Each source cell goes to cell (x*factor, y*factor); with 0.5 every 2x2 block lands
			// in one cell. Indexes outside the new grid are dropped.
			for (int y = 0; y < H; y++)
			{
				for (int x = 0; x < N; x++)
				{
					int loc_1 = (int)(y * reduceFactor);
					int loc_2 = (int)(x * reduceFactor);
					if (loc_1 < new_h1 && loc_2 < new_w1 && loc_1 >= 0 && loc_2 >= 0)
					{
						localArray2[loc_2 + loc_1 * new_w1] += localArray[y * N + x];
						localDivider[loc_2 + loc_1 * new_w1]++;
					}
				}
			}
			// Sums become averages; cells hit once keep their value. When the factor exceeds 1,
			// the grid grows and cells no source reaches stay 0.
			for (int i = 0; i < localDivider.Length; i++)
			{
				if (localDivider[i] > 1) { localArray2[i] = localArray2[i] / localDivider[i]; }
			}
			if (a.canPrint) { print2D(localArray2, new_w1, new_h1); }
            if (normM == normM0)
            {
                a.abmInterface.entryPoint(1, 1, localArray2, new_h1, new_w1, 0);
            }
            else
            {
                a.abmInterface.entryPoint(3, 1, localArray2, new_h1, new_w1, 0);
            }
            appendText("Training End!\n");
            return true;
        }
		catch(Exception e)
        {
			appendText(e.ToString()+"\n");
		}

		return false;
	}

        //return true = yes
        private bool train_4_train()
        {
            if (a.canPrint) { appendText("4. train \n"); }
            int normM0 = 0;
            int normM1 = 1;
            int normM3 = 3;
            int[] localArray = a.imagePacket.normalization;
            int N = a.imagePacket.normalizationW;
            int H = a.imagePacket.normalizationH;

            if (localArray == null)
            { appendText("Neural Net train: neural input vector fails! \n"); return false; }

            int normM;
            if (a.abmnlabmdata.iB_autoSegment==0)
            {
                //segment size invali
                if ((a.abmnlabmdata.x00 == 0) && (a.abmnlabmdata.x11 == 0)
                && (a.abmnlabmdata.y00 == 0) && (a.abmnlabmdata.y11 == 0))
                {
                    normM = normM0; //train whole image
                }
                else
                {
                    if ((a.abmnlabmdata.x00 == 0) && (a.abmnlabmdata.x11 == a.abmnlabmdata.xw)
                        && (a.abmnlabmdata.y00 == 0) && (a.abmnlabmdata.y11 == a.abmnlabmdata.yh))
                    {
                        normM = normM0; //train whole image
                    }
                    else
                    {
                        normM = normM1; //train segment
                    }
                }
            }
            else
            {
                normM = normM3;
            }
            if (normM == normM0)
            {
                a.abmInterface.entryPoint(1, 1, localArray, H, N, 0);
            }
            else
            {
                a.abmInterface.entryPoint(3, 1, localArray, H, N, 0);
            }
            appendText("Training End!\n");
            return true;
        }


        /// <summary>
        /// Debug dump of the packet's normalization grid, row by row, printing 1 for values above
        /// 48 and 0 otherwise, after the grid and image sizes.
        /// </summary>
        private bool print2D()
        {
            int localIndex = 0;
            appendText("H = " + a.imagePacket.normalizationH + "\n");
            appendText("W = " + a.imagePacket.normalizationW + "\n");
            appendText("Height = " + a.imagePacket.imageOriginal.Height + "\n");
            appendText("Width = " + a.imagePacket.imageOriginal.Width + "\n");
            for (int y = 0; y < a.imagePacket.normalizationH; y++)
            {
                for (int x = 0; x < a.imagePacket.normalizationW; x++)
                {
                    if (a.imagePacket.normalization[localIndex++] > 48)
                        appendText("1");
                    else
                        appendText("0");
                }
                appendText("\n");
            }
            return true;
        }

        /// <summary>
        /// Same dump for any array; theArray must hold at least w*h values.
        /// </summary>
        private bool print2D(int[] theArray, int w, int h)
        {
            int localIndex = 0;
            appendText("H = " + h + "\n");
            appendText("W = " + w + "\n");
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    if (theArray[localIndex++] > 48)
                        appendText("1");
                    else
                        appendText("0");
                }
                appendText("\n");
            }
            return true;
        }

        /// <summary>
        /// Validates the segment and trains on the image packet already loaded, with codes 1 or 3.
        /// It does not load an image and does not change trained or canRetrain.
        /// </summary>
        private bool trainNeuralNetSeg()
        {
            int[] localArray = a.imagePacket.normalization;
            int N = a.imagePacket.normalizationW;
            int H = a.imagePacket.normalizationH;

            bool ret = train_3_getTrainingSegment();
            if (ret == false) { appendText("Training segment specification invalid!\n"); return ret; }

            int normM;
            int normM0 = 0;
            int normM1 = 1;
            int normM3 = 3;
            if (a.abmnlabmdata.iB_autoSegment==0)
            {
                if ((a.abmnlabmdata.x00 == 0) && (a.abmnlabmdata.x11 == 0)
                && (a.abmnlabmdata.y00 == 0) && (a.abmnlabmdata.y11 == 0))
                {
                    normM = normM0;
                }
                else
                {
                    if ((a.abmnlabmdata.x00 == 0) && (a.abmnlabmdata.x11 == a.abmnlabmdata.xw)
                    && (a.abmnlabmdata.y00 == 0) && (a.abmnlabmdata.y11 == a.abmnlabmdata.yh))
                    {
                        normM = normM0;
                    }
                    else
                    {
                        normM = normM1;
                    }
                }
            }
            else
            {
                normM = normM3;
            }
            if (normM == normM0)
            {
                a.abmInterface.entryPoint(1, 1, localArray, H, N, 0);
            }
            else
            {
                a.abmInterface.entryPoint(3, 1, localArray, H, N, 0);
            }
            appendText("Training End!\n");
            return true;
        }

        /// <summary>
        /// Retrain counterpart using codes 2 or 4. Like trainNeuralNetSeg, it leaves the trained
        /// flags untouched.
        /// </summary>
        private bool retrainNeuralNet()
        {
            int[] localArray = a.imagePacket.normalization;
            int N = a.imagePacket.normalizationW;
            int H = a.imagePacket.normalizationH;
            bool ret = train_3_getTrainingSegment();
            if (ret == false) { return ret; }

            int normM;
            int normM0 = 0;
            int normM1 = 1;
            int normM3 = 3;
            if (a.abmnlabmdata.iB_autoSegment==0)
            {
                if ((a.abmnlabmdata.x00 == 0) && (a.abmnlabmdata.x11 == 0)
                    && (a.abmnlabmdata.y00 == 0) && (a.abmnlabmdata.y11 == 0))
                {
                    normM = normM0;
                }
                else
                {
                    if ((a.abmnlabmdata.x00 == 0) && (a.abmnlabmdata.x11 == a.abmnlabmdata.xw)
                        && (a.abmnlabmdata.y00 == 0) && (a.abmnlabmdata.y11 == a.abmnlabmdata.yh))
                    {
                        normM = normM0;//train whole image
                    }
                    else
                    {
                        normM = normM1;//train segment
                    }
                }
            }
            else
            {
                normM = normM3;//auto segment
            }
            if (normM == normM0)
            {
                a.abmInterface.entryPoint(2, 1, localArray, H, N, 0);
            }
            else
            {
                a.abmInterface.entryPoint(4, 1, localArray, H, N, 0);
            }
            appendText("Retraining End!\n");

            return true;
        }


        /// <summary>
        /// Both output helpers forward to the layer's f object.
        /// </summary>
        private void setText(string s)
        {
            a.f.setText(s);
        }

        private void appendText(string s)
        {
            a.f.appendText(s);
        }

        /// <summary>
        /// Same chain as train(Bitmap), but when canPrint is set it dumps the normalization grid,
        /// and it trains through the rescaling step against the given search size.
        /// </summary>
        public bool train(Bitmap bImg, int searchImageSizeX, int seatrchImageSizeY)
        {
            try
            {

                bool ret = train_1_init();
                if (ret == false) { return false; }
                ret = train_2_check(bImg);
                if (ret == false) { return false; }
                ret = train_3_getTrainingSegment();
                if (ret == false) { appendText("Invalid Segment!\n"); return ret; }
                if (a.canPrint) { print2D(); }

                ret = train_4_train(searchImageSizeX, seatrchImageSizeY);
                canRetrain = ret;
                trained = ret;
            }
            catch (Exception e)
            {
                appendText(e.ToString());
            }
            return trained;
        }


        /// <summary>
        /// Sets the segment from x, y, w and h with the bitmap's size, then delegates to the
        /// search-size overload.
        /// </summary>
        public bool train(Bitmap bImg, int x, int y, int w, int h, int searchImageSizeX, int seatrchImageSizeY)
        {
            a.setSegmentX(x, bImg.Width);
            a.setSegmentY(y, bImg.Height);
            a.setSegmentXlength(w, bImg.Width);
            a.setSegmentYLength(h, bImg.Height);
            return train(bImg, searchImageSizeX, seatrchImageSizeY);
        }

    }
}
