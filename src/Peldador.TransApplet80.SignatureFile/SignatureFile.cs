/*
 * Exposes signature-file reading through I_SignatureFile and routes its text output to a
 * RichTextBox. The constructor builds one MessageWindow over the box and hands it to a single
 * ReadSignatures, so both report to the same display. readSignatureFile runs the reader and keeps
 * its list in y, which getresults then returns.
 */
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageSignature80;
using System.Windows.Forms;

namespace Peldador.TransApplet80.SignatureFile
{
    public class SignatureFile : I_SignatureFile
    {
        internal RichTextBox display;
        internal MessageWindow msg;
        private ReadSignatures readSignatures;
        internal ImageSignature80.ImageSignature80 x;			// class data member

        public ImageSignatureList y;
        internal bool canPrint = false;

        public SignatureFile(RichTextBox display1)
        {
            display = display1;
            msg = new MessageWindow(display);
            readSignatures = new ReadSignatures(msg);
        }

        public bool readSignatureFile(string sSample)
        {
            if (canPrint)
                appendText("Read signature file. \n");
            // Printed whatever canPrint says, unlike the echo messages around it.
            appendText("Reading from " + sSample + "... \n");
            if (!readSignatures.start(sSample))
                return false;
            y = readSignatures.getArray();
            if (canPrint)
                printArray();
            return true;
        }

        public ImageSignatureList getresults()
        {
            return (y);
        }

        private void printTemplateRecord(int M)
        {
            appendText(x.toString() + "\n");

        }

        public void printArray()
        {
            appendText(y.getN() + "\n");
            int M;
            int i = 0;
            // Rewinds the list cursor; the first item's attribute count is printed once, before
            // the records.
            y.Reset();

            M = y.CurrentItem().getNumberOfAttributes();
            appendText(M + "\n");
            while (!y.EndOfList())
            {
                x = y.CurrentItem();

                M = x.getNumberOfAttributes();

                appendText(i + ">");
                printTemplateRecord(M);
                y.Advance();
                i++;
            }
        }

        /// <summary>
        /// Passes straight through to the shared MessageWindow.
        /// </summary>
        public bool IsWindowsVersion
        {
            get
            {
                return msg.IsWindowsVersion;
            }
            set
            {
                msg.IsWindowsVersion = value;
            }
        }

        internal void appendText(string s)
        {
            msg.appendText(s);
        }

        internal void setText(string s)
        {
            msg.setText(s);
        }

    }
}
