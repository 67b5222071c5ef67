/*
 * Writes an in-memory signature list to a text file as a backup. backup opens the file through
 * abmFile and writes two header lines, the used-record count and the list's M plus 7. It then
 * streams the list page by page through toPageString and closes the file. Exception text gathered
 * in errorMsg during a failed step is appended to the file before it is closed. backupLibrary12 is
 * a second body format that writes one line per record whose first attribute is positive.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace Peldador.TransApplet80.ImageLibrary80 {
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.Helper80;

public class ImageLibraryBackUp2007 {
	
	protected MessageWindow msg;

	ImageSignature80 x;
	
	StringBuilder errorMsg;
	bool checkError=true;

	public bool isWindowsVersion=true;

	internal abmFile output;
	int bk_N1=0;

	public ImageLibraryBackUp2007(MessageWindow msg1) {
		msg = msg1;
		isWindowsVersion = true;
	}

	
	internal bool backup(string fileName, ImageSignatureList y)
	//    Backup the library
	{
		bool r=false;
		
		if (y == null) {
			appendText("Library is not loaded!\n");
			return false;
		}
		
		errorMsg = new StringBuilder();
		r = step1_openOutput(fileName,(int)y.getNUsed());
			if (!r) {
				return false;
		}
		
		r = step2_output("" + y.getNUsed());
		if (!r) {
			output.printAll(errorMsg.ToString());
			output.outputClose();
			return false;
		}

		r = step2_output("" + (y.getM() + 7));
		if(!r) {
			output.printAll(errorMsg.ToString());
			output.outputClose();
			return false;
		}

		r = backupLibrary12_2007(y);
		if (!r) {
			output.printAll(errorMsg.ToString());
			step3_closeOutput();
			return false;
		}
		
		r = step3_closeOutput();
		if (!r) {
			return false;
		}
		return true;
	}

	protected bool step1_openOutput(string fnb, int N) {
		output = new abmFile(msg);
		bool r=false;
		try {
			r = output.open(fnb);
		} catch(Exception) {
			appendText("Library Backup Fail!\n");
			return false;
		}
		if (!r){
			return false;
		}

		// An empty list still leaves a file holding 0 and 0, but the call returns false, so backup
		// stops without writing any pages.
		if (N == 0) {
			output.print("0");
			output.print("0");
			output.outputClose();
			appendText("No data!\n");
			return false;
		}

		return true;
	}
	internal bool backupLibrary12_2007(ImageSignatureList y) {
		setText("----- Backup lib -----\n");
		int pageNum = y.page_num();
        int pg = 0;
		try {
			// pg is declared outside the loop so that the catch can report the page that failed.
			for (pg = 0; pg < pageNum; pg++) {
				this.output.printAll(y.toPageString(pg));
			}
		} catch (Exception e) {
			appendText("Library Backup Fail at page " + pg + "!\n");
			if (checkError) {
				errorMsg.Append(e.ToString()+'\r'+'\n');
			}
			return false;
		}
		appendText("Number of Records: " + y.getNUsed() + "\n");
		return true;
	}

	internal bool backupLibrary12(ImageSignatureList y) {
		setText("----- Backup lib -----\n");
		bool r = backupArray(y);
		if (!r) {
			return false;
		}
		appendText("Number of Records: " + bk_N1 + "\n");
		return true;
	}

	private bool backupArray(ImageSignatureList y) {
		bool r=true;
		try {
			bk_N1 = 0;
			y.Reset();
			// Stops at the end of the list or after the first record that fails to write; bk_N1
			// counts only the records written, and the failure message reports that count.
			while (!y.EndOfList() && r != false) {
				x = y.CurrentItem();
				if (x.getSignatureAttributes(0) > 0) {
					bk_N1++;
					r = step2_outputRecord(x);
				}
				y.Advance();
			}
		} catch (Exception e) {
			appendText("Library Backup Fail at line " + bk_N1 + "!\n");
			if (checkError) {
				errorMsg.Append(e.ToString()+'\r'+'\n');
			}
			return false;
		}
		return r;
	}

	internal bool step2_outputRecord(ImageSignature80 x1) {
		try {
			bool r = step2_output(x1.toString());
			if (!r) {
				return false;
			}
		} catch(Exception e) {
			appendText("Reading signature error!\n");
			if (checkError) {
				errorMsg.Append( e.ToString()+'\r'+'\n');
			}
			return false;
		}
		return true;
	}

	protected bool step2_output(string s){
		return output.print(s);
	}

	protected bool step3_closeOutput(){
		return output.outputClose();
	}


	internal void appendText(string s) {
		msg.appendText(s);
	}

	internal void setText(string s) {
		msg.setText(s);
	}

}
}
