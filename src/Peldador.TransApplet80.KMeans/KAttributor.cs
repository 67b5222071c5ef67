/*
 * Turns an integer array into an attribute array by way of a KMeansAttributor, with a public
 * facade passing every call to a layer object that holds all the state. That layer is built as a
 * chain of three classes: plain data fields, a file-existence check, and the operations. setN must
 * come before setInputFolder, because the folder step checks N numbered files and passes N and the
 * folder to setMean. setArray, getKAttributesBinary and getKAttributes call startSingle in binary
 * or non-binary mode and keep the result for getTemplateElement. Failures return false or null and
 * leave text in message.
 */
using System;

namespace Peldador.TransApplet80.KMeans
{
    public class KAttributor : I_KAttributor
    {
        /// <summary>
        /// Each facade owns one layer, so N, the folder, the last result and the message are shared
        /// by all calls on that instance.
        /// </summary>
        KAttributorLayer kAttributorLayer = new KAttributorLayer();
        public bool setN(int N1)
        {
            return kAttributorLayer.setN(N1);
        }
        public int getN()
        {
            return kAttributorLayer.N;
        }

        public bool setInputFolder(String f1)
        {

            return kAttributorLayer.setInputFolder(f1);
        }

        public bool setArray(int[] singleRawData1)
        {
            return kAttributorLayer.setArray(singleRawData1);
        }

        /// <summary>
        /// Gives -1 when no result is stored yet or i is out of range; for a 5-element result, i =
        /// 5 gives -1.
        /// </summary>
        public int getTemplateElement(int i)
        {
            if (kAttributorLayer.singleAttribute == null) return -1;
            if (i < 0) return -1;
            if (i >= kAttributorLayer.singleAttribute.Length) return -1;

           return kAttributorLayer.singleAttribute[i];
       }

        public int[] getKAttributesBinary(int[] singleRawData)
        {
            return kAttributorLayer.getKAttributesBinary(singleRawData);
        }

        public int[] getKAttributes(int[] singleRawData)
        {
            return kAttributorLayer.getKAttributes(singleRawData);
        }

        public int getFeatureW()
        {
            return kAttributorLayer.kMeansAttributor.getFeatureW();
        }

        public int getFeatureH()
        {
            return kAttributorLayer.kMeansAttributor.getFeatureH();
        }
        public string getMessage()
        {
            return kAttributorLayer.message;
        }
    }

    /// <summary>
    /// With the default N of 0, checkFiles loops zero times and reports success.
    /// </summary>
    class KAttributorLayerData
    {
        internal int N = 0;
        internal String folderName = "";
        internal int[] singleRawData = null;
        internal int[] singleAttribute = null;
        internal int[] singleAttributeThreshold = null;
        internal String message = "";
    }

    class KAttributorLayerLow : KAttributorLayerData
    {
        internal bool checkFiles()
        {
            for (int i = 0; i < N; i++)
            {
                // Files must be named f0.txt up to f(N-1).txt; for N = 3 that is f0, f1 and f2,
                // and the first missing one stops the loop and is named in message.
                String fileName = System.IO.Path.Combine(folderName, "f" + i + ".txt");
                bool flag = System.IO.File.Exists(fileName);
                if (!flag)
                {
                    message = "File Not Exist: " + fileName;
                    return false;
                }
            }
            return true;
        }

    } // KAttributorLayerLow

    class KAttributorLayer : KAttributorLayerLow
    {
        internal KMeansAttributor kMeansAttributor;
        public KAttributorLayer()
        {
            kMeansAttributor = new KMeansAttributor();
        }

        internal bool setN(int N1)
        {
            // Zero and negative values are refused and the previous N is kept.
            if (N1 <= 0)
            {
                message = " N = " + N1;
                return false;
            }
            this.N = N1;
            return true;
        }

        internal bool setInputFolder(String f1)
        {

            bool flag = System.IO.Directory.Exists(f1);
            if (!flag)
            {
                message = "File Not Exist: " + f1;
                return false;
            }
            // The folder is stored before the file and mean checks, so it stays set even when they
            // fail.
            folderName = f1;

            flag = checkFiles();
            if (!flag) return false;


            // Without an earlier setN, N is still 0 here, so the file check passes with no files
            // and setMean gets 0.
            flag = kMeansAttributor.setMean(N, folderName);

            if (!flag)
            {
                message = kMeansAttributor.getMessage();
                return false;
            }


            return true;
        }

        internal bool setArray(int[] singleRawData1)
        {
            if (singleRawData1 == null)
            {
                return false;
            }

            // The input is kept even if computing its attributes fails just after.
            singleRawData = singleRawData1;
            if (getKAttributesBinary(singleRawData1) == null) return false;
            return true;
        }

        internal int[] getKAttributesBinary(int[] singleRawData)
        {
            kMeansAttributor.setIsBinary(true);
            // Clearing first means a failed call leaves null, so getTemplateElement returns -1
            // instead of an older result.
            singleAttribute = null;
            singleAttribute = kMeansAttributor.startSingle(singleRawData);
            if (singleAttribute == null)
            {
                message = "Error: " + kMeansAttributor.getMessage();
                return null;
            }
            return singleAttribute;
        }

        internal int[] getKAttributes(int[] singleRawData)
        {
            kMeansAttributor.setIsBinary(false);
            singleAttribute = null;
            singleAttribute = kMeansAttributor.startSingle(singleRawData);
            if (singleAttribute == null)
            {
                message = "Error: " + kMeansAttributor.getMessage();
                return null;
            }
            return singleAttribute;
        }
    }// KAttributorLayer

    /// <summary>
    /// Only setup and the binary call are here; the other facade methods need the concrete
    /// KAttributor type.
    /// </summary>
    public interface I_KAttributor
    {

        bool setN(int N1);
        bool setInputFolder(String f1);

        int[] getKAttributesBinary(int[] singleRawData);

    }
}
