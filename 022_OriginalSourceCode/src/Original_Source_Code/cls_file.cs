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
	
		public bool copy(string sFrom, string sTo) {
			bool r = Com_recLoad1(sFrom);
			if (!r) { 
				return false;
			}
			Com_recSave(sbFile, sTo);
			return true;
		}
		
		public bool Com_recLoad1(string sFileName) {
			FileInfo fi = new FileInfo(sFileName);
			StreamReader sr = fi.OpenText();
			string sTemp;
			try {
				sTemp = sr.ReadToEnd();
				sr.Close();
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
			StreamReader sr = fi.OpenText();
			string sTemp;
			try {
				sTemp = sr.ReadToEnd();
				sr.Close();
				fi = null;
			} catch {
				appendText("Cannot read from file: "+sFileName+"\n");
				return false;
			}
			sbFile = sTemp;
			return true;
		}
		
		public bool Com_recSave(string sSave, string sFile) {
			StreamWriter fo = new StreamWriter(sFile,false);
			try {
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
