using System;
using System.IO;

namespace Peldador.TransApplet80.ImageLibrary80 {
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.StringToSignature80;

// Reads a signature library file (a1.txt …) into the list y: line 1 the number of records N,
// line 2 the number of columns M+7, then one ImageSignature80.toString() line a record
// (ten keys follow for signature type 1), each parsed by StringToSignature.
class ImageLibraryLoad2007 {
	MessageWindow msg;
	int signatureType;
	internal int M, N;
	internal ImageSignatureList y;
	internal ImageSignature80 x;

	public ImageLibraryLoad2007(MessageWindow msg1) {
		msg = msg1;
	}

	public void setSignatureType(int t) {
		signatureType = t;
	}

	// loadCode 0 starts a new list, 1 appends to y (a new list when none is loaded yet)
	internal bool read1(string file, int loadCode) {
		return read(file, loadCode, int.MaxValue);
	}

	// the header and the first record only, in a new list; N stays the file's count
	internal bool read1Line(string file) {
		return read(file, 0, 1);
	}

	// a file shorter than its N stops early: the layer reports the inconsistency
	bool read(string file, int loadCode, int max) {
		using (StreamReader input = new StreamReader(file)) {
			try {
				N = int.Parse(input.ReadLine().Trim());
				M = int.Parse(input.ReadLine().Trim()) - 7;
			} catch (Exception) {
				msg.appendText("Library file " + file + ": lines 1 and 2 must be the numbers of records and columns!\n");
				return false;
			}
			if (loadCode == 0 || y == null) {
				y = new ImageSignatureList(M);
			}
			StringToSignature parser = new StringToSignature(M);
			parser.setSignatureType(signatureType);
			string s;
			for (int i = 0; i < N && i < max && (s = input.ReadLine()) != null; i++) {
				x = parser.createSignature(s);
				if (x == null || x.getStatus() != 1) {
					msg.appendText("Library file " + file + ": record " + (i + 1) + " cannot be read!\n");
					return false;
				}
				y.InsertAfter(x);
			}
		}
		return true;
	}
}}
