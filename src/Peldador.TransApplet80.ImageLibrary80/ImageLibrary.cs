using System;
using System.Windows.Forms;

namespace Peldador.TransApplet80.ImageLibrary80 {
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.Helper80;

// The public signature library of the matching engines: library files (a1.txt …) loaded into
// one ImageSignatureList. Each call is handed to one ImageLibraryLayer; messages go to the
// RichTextBox, and an exception is printed and gives false.
public class ImageLibrary {
	internal MessageWindow msg;
	internal ImageLibraryLayer imgLibLayer;

	public ImageLibrary(RichTextBox display) {
		msg = new MessageWindow(display);
		imgLibLayer = new ImageLibraryLayer(msg);
	}

	public bool IsWindowsVersion {
		get { return imgLibLayer.IsWindowsVersion; }
		set { imgLibLayer.IsWindowsVersion = value; }
	}

	public void setSignatureType(int x) {
		imgLibLayer.setSignatureType(x);
	}

	public bool load(string file) {
		return msg.run(() => imgLibLayer.load(file));
	}

	public bool loadAdditionalLibrary(string file) {
		return msg.run(() => imgLibLayer.loadAdditionalLibrary(file));
	}

	public bool addFirstSignature(ImageSignature80 sig) {
		return msg.run(() => imgLibLayer.addFirstSignature(sig));
	}

	public bool addSignature(ImageSignature80 sig) {
		return msg.run(() => imgLibLayer.addSignature(sig));
	}

	public bool deleteSignature(string ID) {
		return msg.run(() => imgLibLayer.deleteSignature(ID));
	}

	public bool replaceSignature(ImageSignature80 sig) {
		return msg.run(() => imgLibLayer.replaceSignature(sig));
	}

	public bool mergeLibrary(string libFile1, string libFile2, string outputLib) {
		return msg.run(() => imgLibLayer.mergeLibrary(libFile1, libFile2, outputLib));
	}

	public bool backup(string fileName) {
		return msg.run(() => imgLibLayer.backup(fileName));
	}

	public bool printLibrary() {
		return msg.run(() => imgLibLayer.printLibrary());
	}

	public bool clear() {
		return msg.run(() => imgLibLayer.clear());
	}

	public int getNumberOfSigutures() {
		return imgLibLayer.getNumberOfSigutures();
	}

	public ImageSignatureList getList() {
		return imgLibLayer.getList();
	}

}}
