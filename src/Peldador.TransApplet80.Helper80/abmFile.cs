/*
 * Wraps text file access for the library tools: whole-file reads into the public sbFile string,
 * whole-string writes, and a line-oriented output stream. The writer pfos is opened by open, fed
 * by print and printAll, and released by outputClose, so those calls must come in that order on
 * one instance. Every method catches its own exceptions, reports them through the shared
 * MessageWindow, and returns false instead of throwing.
 */
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace Peldador.TransApplet80.Helper80 { 
using Peldador.TransApplet80.Helper80;

	class abmFile {
		
		private MessageWindow msg;

		public StringBuilder sb;
		public string sbFile;
		StreamReader fos;
		StreamWriter pfos;
		
		public abmFile(MessageWindow msg1) {
			msg = msg1;
		}
	
		/// <summary>
		/// Reads sFrom fully into sbFile, then writes that text to sTo; nothing is written if the
		/// read fails.
		/// </summary>
		public bool copy(string sFrom, string sTo) {
			bool r = Com_recLoad1(sFrom);
			if (!r) { 
				return false;
			}
			return Com_recSave(sbFile, sTo);
		}
		
		/// <summary>
		/// Unlike Com_recLoad there is no existence check here; a missing file surfaces as an
		/// exception from OpenText and is reported as a read failure.
		/// </summary>
		public bool Com_recLoad1(string sFileName) {
			FileInfo fi = new FileInfo(sFileName);
			string sTemp;
			try {
				using (StreamReader sr = fi.OpenText())
					sTemp = sr.ReadToEnd();
				fi = null;
			} catch {
				appendText("Cannot read from file: "+sFileName+"\n");
				return false;
			}
			sbFile = sTemp;
			return true;
		}
		
		public bool Com_recLoad(string sFileName) {
			if (!File.Exists(sFileName)){
				appendText("Cannot find file: "+sFileName+"\n");
				return false;
			}
			
			FileInfo fi = new FileInfo(sFileName);
			string sTemp;
			try {
				using (StreamReader sr = fi.OpenText())
					sTemp = sr.ReadToEnd();
				fi = null;
			} catch {
				appendText("Cannot read from file: "+sFileName+"\n");
				return false;
			}
			sbFile = sTemp;
			return true;
		}
		
		/// <summary>
		/// The writer is opened with append set to false, so an existing sFile is overwritten.
		/// </summary>
		public bool Com_recSave(string sSave, string sFile) {
			try {
				StreamWriter fo = new StreamWriter(sFile,false);
				fo.Write(sSave);
				fo.Close();
			} catch {
				appendText("Cannot write to file: "+sFile+"\n");
				return false;
			}
			return true;
		}
		
		public bool open(string sFile) {
			try {
				pfos = new StreamWriter(sFile);
			} catch {
				appendText("Cannot write to file: "+sFile+"\n");
				return false;
			}
			return true;
		}
		
		public bool outputClose() {
			try {
				pfos.Close();
			} catch {
				appendText("Close File Error! \n");
				return false;
			}
			return true;
		}
		
		public bool intputClose() {
			try {
				fos.Close();
			} catch {
				appendText("Close File Error! \n");
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Adds a line terminator after sSave, while printAll writes the text exactly as given.
		/// </summary>
		public bool print(string sSave) {
			try {
				pfos.WriteLine(sSave);
			} catch {
				appendText("File Writeline Error: "+sSave+"\n");
				return false;
			}
			return true;
		}

		public bool printAll(string sSave)
		{
			try {
				pfos.Write(sSave);
			} catch {
				appendText("File Writeline Error: "+sSave+"\n");
				return false;
			}
			return true;
		}

		internal void appendText(string s) {
			msg.appendText(s);
		}

		internal void setText(string s) {
			msg.setText(s);
		}

}}
