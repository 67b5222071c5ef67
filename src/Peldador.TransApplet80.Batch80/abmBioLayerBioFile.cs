/*
 * File helpers that report failures to a MessageWindow built on the given RichTextBox and return
 * false instead of throwing. The save methods overwrite the target file, openFile hands a path to
 * the shell, and setup and cleanup open and close a text reader.
 */
namespace Peldador.TransApplet80.Batch80
{
    using System.IO;
    using System.Text;
    using Peldador.TransApplet80.Helper80;

    internal class abmBioLayerBioFile
    {
        private MessageWindow msg;
        public abmBioLayerBioFile(System.Windows.Forms.RichTextBox dis)
        {
            this.msg = new MessageWindow(dis);
        }

        /// <summary>
        /// Writes i1, then i2 plus 2, each followed by "\r\n", then the contents of sb. Example: i1
        /// = 3, i2 = 5 gives "3\r\n7\r\n" followed by sb.
        /// </summary>
        public bool save(string s, int i1, int i2, StringBuilder sb)
        {
            try
            {
                using (StreamWriter writter = new StreamWriter(s, false))
                {
                    char sp = '\r';
                    string sV = i1 + "" + sp + "\n" + (i2 + 2) + "" + sp + "\n";
                    writter.Write(sV + sb.ToString());
                    writter.Close();
                }
            }
            catch
            {
                this.appendText("Cannot write to file: " + s + "\n");
                return false;
            }
            return true;
        }

        public bool save(string sFile, string sOutput)
        {
            try
            {
                using (StreamWriter writter = new StreamWriter(sFile, false))
                {
                    writter.Write(sOutput);
                    writter.Close();
                }
            }
            catch
            {
                this.appendText("Cannot write to file: " + sFile + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Process.Start opens the path with whatever program the system associates with it.
        /// </summary>
        public bool openFile(string s)
        {
            try
            {
                System.Diagnostics.Process.Start(s);
            }
            catch
            {
                this.appendText("Open file fails!\n ");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hands the opened reader back through the ref parameter; on failure it is left as passed.
        /// The caller should later pass it to cleanup.
        /// </summary>
        public bool setup(ref StreamReader input, string sFileName)
        {
            try
            {
                FileInfo fin1 = new FileInfo(sFileName);
                input = fin1.OpenText();
            }
            catch
            {
                this.appendText("Cannot Open File: " + sFileName + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes the reader; any error there is reported and turned into false.
        /// </summary>
        public bool cleanup(StreamReader input)
        {
            try
            {
                input.Close();
            }
            catch
            {
                this.appendText("File not closed properly\n");
                return false;
            }
            return true;
        }

        private void appendText(string s)
        {
            this.msg.appendText(s);
        }
    }
}
