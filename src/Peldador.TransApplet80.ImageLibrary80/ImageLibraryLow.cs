/*
 * Adds file handling to the shared library state. It checks that a library file exists, hands it
 * to the loader, and copies the loader's row size M and record count N back into the fields
 * inherited from ImageLibraryData. It also resets that state, clears the list, and builds
 * signatures from raw arrays fitted to the current row size.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Peldador.TransApplet80.ImageLibrary80 {
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.Helper80;

class ImageLibraryLow:ImageLibraryData {

	public ImageLibraryLow(MessageWindow msg1):base(msg1) {		
	}

	public ImageLibraryLow() {
	}

	protected void cleanRAM() {
		N = 0;
		M_RowSize = 0;
		input = null;
		input2 = null;
		sFileName = null;
		sFileName2 = null;
		
		x = null;
		
		if (imgLibLoad.y != null){
			imgLibLoad.y.clearRAM();
			imgLibLoad.y =null;
		}
	}

	/// <summary>
	/// canLoad is reset first, so a failed check also makes getLibrary report no library;
	/// setLibrary2 shares this flag.
	/// </summary>
	public bool setLibrary(string s){
		canLoad = false;
		if(!File.Exists(s)){
			appendText("File, "+s+"does not exists!\nLoad library fails!\n");
			return false;
		}
		sFileName = s;
		canLoad = true;
		return true;
	}
	public bool setLibrary2(string s2){
		canLoad = false;
		if(!File.Exists(s2)){
			appendText("File, "+s2+"does not exists!\nLoad library fails!\n");
			return false;
		}
		sFileName2 = s2;
		canLoad = true;
		return true;

	}
	public string getLibrary(){
		if (canLoad) {
			return sFileName;
		}
		return "No library";
	}

	/// <summary>
	/// loadCode is passed to read1 unchanged. Only with code 0 is the N read from the file compared
	/// with the list's count, and a mismatch is reported without failing the load.
	/// </summary>
	public bool loadLibrary(string s,int loadCode) {
		try{
			bool b = setLibrary(s);
			if (!b) {
				return false;
			}
			
			b = imgLibLoad.read1(s,loadCode);
			if (!b) {
				appendText("Library not loaded, please check library file!\n");
				return false;
			}

			M_RowSize = imgLibLoad.M;
			N = imgLibLoad.N;
			
			if (N != imgLibLoad.y.getN() && loadCode==0) {
				appendText("Inconsistency:\n Library file N = "+N+"\nIn Memory Library N = "+imgLibLoad.y.getN()+"\n");
			}

			if (b) {
				appendText("Library, "+s+", loaded!\n");
			}

			return b;
		} catch (Exception e){
			appendText(e.ToString()+"\n");
			return false;
		}
	}

	/// <summary>
	/// Follows the same steps as loadLibrary, using read1Line, but outside a try block, so
	/// exceptions reach the caller; the N comparison is made for every load.
	/// </summary>
	public bool loadOneLine(string s){ 
		bool b = setLibrary(s);
		if (!b) {
			return false;
		}
		
		b = imgLibLoad.read1Line(s);
		if (!b) {
			appendText("Library not loaded, please check library file!\n");
			return false;
		}

		M_RowSize = imgLibLoad.M;
		N = imgLibLoad.N;
		
		if (N != imgLibLoad.y.getN()) {
			appendText("Inconsistency:\n Library file N = "+N+"\nIn Memory Library N = "+imgLibLoad.y.getN()+"\n");
		}

		if (b) {
			appendText("Library, "+s+", loaded!\n");
		}
		return b; 
	}


	public bool clear() {
		if (imgLibLoad.y == null) {
			return false;
		}
		return imgLibLoad.y.Clear();
	}

    /// <summary>
    /// Copies ta into an array of exactly M_RowSize values: extra values are dropped and missing
    /// ones are set to 0. Example: with M_RowSize 5, {1,2,3} becomes {1,2,3,0,0}. The position and
    /// size strings are set to 0.
    /// </summary>
    internal ImageSignature80 getTemplate(int[] ta,string path, string name, string ID) {
        ImageSignature80 sig = new ImageSignature80(M_RowSize);
        int[] tb=new int[M_RowSize];
        if (ta.Length >= M_RowSize) {
            for(int i=0; i<M_RowSize; i++){
                tb[i] = ta[i];
            }
        } else {
            int i;
            for(i=0; i<ta.Length; i++){
                tb[i] = ta[i];
            }
            for (; i < M_RowSize; i++) {
                tb[i] = 0;
            }
        }
        sig.setSignature(tb);
        sig.setImagePath(path);
        sig.setImageName(name);
        sig.setID(ID);
        sig.setImageX("0");
        sig.setImageY("0");
        sig.setImageW("0");
        sig.setImageH("0");

		return sig;
	}

	/// <summary>
	/// Fits ta to M_RowSize in the same way as the other overload, with position and size taken
	/// from the arguments.
	/// </summary>
	internal ImageSignature80 getTemplate(int[] ta,string path, string name, string ID,string x,string y, string  w, string h) {
		ImageSignature80 sig = new ImageSignature80(M_RowSize);
		int[] tb=new int[M_RowSize];
		if(ta.Length>=M_RowSize){
			for(int i=0;i<M_RowSize;i++){
				tb[i]=ta[i];
			}
		} else {
			int i;
			for(i=0;i<ta.Length;i++){
				tb[i]=ta[i];
			}
			for (;i<M_RowSize;i++) {
				tb[i] = 0;
			}
		}
		sig.setSignature(tb);
		sig.setImagePath(path);
		sig.setImageName(name);
		sig.setID(ID);
		sig.setImageX(x);
		sig.setImageY(y);
		sig.setImageW(w);
		sig.setImageH(h);

		return sig;
	}
}}
