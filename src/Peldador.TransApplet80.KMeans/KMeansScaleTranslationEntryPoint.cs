/*
 * Public entry point to a feature extractor that scans rectangles of an image. Callers load
 * attribute files into a KAttributor, supply an image and a list of rectangles, then ask either
 * for the best-scoring attributes or for the attributes of every rectangle. Nearly every call
 * forwards to one KMeansScaleTranslationEntryPointLayer, which holds the image, the rectangle
 * list, the results and the accumulated message text; the getters return that layer's fields
 * directly. A working order is loadKMeansFile or setFeatureEngineeringFolder, then setImage and
 * setRectangleList, then getMaxAttributes or getRawAttributesList, and only after that the result
 * getters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Peldador.TransApplet80.EntryPoint80;

namespace Peldador.TransApplet80.KMeans
{
    /// <summary>
    /// Covers only image and rectangle setup plus the two extraction calls; loading and the result
    /// getters exist only on the class.
    /// </summary>
    public interface I_KMeansScaleTranslationEntryPoint
    {
        bool setImage(Bitmap bmp);
        bool setRectangleList(int cutEdge0_nocut1);
        bool setRectangleList(List<Rectangle> myList1);
        bool setScale(int numberOfScales1);
        bool setTranslation(int step1);
        List<int[]> getRawAttributesList();
        List<int> getSumList();
        int[] getMaxAttributes();
    }



    //Scale Translation process changds 3 basic parameters through 3 basic for-loop to handle a image array
    //KMeansAttributes takes this array to compute the images attributes


    public class KMeansScaleTranslationEntryPoint : I_KMeansScaleTranslationEntryPoint
    {
        internal Peldador.TransApplet80.EntryPoint80.EntryPoint80 script;

        KMeansScaleTranslationEntryPointLayer kMeansScaleTranslationEntryPointLayer;


        /// <summary>
        /// Only a successful loadKMeansFile sets this to true, and nothing here sets it back to
        /// false.
        /// </summary>
        internal bool loadFile = false;
        /// <summary>
        /// Shared with the layer, which calls getKAttributesBinary on it once per rectangle.
        /// </summary>
        internal KAttributor kAttributor = new KAttributor();

        
        /// <summary>
        /// Constructor
        /// </summary>
        public KMeansScaleTranslationEntryPoint(Peldador.TransApplet80.EntryPoint80.EntryPoint80 script1)
        {
            script = script1;
            // This must come after the assignment of script, because the layer's data constructor
            // reads script from this object to build its ImageToNormalRepresentation.
            kMeansScaleTranslationEntryPointLayer = new KMeansScaleTranslationEntryPointLayer(this);
        }//End of constructor







        public int getNumberOfFeatures()
        {
            return kAttributor.getN();
        }


        public bool isFeatureLoaded()
        {
            return loadFile;
        }

        public bool setFeatureEngineeringFolder(string sFolder1)  //Will try to open the file
        {
            bool b1 = Directory.Exists(sFolder1);
            // A missing folder returns false before any file is checked.
            if (!b1) return false;

            // Counts consecutively numbered files f0.txt, f1.txt and so on, stopping at the first
            // missing number. With f0 to f4 and f6 present, i ends at 5 and f6 is ignored.
            int i = 0;
            string sFile = Path.Combine(sFolder1, "f" + i + ".txt");
            while (File.Exists(sFile))
            {
                i++;
                sFile = Path.Combine(sFolder1, "f" + i + ".txt");
            }//End of while

            return setFeatureEngineeringFolder(i, sFolder1);
        }

        /// <summary>
        /// The given count is used as it stands; no files are counted here.
        /// </summary>
        public bool setFeatureEngineeringFolder(int numberOfAttributes, string kMeansFolder)  //Will not try to open the file
        {
            return loadKMeansFile(numberOfAttributes, kMeansFolder);
        }


        /// <summary>
        /// True if found the file.
        /// </summary>
        public bool loadKMeansFile(int numberOfAttributes, string kMeansFolder)
        {
            // Messages are appended to the layer's message, never replaced, so repeated loads pile
            // up text until an extraction call resets it.
            try
            {

                // setN runs before setInputFolder; either one returning false ends the load and
                // leaves loadFile as it was.
                bool b1 = kAttributor.setN(numberOfAttributes);
                if (b1 == false)
                {
                    kMeansScaleTranslationEntryPointLayer.message = kMeansScaleTranslationEntryPointLayer.message + kAttributor.getMessage();
                    return false;
                }

                b1 = kAttributor.setInputFolder(kMeansFolder);
                if (b1 == false)
                {
                    kMeansScaleTranslationEntryPointLayer.message = kMeansScaleTranslationEntryPointLayer.message + kAttributor.getMessage();
                    return false;
                }

                loadFile = true;
                kMeansScaleTranslationEntryPointLayer.message = kMeansScaleTranslationEntryPointLayer.message + "Attributes loaded\n";
                return true;
            }
            catch (Exception e1)
            {
                kMeansScaleTranslationEntryPointLayer.message = kMeansScaleTranslationEntryPointLayer.message + e1.ToString();
                return false;
            }

        }


        /// <summary>
        /// Accumulated text from loading, image conversion and extraction, all held by the layer.
        /// </summary>
        public string getMessage()
        {
            return kMeansScaleTranslationEntryPointLayer.message;
        }


        public bool setImage(Bitmap bmp)
        {
            return kMeansScaleTranslationEntryPointLayer.setImage(bmp);
        }


        public bool setRectangleList(int cutEdge0_nocut1)
        {
            // Replaces the rectangle list with one built by the layer's ScaleTranslationLoop and
            // returns true.
            kMeansScaleTranslationEntryPointLayer.myList = kMeansScaleTranslationEntryPointLayer.scaleTranslationLoop.getList(cutEdge0_nocut1);
            return true;

        }

        public bool setRectangleList(List<Rectangle> myList1)
        {
            // Stores the caller's list object itself, so later changes to it affect the next
            // extraction.
            kMeansScaleTranslationEntryPointLayer.myList = myList1;
            return true;

        }


        public string toStringOriginal()
        {
            return kMeansScaleTranslationEntryPointLayer.toStringOriginal();
        }


        public bool setScale(int numberOfScales1)
        {
            return kMeansScaleTranslationEntryPointLayer.setScale(numberOfScales1);
        }

        public bool setTranslation(int step1)
        {
            return kMeansScaleTranslationEntryPointLayer.setTranslation(step1);

        }


        public List<int[]> getRawAttributesList()
        {

            return kMeansScaleTranslationEntryPointLayer.getRawAttributesList();
        }


        public List<int> getSumList()
        {
            // This is the same list object the layer fills. It is null until getRawAttributesList
            // gets past its input checks, and each later run creates a new list, so a reference
            // taken earlier keeps the old contents.
            return kMeansScaleTranslationEntryPointLayer.sumList;
        }


        public List<int> getXList()
        {
            return kMeansScaleTranslationEntryPointLayer.xList;
        }

        public List<int> getYList()
        {
            return kMeansScaleTranslationEntryPointLayer.yList;
        }

        public List<int> getWList()
        {
            return kMeansScaleTranslationEntryPointLayer.wList;
        }

        public List<int> getHList()
        {
            return kMeansScaleTranslationEntryPointLayer.hList;

        }

        public int getOriginalSum()
        {
            // Count of positive pixels in the binarized image, set by setImage; -1 until an image
            // has been converted.
            return kMeansScaleTranslationEntryPointLayer.OriginalSum;

        }



        public int[] getMaxAttributes()
        {
            // Runs the full scan over every rectangle on each call; getRectangle, getMaxSum and
            // getType report the outcome of the most recent run.
            return kMeansScaleTranslationEntryPointLayer.getRawAttributes();
        }

        
        public string getImageArrays()
        {
            // Debug text showing every extracted rectangle array with its count of positive
            // entries.
            return kMeansScaleTranslationEntryPointLayer.getImageArrays();
        }



        public Rectangle getRectangle()
        {
            return kMeansScaleTranslationEntryPointLayer.maxRectangle;
        }

        public int getMaxSum()
        {
            return kMeansScaleTranslationEntryPointLayer.maxSum;
        }

        public int getType()
        {
            return kMeansScaleTranslationEntryPointLayer.maxType;
        }





    }//End of class
}//End of namespace
