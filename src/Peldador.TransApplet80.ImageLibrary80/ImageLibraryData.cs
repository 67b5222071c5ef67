/*
 * Holds the state shared by the library classes built on it: the MessageWindow used for all
 * messages, and one loader, printer and backup writer that all share that window. It also keeps
 * the current library file names and the row and record counts. Display settings are forwarded to
 * the MessageWindow rather than stored here.
 */
using System.IO;
using System.Windows.Forms;

namespace Peldador.TransApplet80.ImageLibrary80 {
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.Helper80;

class ImageLibraryData {
	internal MessageWindow msg;

	/// <summary>
	/// A backslash is appended so default file names can be concatenated directly onto this
	/// directory.
	/// </summary>
	internal string softwareDir = Application.StartupPath+@"\";

	internal ImageLibraryPrint imgLibPrint;
	internal ImageLibraryLoad2007 imgLibLoad;
	internal ImageLibraryBackUp2007 imgLibbk2007;

	internal StreamReader input,  input2;

	protected string sFileName, sFileName2;

	protected internal int N, M_RowSize;
	internal int N1, N2, SECONDARYSIZE=2000;

	internal ImageSignature80 x;
	internal bool isVersion2007=true;

	internal bool canPrint;
	internal bool canLoad;

	internal string libraryID="0";
    internal bool useImageID=true;
    private int signatureType;


	public string getLibraryID(){
		return this.libraryID;
	}
	public bool setLibraryID(string x){
		this.libraryID=x;
		return true;
	}
	public bool IsWindowsVersion {
		get {
			return msg.IsWindowsVersion;
		}
		set {
			msg.IsWindowsVersion = value;
		}
	}
    public bool PrintConsoleMessage {
		get {
            return msg.PrintConsoleMessage;
		}
		set {
            msg.PrintConsoleMessage = value;
		}
	}
    internal string getConsoleMessage() {
        return msg.getConsoleMessage();
    }


    public RichTextBox getRichTextBox() {
		return msg.display3;
	}
	public void setRichTextBox(RichTextBox d1) {
		msg.display3 = d1;
	}

    public int getSignatureType() {
        return this.signatureType;
    }
    /// <summary>
    /// Clamps the value to 0 or 1, so -5 becomes 0 and 7 becomes 1, then passes the result to the
    /// loader, which must already exist.
    /// </summary>
    public void setSignatureType(int x) {
        if (x < 0) {
            this.signatureType = 0;
        } else if (x > 1) {
            this.signatureType = 1;
        } else {
            this.signatureType = x;
        }
        this.imgLibLoad.setSignatureType(this.signatureType);
    }
    public ImageLibraryData(MessageWindow msg1)
    {
        msg = msg1;
        imgLibPrint = new ImageLibraryPrint(msg);
        imgLibLoad = new ImageLibraryLoad2007(msg);
        imgLibLoad.setSignatureType(this.getSignatureType());
        imgLibbk2007 = new ImageLibraryBackUp2007(msg);
    }
	/// <summary>
	/// Builds its own window on a new RichTextBox, with Windows display and console messages turned
	/// off, for use without a supplied form. Unlike the other constructor, it does not pass a
	/// signature type to the loader.
	/// </summary>
	public ImageLibraryData()
	{
		msg = new MessageWindow(new RichTextBox());
		msg.IsWindowsVersion = false;
		msg.PrintConsoleMessage=false;
		
		imgLibPrint = new ImageLibraryPrint(msg);
		imgLibLoad = new ImageLibraryLoad2007(msg);
		imgLibbk2007 = new ImageLibraryBackUp2007(msg);
	}

	internal void appendText(string s) {
		msg.appendText(s);
	}

	internal void setText(string s) {
		msg.setText(s);
	}
}}
