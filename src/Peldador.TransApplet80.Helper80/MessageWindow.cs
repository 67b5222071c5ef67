using System;
using System.Text;
using System.Windows.Forms;

namespace Peldador.TransApplet80.Helper80
{
    /**
     *  MessageWindow handles child and console messages: in the Windows version
     *  the text goes to the RichTextBox display3, otherwise it is kept for
     *  getConsoleMessage() (and printed on the console when PrintConsoleMessage is set).
    */
    public class MessageWindow
    {
        public RichTextBox display3;
        internal StringBuilder consoleMessage = new StringBuilder();
        private bool isWindowsVersion;
        private bool printConsoleMessage = false;

        public MessageWindow(RichTextBox display)
        {
            display3 = display;
            isWindowsVersion = display != null;
        }

        public MessageWindow() : this(null)
        {
        }

        public bool IsWindowsVersion
        {
            get { return isWindowsVersion; }
            set { isWindowsVersion = value; }
        }

        public bool PrintConsoleMessage
        {
            get { return printConsoleMessage; }
            set { printConsoleMessage = value; }
        }

        public void appendText(string s)
        {
            if (printConsoleMessage) Console.Write(s);
            if (isWindowsVersion && display3 != null)
                display3.AppendText(s);
            else
                consoleMessage.Append(s);
        }

        public void setText(string s)
        {
            consoleMessage.Length = 0;
            if (isWindowsVersion && display3 != null)
                display3.Text = s;
            else
                consoleMessage.Append(s);
            if (printConsoleMessage) Console.Write(s);
        }

        public string getConsoleMessage()
        {
            return consoleMessage.ToString();
        }

        // runs a job of a public call: an exception is printed and gives false
        internal bool run(Func<bool> job)
        {
            try
            {
                return job();
            }
            catch (Exception e)
            {
                appendText(e.ToString() + "\n");
                return false;
            }
        }
    }
}
