/*
 * Splits a file path three ways: the name without its last extension, and, for a file that exists,
 * its directory with a trailing separator and its bare file name. A path to a missing file gives
 * an empty string from the last two.
 */
using System;

namespace Peldador.TransApplet80.ImageSegmentSignatureFilterDL
{
	public class BasicFunction
	{
        public BasicFunction()
        {

        }
        //#########################################################
        internal string getIDFromFileName(string fn)
        {
            int index = fn.LastIndexOf('.');
            string id;
            // The check is index > 0, so a name that starts with its only dot, such as ".cfg", is
            // kept whole, while "scan.v2.png" becomes "scan.v2".
            if (index > 0)
            {
                id = fn.Substring(0, index);
            }
            else
                id = fn;
            return id;
        }
        //#########################################################
        internal string getDirectory(string s)
        {
            if (!System.IO.File.Exists(s))
                return "";
            System.IO.FileInfo theFileInfo = new System.IO.FileInfo(s);

            // The trailing separator lets callers append a file name directly.
            return theFileInfo.DirectoryName + System.IO.Path.DirectorySeparatorChar;

        }
        //#########################################################
        internal string getFileName(string s)
        {
            if (!System.IO.File.Exists(s))
                return "";

            System.IO.FileInfo theFileInfo = new System.IO.FileInfo(s);


            return theFileInfo.Name;
        }






    }
}
