/*
 * Loads an image list from one of several sources through the inherited Input80 getters and copies
 * the results into a single InputList. Each set method fetches the path array first and treats
 * null as a failed source. It then copies the parallel ID, name, path and geometry arrays plus ten
 * key columns, and echoes a header and every path to the rich text box through Helper80. Any
 * exception is written to the box as text and turned into false. Every call fills the same
 * InputList instance, so getList reflects only the latest load, whether it finished or stopped
 * partway.
 */
using System;
using Peldador.TransApplet80.Input80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.InputList80;

namespace Peldador.TransApplet80.InputModule80
{
    class InputModuleLayer:Input80.Input80
    {
       internal Helper80.Helper80 h80;
       /// <summary>
       /// One shared result object. Each set call overwrites its fields in place instead of
       /// replacing it, so references already returned by getList see later loads.
       /// </summary>
       private InputList80.InputList iList = new InputList80.InputList();
       /// <summary>
       /// The base class receives the helper's RichTextBox, while this layer keeps the helper
       /// itself for appendText output.
       /// </summary>
       internal InputModuleLayer(Helper80.Helper80 h80a)  :base (h80a.getRichTextBox())
        {
            h80 = h80a;
        }
        /// <summary>
        /// Copies the non-keyed data, then takes the key columns from the base only when key0 is
        /// non-null. Otherwise every row gets placeholder text, so the ten key arrays exist either
        /// way.
        /// </summary>
        private void getTheList()
        {
            iList.imageID = base.getID();
            iList.imageName = base.getName();
            iList.imagePath = base.getPath();
            iList.imageX = base.getX();
            iList.imageY = base.getY();
            iList.imageW = base.getW();
            iList.imageH = base.getH();
            // Only key0 is tested here; keys 1 to 9 are copied exactly as the base returns them.
            if (base.getkey0_key() != null)
            {
                iList.key0 = base.getkey0_key();
                iList.key1 = base.getkey1_key();
                iList.key2 = base.getkey2_key();
                iList.key3 = base.getkey3_key();
                iList.key4 = base.getkey4_key();
                iList.key5 = base.getkey5_key();
                iList.key6 = base.getkey6_key();
                iList.key7 = base.getkey7_key();
                iList.key8 = base.getkey8_key();
                iList.key9 = base.getkey9_key();
            }
            else
            {
                // Placeholder arrays are sized from imageID, so with 3 IDs key0 becomes
                // {"key0","key0","key0"}, and likewise for key1 to key9. A null imageID throws
                // here, and the calling set method then reports the exception and returns false.
                iList.key0 = new string[iList.imageID.Length];
                iList.key1 = new string[iList.imageID.Length];
                iList.key2 = new string[iList.imageID.Length];
                iList.key3 = new string[iList.imageID.Length];
                iList.key4 = new string[iList.imageID.Length];
                iList.key5 = new string[iList.imageID.Length];
                iList.key6 = new string[iList.imageID.Length];
                iList.key7 = new string[iList.imageID.Length];
                iList.key8 = new string[iList.imageID.Length];
                iList.key9 = new string[iList.imageID.Length];
                for (int i = 0; i < iList.imageID.Length; i++)
                {
                    iList.key0[i] = "key0";
                    iList.key1[i] = "key1";
                    iList.key2[i] = "key2";
                    iList.key3[i] = "key3";
                    iList.key4[i] = "key4";
                    iList.key5[i] = "key5";
                    iList.key6[i] = "key6";
                    iList.key7[i] = "key7";
                    iList.key8[i] = "key8";
                    iList.key9[i] = "key9";
                }
            }
        }
        /// <summary>
        /// Keyed copy that takes each column in turn and stops at the first null. It returns a code
        /// naming that column: 1 to 7 for ID, name, path, X, Y, W and H, 10 to 19 for key0 to key9,
        /// or 0 when all are present. Columns copied before the stop stay in iList.
        /// </summary>
        private int getTheListKey()
        {
            iList.imageID = base.getID_key();
            if (iList.imageID == null) return 1;
            iList.imageName = base.getName_key();
            if (iList.imageName == null) return 2;
            iList.imagePath = base.getPath_key();
            if (iList.imagePath == null) return 3;
            iList.imageX = base.getX_key();
            if (iList.imageX == null) return 4;
            iList.imageY = base.getY_key();
            if (iList.imageY == null) return 5;
            iList.imageW = base.getW_key();
            if (iList.imageW == null) return 6;
            iList.imageH = base.getH_key();
            if (iList.imageH == null) return 7;
            iList.key0 = base.getkey0_key();
            if (iList.key0 == null) return 10;
            iList.key1 = base.getkey1_key();
            if (iList.key1 == null) return 11;
            iList.key2 = base.getkey2_key();
            if (iList.key2 == null) return 12;
            iList.key3 = base.getkey3_key();
            if (iList.key3 == null) return 13;
            iList.key4 = base.getkey4_key();
            if (iList.key4 == null) return 14;
            iList.key5 = base.getkey5_key();
            if (iList.key5 == null) return 15;
            iList.key6 = base.getkey6_key();
            if (iList.key6 == null) return 16;
            iList.key7 = base.getkey7_key();
            if (iList.key7 == null) return 17;
            iList.key8 = base.getkey8_key();
            if (iList.key8 == null) return 18;
            iList.key9 = base.getkey9_key();
            if (iList.key9 == null) return 19;
            return 0;
        }
        /// <summary>
        /// Writes the header once, then one line per path made of the index, a space and the path,
        /// for example "0 a.jpg". It expects imageAbsoultePath to be non-null, which every caller
        /// checks first.
        /// </summary>
        private void printList (string textBoxString, string richtextBoxString )
       {
           textBoxString = textBoxString;
           h80.appendText(richtextBoxString);
           for (int i = 0; i < iList.imageAbsoultePath.Length; i++)
           {
               h80.appendText(i + " " + iList.imageAbsoultePath[i] + "\n");
           }
       }
        /// <summary>
        /// Reads the paths for directory cDir; null means the source failed and nothing else is
        /// copied. On success the columns are copied and the paths are echoed under the header
        /// "cDir:".
        /// </summary>
        internal bool setDirList(string cDir)
        {
            try
            {
                iList.imageAbsoultePath = base.getDirList(cDir);
                if (iList.imageAbsoultePath == null)
                {
                    h80.appendText("Data Source fails!\n");
                    return false;
                }
                getTheList();
                printList(cDir, cDir + ":\n");
            }
            catch (Exception e)
            {
                h80.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same flow as setDirList, using the base's subdirectory lookup.
        /// </summary>
        internal bool setSubDirList(string cDir)
        {
            try
            {
                iList.imageAbsoultePath = base.getSubDirList(cDir);
                if (iList.imageAbsoultePath == null)
                {
                    h80.appendText("Data Source fails!\n");
                    return false;
                }
                getTheList();
                printList(cDir, cDir + ":\n");
            }
            catch (Exception e)
            {
                h80.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same flow as setDirList, using a file as the source.
        /// </summary>
        internal bool setFileList(string cFile)
        {
            try
            {
                iList.imageAbsoultePath = base.getFileList(cFile);
                if (iList.imageAbsoultePath == null)
                {
                    h80.appendText("Data Source fails!\n");
                    return false;
                }
                getTheList();
                printList(cFile, cFile + ":\n");
            }
            catch (Exception e)
            {
                h80.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses the keyed copy and prints its status code in the header, for example "list.txt 4:"
        /// when the X column is missing. The paths are echoed before the code is checked, so a
        /// failing load still lists them before reporting the failure.
        /// </summary>
        internal bool setFileSegmentKeyList(string cFile)
        {
            try
            {
                iList.imageAbsoultePath = base.getFileSegmentKeyList(cFile);
                if (iList.imageAbsoultePath == null)
                {
                    h80.appendText("Data Source fails!\n");
                    return false;
                }
                int x = getTheListKey();
                printList(cFile, cFile + " " + x + ":\n");
                if (x != 0)
                {
                    h80.appendText("Data Source fails!\n");
                    return false;
                }
            }
            catch (Exception e)
            {
                h80.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same flow as setFileList with the segment lookup; when key0 is null, the keys fall back
        /// to placeholders through getTheList.
        /// </summary>
        internal bool setFileSegmentList(string cFile)
        {
            try
            {
                iList.imageAbsoultePath = base.getFileSegmentList(cFile);
                if (iList.imageAbsoultePath == null)
                {
                    h80.appendText("Data Source fails!\n");
                    return false;
                }
                getTheList();
                printList(cFile, cFile + ":\n");
            }
            catch (Exception e)
            {
                h80.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Both sInput and sSQL are passed to the base lookup, and both appear in the header on
        /// separate lines.
        /// </summary>
        internal bool setAccessList(string sInput, string sSQL)
        {
            try
            {
                iList.imageAbsoultePath = base.getAccessList(sInput, sSQL);
                if (iList.imageAbsoultePath == null)
                {
                    h80.appendText("Data Source fails!\n");
                    return false;
                }
                getTheList();
                printList(sInput, sInput + "\n" + sSQL + ":\n");
            }
            catch (Exception e)
            {
                h80.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same flow as setAccessList, using the segment lookup.
        /// </summary>
        internal bool setAccessSegmentList(string sInput, string sSQL)
        {
            try
            {
                iList.imageAbsoultePath = base.getAccessSegmentList(sInput, sSQL);
                if (iList.imageAbsoultePath == null)
                {
                    h80.appendText("Data Source fails!\n");
                    return false;
                }
                getTheList();
                printList(sInput, sInput + "\n" + sSQL + ":\n");
            }
            catch (Exception e)
            {
                h80.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns the shared instance, not a copy. After a false result its contents may mix
        /// arrays from this load with arrays from earlier ones.
        /// </summary>
        internal InputList80.InputList getList()
       {
           return iList;
       }
    }
}
