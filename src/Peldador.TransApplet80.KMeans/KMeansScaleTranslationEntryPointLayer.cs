/*
 * Holds the state and the scanning loops behind KMeansScaleTranslationEntryPoint, split into three
 * layered classes. The data class holds the shared fields, the low class binarizes the input image
 * and counts pixels, and the top class walks the rectangle list. For each rectangle,
 * ScaleTranslationArray extracts a sub-array of the binary image and the entry point's KAttributor
 * turns it into attribute counts. Then either GetScore ranks it (getRawAttributes), or the counts
 * are collected with the rectangle's position and size (getRawAttributesList). setImage must run
 * before either loop so that b1Array, W and H exist, and most steps report problems through the
 * shared message string and return null or false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Peldador.TransApplet80.EntryPoint80;
using Peldador.TransApplet80.ImageToNormalRepresentation;



namespace Peldador.TransApplet80.KMeans
{
    /// <summary>
    /// Fields shared by all three layers; the entry point reaches them through the top layer.
    /// </summary>
    class KMeansScaleTranslationEntryPointLayerData
    {

        internal KMeansScaleTranslationEntryPoint kMeansScaleTranslationEntryPoint = null;

        internal Rectangle maxRectangle;
        internal ImageToNormalRepresentation.ImageToNormalRepresentation imageToNormalRepresentation = null;


        internal KMeansScaleTranslationEntryPointLayerData(KMeansScaleTranslationEntryPoint kMeansScaleTranslationEntryPoint1)
        {
            kMeansScaleTranslationEntryPoint = kMeansScaleTranslationEntryPoint1;
            imageToNormalRepresentation = new ImageToNormalRepresentation.ImageToNormalRepresentation
                (kMeansScaleTranslationEntryPoint.script);
        }//End of constructor




        /// <summary>
        /// When true, the two attribute loops also log each extracted array in full.
        /// </summary>
        internal bool canPrint = false;
        internal string message = "";
        internal Bitmap bInput = null;
        /// <summary>
        /// Binary signature of bInput in row-major order with W values per row; null until setImage
        /// succeeds.
        /// </summary>
        internal int[] b1Array = null;
        internal int OriginalSum = -1;

        internal int numberOfScales = 5;
        internal int translationStep = 2;

        /// <summary>
        /// Attributes of the rectangle currently being processed; after a loop it holds the last
        /// rectangle's attributes, not the winner's.
        /// </summary>
        internal int[] theAttributes = null;
        /// <summary>
        /// Width of original image (bInput)
        /// </summary>
        internal int W = 100;

        
        /// <summary>
        /// Height of original image (bInput)
        /// </summary>
        internal int H = 100;


        internal int fromW = 100;
        internal int fromH = 100;

        /// <summary>
        /// Results of the last getRawAttributes run: the winning rectangle's value sum and its
        /// GetScore range position (0 to 6).
        /// </summary>
        internal int maxSum = 0;
        internal int maxType = 0;

        

        /// <summary>
        /// The rectangle list scanned by every loop; it must be non-null, and for the two attribute
        /// loops non-empty.
        /// </summary>
        internal List<Rectangle> myList = null;
        /// <summary>
        /// Supplies the generated rectangle lists used by setRectangleList(int).
        /// </summary>
        internal ScaleTranslationLoop scaleTranslationLoop = new ScaleTranslationLoop();
        internal ScaleTranslationArray scaleTranslationArray =
            new ScaleTranslationArray();  //Helper for 3 basic arrays

    }//End of class




    class KMeansScaleTranslationEntryPointLayerLow : KMeansScaleTranslationEntryPointLayerData
    {
        internal Helper helper = new Helper();
        internal GetScore getScore = new GetScore();
        

        internal KMeansScaleTranslationEntryPointLayerLow(KMeansScaleTranslationEntryPoint kMeansScaleTranslationEntryPoint1) :
            
            base(kMeansScaleTranslationEntryPoint1)
        { }


        internal bool getBinaryArray()
        {
            try
            {

                // Returns false without touching message when no image is stored.
                if (bInput == null) return false;  //Not set yet, no error

                b1Array = null;  //Reset size
                // b1Array was cleared first, so if the converter throws it stays null and the
                // catch replaces message with the exception text; W and H keep their previous
                // values.
                b1Array = imageToNormalRepresentation.getSignatureBinary(bInput);
                // W and H come from the converter; later loops and toStringOriginal use them to
                // lay b1Array out in rows.
                W = imageToNormalRepresentation.getW();
                H = imageToNormalRepresentation.getH();

                OriginalSum = 0;
                // Counts positive entries rather than adding them: {0, 1, 1, 0} gives 2.
                for (int i = 0; i < b1Array.Length; i++)  //Get sum
                {
                    if (b1Array[i] > 0) OriginalSum++;
                }

                return true;
            }//End of try
            catch (Exception e1)
            {
                message = e1.ToString();
                return false;
            }
        }


        /// <summary>
        /// Counts entries above zero; a null array throws inside the try and yields -1.
        /// </summary>
        internal int getSum(int[] a)   //Handle for normal sum
        {
            try
            {
                int s = 0;
                for (int i = 0; i < a.Length; i++)
                {
                    if (a[i] > 0) s++;
                }
                return s;
            }
            catch
            {
                return -1;
            }
        }//End of method


        internal string toStringOriginal()
        {
            try
            {
                if (b1Array == null) return null;

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < b1Array.Length; i++)
                {
                    sb.Append("" + b1Array[i]);
                    // A row ends after every W values, so with W = 3 and six values the output has
                    // two rows, followed by a line with W and H.
                    if (i % W == (W - 1)) sb.Append("\n");
                }

                sb.Append(W + "  " + H + "\n");
                return sb.ToString();
            }//End of try

            catch (Exception e1)
            {
                message = e1.ToString();
                return null;
            }

        }//End of method

    } //End of class






    /// <summary>
    /// Adds the rectangle loops; each loop reuses tmpArray and theAttributes as scratch fields for
    /// the current rectangle.
    /// </summary>
    class KMeansScaleTranslationEntryPointLayer : KMeansScaleTranslationEntryPointLayerLow
    {
        /// <summary>
        /// Parallel to sumList, xList, yList, wList and hList: after getRawAttributesList, index i
        /// of each list describes myList[i].
        /// </summary>
        List<int[]> attributeList = null;  //Not dispalyed, just returned to front layer
        internal List<int> sumList = null;
        internal List<int> xList = null;
        internal List<int> yList = null;
        internal List<int> wList = null;
        internal List<int> hList = null;

        int[] tmpArray = null;
        
        internal KMeansScaleTranslationEntryPointLayer(KMeansScaleTranslationEntryPoint kMeansScaleTranslationEntryPoint1)
            : base(kMeansScaleTranslationEntryPoint1)  { }



        internal bool setImage(Bitmap bmp)
        {
            // A null bitmap is rejected before bInput changes.
            if (bmp == null) return false;

            bInput = bmp;
            
            // The stored image is binarized at once, and the result of that conversion is the
            // return value.
            return getBinaryArray();
        }


        internal bool setScale(int numberOfScales1)
        {
            // Values below 1 are refused and leave the previous setting in place.
            if (numberOfScales1 < 1) return false;
            numberOfScales = numberOfScales1;
            return true;
        }

        internal bool setTranslation(int step1)
        {

            if (step1 < 1) return false;
            translationStep = step1;
            return true;
        }

        






        internal int[] getRawAttributes()  //Middle level
        {
            
            try  //try6
            {

                // The checks run in this order and stop at the first failure; the first replaces
                // message while the others append to it.
                if (myList == null)
                {
                    message = imageToNormalRepresentation.getMessage() + "No rec list!\n";
                    return null;
                }

                if (b1Array == null)
                {
                    message = message + imageToNormalRepresentation.getMessage() + "\n";
                    return null;
                }

                if (myList.Count == 0)
                {
                    message = message + imageToNormalRepresentation.getMessage() + "No rec list!\n";
                    return null;
                }

                //Can do

                message = "";
                //maxx sum algorithm

                int originalW, originalH, targetW, targetH;

                // The source and target sizes passed to getArray are both the image's own W and H,
                // and getArrayString below reads W*H entries from each result.
                originalW = W;
                originalH = H;

                targetW = W;
                targetH = H;


                // Reset so an earlier run's results cannot carry over; an early return later still
                // leaves whatever the loop had reached.
                maxSum = 0;
                maxType = 0;

                int[] maxAttributes = null;
                maxRectangle = new Rectangle(0, 0, 100, 100);
                float maxScoreForScale = 0; //Must be positive


                for (int i = 0; i < myList.Count; i++)
                {
                    message += i + "\t" + myList[i].ToString() + "\n";


                    //Get image array
                    tmpArray = null; //Clear
                    tmpArray = scaleTranslationArray.getArray(b1Array, myList[i], originalW, originalH, targetW, targetH);  //Transformed a[200-300] large image into b[0-19] image array
                    // A null result stops the whole scan and returns null, discarding the
                    // rectangles already scored.
                    if (tmpArray == null)
                    {
                        message = message + scaleTranslationArray.getMessage() + "\n";
                        return null;
                    }

                    // getArrayString reads W*H entries, so tmpArray must be at least that long;
                    // otherwise the exception is caught below and replaces message.
                    if (canPrint == true) message += getArrayString(tmpArray, new Rectangle(0, 0, W, H), "");

                    
                    theAttributes = null;  //clear
                    theAttributes = kMeansScaleTranslationEntryPoint.kAttributor.getKAttributesBinary(tmpArray);

                    // A null result means KAttributor could not produce attributes, usually
                    // because no attribute files were loaded; the scan stops with KAttributor's
                    // message appended.
                    if (theAttributes == null)
                    {
                        message += kMeansScaleTranslationEntryPoint.kAttributor.getMessage();
                        return null;
                    }


                    // Sized once from the first rectangle's attributes; a later, longer attribute
                    // array would throw in the copy loops and end in the catch below.
                    if (maxAttributes == null) maxAttributes = new int[theAttributes.Length];
               
                    //Handles for the sum of the array in the current range
                    int arraySum = helper.sum(tmpArray);

                    //Handles for getting the max score according to array sum
                    float currentScore = getScore.start(arraySum, theAttributes);

                    // The first rectangle seeds the maximum whatever its score. Its sum comes from
                    // helper.sum, which adds values; that equals the positive-entry count that
                    // getRawAttributesList uses only when entries are 0 or 1.
                    if (i == 0)
                    {
                        maxScoreForScale = currentScore;
                        maxRectangle = myList[i];
                        // getScore.maxType is the range position that start just computed for this
                        // rectangle, so it must be read after start.
                        maxType = getScore.maxType;
                        maxSum = arraySum;

                        // Copied element by element rather than keeping the reference, so the
                        // winner's values stay fixed however later attribute arrays are produced.
                        for (int k = 0; k < theAttributes.Length; k++)
                        {
                            maxAttributes[k] = theAttributes[k];
                        }
                    }


                    // Strictly greater only, so ties keep the earlier rectangle: scores 3.2, 5.0,
                    // 5.0 select index 1. On the first pass this test is false because the score
                    // equals itself.
                    if (maxScoreForScale < currentScore)
                    {
                        maxScoreForScale = currentScore;
                        maxRectangle = myList[i];
                        maxType = getScore.maxType;
                        maxSum = arraySum;
                        for (int k = 0; k < theAttributes.Length; k++)
                        {
                            maxAttributes[k] = theAttributes[k];
                        }
                    }

             



                    ////////////////
                    string s = getScore.message;
                    // The per-rectangle log starts with GetScore's seven range scores, then lists
                    // this rectangle's attributes and the running best.
                    for (int k = 0; k < theAttributes.Length; k++)
                    {
                        s = s + theAttributes[k] + " ";
                    }
                    s = s + "\n";

                    s = s + "Current = " + currentScore + "\n";
                    s = s + "Max = " + maxScoreForScale + "\n";
                    s = s + "MaxType = " + maxType + "\n";
                    s = s + "\n\n";

                  
                    message = message + s;
                    ///////////////

                }//End of for i

                // The winner's attributes end the log; after a non-empty list has been fully
                // processed, maxAttributes is always non-null here.
                for (int k = 0; k < maxAttributes.Length; k++)
                {
                    message = message + maxAttributes[k] + " ";
                }
                return maxAttributes;
            }//End of try6

            

            catch (Exception e1)
            {
                // Any exception replaces the whole log with its text.
                message = e1.ToString();
                return null;
            }
            

        }//End of method





        internal List<int[]> getRawAttributesList()  //Middle level
        {


            try  //try6
            {

                // Unlike getRawAttributes, each failed check here replaces message instead of
                // appending to it.
                if (myList == null)
                {
                    message = imageToNormalRepresentation.getMessage() + "No rec list!\n";
                    return null;
                }

                if (b1Array == null)
                {
                    message = imageToNormalRepresentation.getMessage() + "\n";
                    return null;
                }

                if (myList == null)
                {
                    message = imageToNormalRepresentation.getMessage() + "No rec list!\n";
                    return null;
                }

                if (myList.Count == 0)
                {
                    message = imageToNormalRepresentation.getMessage() + "No rec list!\n";
                    return null;
                }

                //Can do

                message = "";

                int originalW, originalH, targetW, targetH;

                originalW = W;
                originalH = H;

                targetW = W;
                targetH = H;


                // All six lists are recreated on each run so that their indices line up with
                // myList; references handed out after an earlier run keep their old contents.
                attributeList = null;
                attributeList = new List<int[]>();

                sumList = null;
                sumList = new List<int>();

                xList = null;
                xList = new List<int>();

                yList = null;
                yList = new List<int>();

                wList = null;
                wList = new List<int>();

                hList = null;
                hList = new List<int>();

                for (int i = 0; i < myList.Count; i++)
                {
                    message += i + "\t" + myList[i].ToString() + "\n";


                    //Get image array
                    tmpArray = null; //Clear
                    tmpArray = scaleTranslationArray.getArray(b1Array, myList[i], originalW, originalH, targetW, targetH);  //Transformed a[200-300] large image into b[0-19] image array
                    // Returning null here leaves the lists holding the rectangles processed so
                    // far.
                    if (tmpArray == null)
                    {
                        message = message + scaleTranslationArray.getMessage() + "\n";
                        return null;
                    }

                    if (canPrint == true) message += getArrayString(tmpArray, new Rectangle(0, 0, W, H), "");

                    //Get Sum
                    int sum = getSum(tmpArray);

                    //Get Attributes
                    theAttributes = null;  //clear
                    theAttributes = kMeansScaleTranslationEntryPoint.kAttributor.getKAttributesBinary(tmpArray);

                    if (theAttributes == null)
                    {
                        message += kMeansScaleTranslationEntryPoint.kAttributor.getMessage();
                        return null;

                    }



                    // Stores the returned attribute array itself, not a copy.
                    attributeList.Add(theAttributes);
                    sumList.Add(sum);

                    
                    // Position and size are taken straight from the rectangle, not from the
                    // extracted array.
                    xList.Add(myList[i].X);
                    yList.Add(myList[i].Y);
                    wList.Add(myList[i].Width);
                    hList.Add(myList[i].Height);


                }//End of for i


                return attributeList;


            }

            catch (Exception e1)
            {
                message = e1.ToString();
                return null;
            }

        }//End of method






        /// <summary>
        /// Without threshold.  For debugging threshold only.
        /// </summary>
        internal string getImageArrays()
        {
            // Unlike the attribute loops, this has no empty-list check and no try block: an empty
            // list returns an empty string, and an exception from getArrayString reaches the
            // caller.
            if (myList == null)
            {
                message = imageToNormalRepresentation.getMessage() + "No rec list!\n";
                return null;
            }

            if (b1Array == null)
            {
                message = message + imageToNormalRepresentation.getMessage() + "\n";
                return null;
            }
            //Can do

            message = "";

            int originalW, originalH, targetW, targetH;

            originalW = W;
            originalH = H;

            targetW = W;
            targetH = H;





            for (int i = 0; i < myList.Count; i++)
            {
                message += i + "\t" + myList[i].ToString() + "\n";


                //Get image array
                tmpArray = null; //Clear
                tmpArray = scaleTranslationArray.getArray(b1Array, myList[i], originalW, originalH, targetW, targetH);  //Transformed a[200-300] large image into b[0-19] image array
                if (tmpArray == null)
                {
                    message = message + scaleTranslationArray.getMessage() + "\n";
                    return null;
                }

                // Printed whether or not canPrint is set, followed by the count of positive
                // entries in the array.
                message += getArrayString(tmpArray, new Rectangle(0, 0, W, H), "");
                message += getSum(tmpArray) + "\n";


            }//End of for i


            // The debug text is both kept in message and returned.
            return message;


        }//End of method








        /// <summary>
        /// Formats aArray as r.Height rows of r.Width values; r.X and r.Y are ignored, and aArray
        /// must hold at least Width*Height entries.
        /// </summary>
        private string getArrayString(int[] aArray, Rectangle r, string blankSpace)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < r.Height; i++)
            {
                for (int j = 0; j < r.Width; j++)
                {
                    // Indexing is row-major: with width 3, row 1, column 2 reads index 1*3+2 = 5.
                    // Each value is followed by blankSpace and each row by a newline.
                    sb.Append(aArray[i * r.Width + j] + blankSpace);

                }
                sb.Append("\n");
            }
            return sb.ToString();


        }
    }//End of class
}//End of namespace
