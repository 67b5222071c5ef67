/*
 * Turns each segment that the KMeans base class finds in one image into an ImageSignature80
 * record. setImage(path) must come first: it loads the bitmap, records the directory, the file
 * name and the extension-less ID, and passes the bitmap to the base class. getImageSignatureList
 * then reads per-segment attribute arrays, sums and x/y/w/h lists from the base. It builds one
 * signature per segment with the sum first and the attributes after it, and may zero small
 * attributes. Each signature gets the image path and a position-based ID, and failures store
 * exception text in message.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;

using ims = Peldador.TransApplet80.ImageSignature80;


namespace Peldador.TransApplet80.ImageSegmentSignatureFilterDL
{
    public interface I_ImageSegmentSignatureFilterDL
    {
        List<ims.ImageSignature80> getImageSignatureList();
    }
    public class ImageSegmentSignatureFilterDL :
        Peldador.TransApplet80.KMeans.KMeansScaleTranslationEntryPoint
    {
        //######################################################################
        // basic configuration

        public int cutEdge0_nocut1 = 0;
        public int ImageSignatureType = 0; // 0: No threshold filtering; 1: 0-or-nonzero filtering; 
                                           // 2: threshold-random digit filtering
        public int ImageSignatureThreshold = 40;


        //######################################################################
        private string message = "";
        /// <summary>
        /// These lists are filled on each getImageSignatureList call and read in parallel by
        /// segment index i.
        /// </summary>
        private List<int[]> attributeList = null;
        private List<int> sumList = null;
        private List<int> xList = null;
        private List<int> yList = null;
        private List<int> wList = null;
        private List<int> hList = null;

        private List<ims.ImageSignature80> imageSignatureList = null;
        private ims.ImageSignature80 theSignature = null;
        private Bitmap bmp = null;
        private string sPath = "";
        private string sFileName = "";
        private string sID = "";
        private string sX = "";
        private string sY = "";
        private string sW = "";
        private string sH = "";

        internal BasicFunction basic = new BasicFunction();



        //######################################################################
        public ImageSegmentSignatureFilterDL(
            Peldador.TransApplet80.EntryPoint80.EntryPoint80 script1
            ) : base(script1)
        {
            // Field initializers run before the base constructor and this body, so this always
            // passes the initial 0; changing cutEdge0_nocut1 afterwards does not repeat this call.
            base.setRectangleList(cutEdge0_nocut1);

        }
        //######################################################################
        //
        //######################################################################
        public string getMessage()
        {
            // Holds the last error text; a later successful call does not clear it.
            return message;
        }
        //######################################################################
        //
        public bool setImageSignatureType(int ity)
        {
            // Any int is accepted; every value other than 0 and 1 selects threshold filtering.
            ImageSignatureType = ity;
            return true;
        }
        //######################################################################
        //
        public int getImageSignatureType()
        {
            return ImageSignatureType;
        }


        //######################################################################
        //
        //######################################################################
        public bool setImage(string localPath)
        {
            if (!File.Exists(localPath))
                return false;

            try
            {
                bmp = null;
                // FromFile throws on unreadable or unsupported files, and a non-Bitmap image fails
                // the cast; the catch turns either into message and false.
                bmp = (Bitmap)System.Drawing.Image.FromFile(localPath);

                sPath = basic.getDirectory(localPath);
                sFileName = basic.getFileName(localPath);
                sID = basic.getIDFromFileName(sFileName);

                sX = "0";
                sY = "0";
                sW = "0";
                sH = "0";

                bool b = setImage(bmp);
                // The bitmap is disposed as soon as the base overload returns, so the base must
                // have finished with it by then.
                bmp.Dispose();
                return b;
            }
            catch (Exception c0)
            {
                message = c0.ToString();
                return false;
            }    

           
        }
        //######################################################################
        //
        //######################################################################
        public List<ims.ImageSignature80> getImageSignatureList()
        {

            //#################################################
            try
            {

                attributeList = null;
                // A null result means the base step failed, and its message is copied here for
                // getMessage.
                attributeList = getRawAttributesList();
                if (attributeList == null)
                {
                    message = base.getMessage() ;
                    return null;
                }

                sumList = null;
                sumList = getSumList();

                xList = null;
                xList = getXList();

                yList = null;
                yList = getYList();

                wList = null;
                wList = getWList();

                hList = null;
                hList = getHList();

                // Index i pairs each attribute array with its sum; a count mismatch returns null
                // without setting message.
                if( attributeList.Count != sumList.Count)
                    return null;

                if (attributeList == null)
                {
                    message = "Error : " + getMessage() + "\n";
                    return null;
                }

                //#################################################

                imageSignatureList = null;
                // A new list is built on each call, so a list returned earlier is not changed.
                imageSignatureList = new List<ims.ImageSignature80>();

                for (int i = 0; i < attributeList.Count; i++)
                {
                    int[] ss = attributeList[i];
                    theSignature = null;

                    // Slot 0 holds the segment sum and slot k holds attribute k-1, so 3 attributes
                    // give a signature of length 4.
                    int s = ss.Length + 1;
                    theSignature = new ims.ImageSignature80(s);

                    theSignature.setSignature_Element_Index(sumList[i], 0);
                    for (int k = 1; k < s; k++)
                    {
                        if (ImageSignatureType == 0)
                            theSignature.setSignature_Element_Index(ss[k - 1], k);
                        else
                        {
                            if (ImageSignatureType == 1)
                            {
                                // Only positive values survive: attributes [5, 0, -2] are stored
                                // as 5, 0, 0.
                                if (ss[k - 1] > 0)
                                    theSignature.setSignature_Element_Index(ss[k - 1], k);
                                else
                                    theSignature.setSignature_Element_Index(0, k);
                            }
                            else
                            {
                                // Only values strictly above the threshold survive: with 40, an
                                // attribute of 40 becomes 0 and 41 stays.
                                if (ss[k - 1] > ImageSignatureThreshold)
                                    theSignature.setSignature_Element_Index(ss[k - 1], k);
                                else
                                    theSignature.setSignature_Element_Index(0, k);
                            }
                        }

                    }
                    // Image ID "scan" with x 10, y 20, w 30 and h 40 gives "scan_10_20_30_40", so
                    // segments of one image get distinct IDs when their rectangles differ.
                    string theID = sID + "_" + xList[i] + "_" + yList[i]
                        + "_" + wList[i] + "_" + hList[i];
                    theSignature.setStatus(1);
                    theSignature.setImagePath(sPath);
                    theSignature.setImageName(sFileName);
                    theSignature.setID(theID);

                    // Each coordinate is stored as text by concatenating it with an empty string.
                    theSignature.setImageX(xList[i] + "");
                    theSignature.setImageY(yList[i] + "");
                    theSignature.setImageW(wList[i] + "");
                    theSignature.setImageH(hList[i] + "");

                    // Signatures keep the base lists' segment order.
                    imageSignatureList.Add(theSignature);


                }
                //#################################################
                return imageSignatureList;
            }
            catch (Exception d4)
            {
                // Any exception drops the partly built list and returns null, with the exception
                // text left in message.
                message = d4.ToString();
                return null;
            }

        }
        //#################################################
        //
        //#################################################

    }
}
