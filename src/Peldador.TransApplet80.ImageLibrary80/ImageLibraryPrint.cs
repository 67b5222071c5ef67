/*
 * Writes a signature list to the MessageWindow as text. Each printArray walks the list from Reset
 * to EndOfList and appends each record's toString to a StringBuilder. It then sends the whole text
 * in one call, followed by count lines; the step overload prints only every step-th record. Both
 * printLibrary overloads refuse a null or empty list before walking it.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace Peldador.TransApplet80.ImageLibrary80 
{
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.Helper80;

public class ImageLibraryPrint {	

	protected MessageWindow msg;
	
	StringBuilder sb;

	ImageSignature80 x;

	public ImageLibraryPrint(MessageWindow msg1) {
		msg = msg1;
	}

	public RichTextBox getRichTextBox() {
		return msg.display3;
	}

	internal bool printLibrary(ImageSignatureList y) {
		if (y == null){
			appendText("Please Load Library First!\n");
			return false;
		}

		if (y.getN() == 0) {
			appendText("No data!\n");
			return false;
		}

		bool r = printArray(y);
		if (!r) {
			return false;
		}
		return true;
	}

	internal bool printArray(ImageSignatureList y) {
		sb=new StringBuilder();
		int count=0;
		bool r = false;
		try {
			y.Reset();
			count = 0;
			// Read right after Reset, so it reports the type of the item that is current at the
			// start of the list.
			appendText("Signature Type: "+y.CurrentItem().getSignatureType()+"!\n");

			while (!y.EndOfList()) {
				x = y.CurrentItem();
				// A null item is reported but does not stop the walk, and it is still counted.
				r=printRecord();
				if(!r){
					appendText("Peldador.TransApplet80.ImageLibrary80: Print library fail!\n");
				}
				count++;
				y.Advance();
			}
		} catch(Exception e) {
			appendText(e.ToString()+"\n");
			return false;
		}
		appendText(sb.ToString());
		appendText("Number Of Signatures printed: " +count+"\n");
		appendText("Number Of Signatures in Library: "+y.getN()+"\n");
		appendText("Number Of Signatures in Use: " +y.getNUsed()+"\n");
		return true;
	}

	private bool printRecord() {
		if (x == null) {
			return false;
		}
		sb.Append(x.toString());
		sb.Append("\n");
		return true;
	}

	internal bool printLibrary(ImageSignatureList y, int step) {
		if (y == null){
			appendText("Please Load Library First!\n");
			return false;
		}

		if (y.getN() == 0) {
			appendText("No data!\n");
			return false;
		}

		bool r = printArray(y,step);
		if (!r) {
			return false;
		}
		return true;
	}

	internal bool printArray(ImageSignatureList y,int step) {
		sb=new StringBuilder();
		int count=0;
		try {
			y.Reset();
			count = 0;
			while (!y.EndOfList()) {
				x = y.CurrentItem();
				// With step 3, the items at positions 0, 3, 6 and so on are printed, and count
				// still includes the skipped items. A step of 0 throws a division error, which the
				// catch reports as a failure.
				if (count % step == 0) {
					printRecord();
				}
				count++;
				y.Advance();
			}
		} catch(Exception e) {
			appendText(e.ToString()+"\n");
			return false;
		}
		appendText(sb.ToString());		
		appendText("Number Of Signatures printed: " +count+"\n");
		appendText("Number Of Signatures in Library: "+y.getN()+"\n");
		appendText("Number Of Signatures in Use: " +y.getNUsed()+"\n");
		return true;
	}

	internal void appendText(string s) {
		msg.appendText(s);
	}

	internal void setText(string s) {
		msg.setText(s);
	}
}}
