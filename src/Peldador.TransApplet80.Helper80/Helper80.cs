using System.Windows.Forms;
using Peldador.TransApplet80.ImageSegmentSignatureFilterDL;

namespace Peldador.TransApplet80.Helper80
{
    /**
     *  Helper80 writes the messages of a part to its RichTextBox and holds the
     *  path helpers (folder, file name, ID) of BasicFunction.
    */
    public class Helper80 : MessageWindow
    {
        private BasicFunction basic = new BasicFunction();

        public Helper80(RichTextBox display) : base(display)
        {
        }

        public string getText()
        {
            return IsWindowsVersion ? display3.Text : getConsoleMessage();
        }

        public RichTextBox getRichTextBox()
        {
            return display3;
        }

        public void setLine(string s)
        {
            appendText(s + "\n");
        }

        public string getDirectory(string path)
        {
            return basic.getDirectory(path);
        }

        public string getFileName(string path)
        {
            return basic.getFileName(path);
        }

        public string getIDFromFileName(string name)
        {
            return basic.getIDFromFileName(name);
        }
    }
}
