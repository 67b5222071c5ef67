/*
 * Exposes the public library operations on top of ImageLibraryLow: loading one or more library
 * files, backup and merge, and adding, deleting and replacing single signatures. Every operation
 * works on the single list imgLibLoad.y, which stays null until a load or addFirstSignature
 * creates it. The first file of a set is loaded with code 0 and later files with code 1.
 * mergeLibrary is such a two-file load followed by a backup of the combined list.
 */
using System;
using System.Windows.Forms;

namespace Peldador.TransApplet80.ImageLibrary80 {
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.Helper80;

class ImageLibraryLayer:ImageLibraryLow {

	public ImageLibraryLayer() {
	}	

	public ImageLibraryLayer(MessageWindow msg1, string ID):base(msg1) {
		libraryID=ID;
	}

	public ImageLibraryLayer(MessageWindow msg1):base(msg1) {
		libraryID="0";
	}

	public bool load() {
		return loadLibrary();
	}

	/// <summary>
	/// The default library is lib1.txt in the executable's directory.
	/// </summary>
	public bool loadLibrary(){
		return loadLibrary(softwareDir+"lib1.txt",0);
	}

	public bool load(string s) {
		return loadLibrary(s,0);
	}

	public bool loadAdditionalLibrary(string s) {
		return loadLibrary(s,1);
	}


	/// <summary>
	/// The second file is attempted only if the first one loaded.
	/// </summary>
	public bool loadLibrary(string s, string s2) {
		bool r1 = loadLibrary(s,0);
		if (!r1) {
			return false;
		}
		return loadLibrary(s2,1);
	}

	public bool backup() {
		return backup(softwareDir + "lib1_bk.txt");
	}

	/// <summary>
	/// Any exception from the backup writer replaces the window text with the exception's
	/// description.
	/// </summary>
	public bool backup(string fileName) {
		bool r=false;
		try{
			r = imgLibbk2007.backup(fileName,imgLibLoad.y);
		} catch(Exception e) {
			setText(e.ToString()+"\n");
			return false;
		}
		return r;
	}

	/// <summary>
	/// Only ID is used; the signature values, path and name are ignored.
	/// </summary>
	public bool deleteSignature(int[] ta,string path, string name, string ID) {
		return deleteSignature(ID);
	}

	public bool replaceSignature(int[] ta,string path, string name,string ID) {
		ImageSignature80 sig = new ImageSignature80();
		sig.setSignature(ta);
		sig.setImagePath(path);
		sig.setImageName(name);
		sig.setID(ID);
		
		return replaceSignature(sig);
	}

	/// <summary>
	/// This is the common precondition for add, delete and replace: a positive status, a loaded
	/// list, and an attribute count equal to the list's M.
	/// </summary>
	private bool Add_del_upd_consistent(ImageSignature80 sig){
		if (sig.getStatus() <= 0) {
			appendText("Only signature with valid status can be added!\n");
			return false;
		}

		if ((imgLibLoad.y==null)){
			appendText("Please load library first!\n");
			return false;
		}

		if(imgLibLoad.y.getM() != sig.getNumberOfAttributes()){
			appendText("Library Attributes: "+imgLibLoad.y.getM()+" !\n");
			appendText("Insert Attributes: "+sig.getNumberOfAttributes()+" !\n");
			appendText("Library Operation Fails!\n");
			return false;
		}

		return true;
	}
		
	public bool addSignature(ImageSignature80 sig){
		bool r = Add_del_upd_consistent(sig);
		if (!r){
			return false;
		}

		return imgLibLoad.y.InsertAfter(sig);
	}

	/// <summary>
	/// Creates the list for an empty library, taking its row size M from this signature, so later
	/// addSignature calls are checked against that M.
	/// </summary>
	public bool addFirstSignature(ImageSignature80 sig){
		if (sig.getStatus() <= 0) {
			appendText("Only signature with valid status can be added!\n");
			return false;
		}

		if (imgLibLoad.y != null){
			appendText("Library Not Empty! Please use AddSignature!\n");
			return false;
		}

		int M = sig.getNumberOfAttributes();
		M_RowSize = M;
		imgLibLoad.x = new ImageSignature80(M);
		imgLibLoad.y = new ImageSignatureList(M);
		return imgLibLoad.y.InsertAfter(sig);
	}

	public bool deleteSignature(ImageSignature80 sig) {
		bool r = Add_del_upd_consistent(sig);
		if (!r){
			return false;
		}

		return deleteSignature(sig.getID());
	}

	/// <summary>
	/// Deletes by ID alone, without the status and size checks applied by the signature overload.
	/// </summary>
	public bool deleteSignature(string ID){
		if (imgLibLoad.y == null){
			appendText("Please load library first!\n");
			return false;
		}

		return imgLibLoad.y.delete(ID);
	}

	/// <summary>
	/// The old entry is deleted by ID before the new one is inserted, so if insertion fails the
	/// list no longer holds that ID.
	/// </summary>
	public bool replaceSignature(ImageSignature80 sig){
		bool r = Add_del_upd_consistent(sig);
		if (!r){
			return false;
		}

		bool r1 = deleteSignature(sig);
		if (!r1){
			appendText("Replace Fail: original signature does not exist!\n");
			return r1;
		}

		bool r2 = addSignature(sig);
		if (!r2){
			return r2;
		}
		
		return true;
	}

		
	public bool mergeLibrary(string libFile1, string libFile2, string outputLib){ 
		appendText("Merge Libraries: "+libFile1+" "+libFile2+" "+outputLib+"!\n");
		bool r = loadLibrary(libFile1, libFile2);
		if (!r) {
			appendText("Library Loading Fails!\n");
			return false;
		}
		
		r=backup(outputLib);
		if (!r) {
			appendText("Library Saving Fails!\n");
			return false;
		}

		appendText("Merge Library completed: "+libFile1+" "+libFile2+" "+outputLib+"!\n");
		return true;
	}
	/// <summary>
	/// getN is the total number of signatures in the list and getNUsed the number in use; both
	/// methods return 0 before a list exists.
	/// </summary>
	public int getNumberOfSigutures(){ 
		if (imgLibLoad.y == null) {
			return 0;
		}
		return (int)imgLibLoad.y.getN();		
	}
	public int getNumberOfSiguturesUsed(){ 
		if (imgLibLoad.y == null) {
			return 0;
		}
		return (int)imgLibLoad.y.getNUsed();
		
	}
	public bool printLibrary(){ 
		return imgLibPrint.printLibrary(imgLibLoad.y);
	}
	public bool quickPrint() { 
		if (imgLibLoad == null){
			return false;
		}
		if (imgLibLoad.y == null){
			return false;
		}
		appendText("Number Of Signatures in Library: "+imgLibLoad.y.getN()+"\n");
		appendText("Number Of Signatures in Use: "+imgLibLoad.y.getNUsed()+"\n");
		return true;
	}

	/// <summary>
	/// Passes step through to the printer, which prints only the records whose position is a
	/// multiple of it.
	/// </summary>
	public bool printing(int step) { 
		return imgLibPrint.printLibrary(imgLibLoad.y,step);
	}
	public string toString() { 
		if (imgLibLoad.y == null){
			return "Library not loaded!\n";
		}
		string s = "Number Of Signatures in Library: "+imgLibLoad.y.getN()+"\n";
		s = s + "Number Of Signatures in Use: " +imgLibLoad.y.getNUsed()+"\n";
		return s;
	}

	internal ImageSignatureList get1() {
		return imgLibLoad.y;
	}

	internal ImageSignatureList getList() {
		return imgLibLoad.y;
	}

	/// <summary>
	/// An empty array returns false; loading stops and returns false at the first file that fails.
	/// </summary>
	public bool loadLibraryList(string[] fileList){
		int n=fileList.Length;
		if(n==0){
			appendText("Library file list length = "+n +"\n");
			return false;
		}
		
		string s1=fileList[0];
		appendText("0. loading "+s1+"...\n");
		bool bb=this.loadLibrary(s1, 0);
		if (!bb) {
			return false;
		}
		
		for (int i=1;i<n;i++){
			string sn=fileList[i];
			appendText(""+i+". loading "+sn+"...\n");
			bb = this.loadLibrary(sn,1);
			if (!bb) {
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Same as loadLibraryList, except that every file, the first included, is loaded with code 1.
	/// </summary>
	public bool loadAdditionalLibraryList(string[] fileList){
		int n=fileList.Length;
		if(n==0){
			appendText("Library file list length = "+n +"\n");
			return false;
		}
		
		for (int i=0;i<n;i++){
			string sn=fileList[i];
			appendText(""+i+". loading "+sn+"...\n");
			bool bb = this.loadLibrary(sn,1);
			if (!bb) {
				return false;
			}
		}
		return true;
	}

}}
