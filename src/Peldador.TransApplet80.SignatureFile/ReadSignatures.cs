/*
 * Loads a tab-separated signature file into an ImageSignatureList. start opens the named file,
 * readHeader takes the record count N and the element count M, then readArray calls readRecord N
 * times, inserting the shared object x into list y after each call, and the file is closed
 * afterwards. Each step reports trouble through the message window and returns false instead of
 * throwing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;	// for MessageWindow, abmFile
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.ImageSignature80;

namespace Peldador.TransApplet80.SignatureFile
{

	class ReadSignatures
	{
		private MessageWindow msg;		//  used by appendText

		private StreamReader input;		// Note that we need the directive
										// using System.IO
		private abmFile abmf;
		private String sFileName;					// from SignatureFile class;

		private ImageSignature80.ImageSignature80 x;
		private ImageSignatureList y;

		private bool canPrint = false;	/* If false then Echo printing is suppressed */

		/// <summary>
		/// Record count from the header's first line; readArray reads this many records.
		/// </summary>
		int N = 0;
		int M = 0;

		char c = '\u000d';

		public ReadSignatures(MessageWindow msg1)
		{
			msg = msg1;
			sFileName = "aout.txt";
			abmf = new abmFile(msg);
		}

		public bool step2_link()
		{ /* conntect file */
			try
			{
				input = new StreamReader(sFileName);
			}
			catch
			{
				appendText("Cannot Open File: " + sFileName + "\n");
				return false;
			}
			return true;
		}

		public bool step4_close()
		{
			try
			{
				input.Close();
			}
			catch
			{
				appendText("File not closed properly\n");
				return false;
			}
			return true;
		}

		public bool readHeader()
		{
			try
			{
				String s = input.ReadLine();
				if (s == null)
				{
					appendText("Empty file!\n");
					return false;
				}

				if (s == "")
				{
					appendText("Empty file!\n");
					return false;
				}

				N = int.Parse(s.Trim());

				s = input.ReadLine();
				// M is the header value less 7, so a header value of 10 gives 3 elements per
				// record; a missing second line makes s null, and the Trim call then lands in the
				// catch.
				M = int.Parse(s.Trim()) - 7;
				x = new ImageSignature80.ImageSignature80(M);
				y = new ImageSignatureList(M);
				x.setStatus(1);
			}
			catch
			{
				appendText("Error during read from file\n");
				return false;
			}
			return true;
		}		//end read header

		public bool readRecord()
		{
			String s = "";
			try
			{
				s = input.ReadLine();
			}
			catch
			{
				appendText("Error during read from file\n");
				return false;
			}

			String s1;
			// With a zero or negative M or N the line is consumed, but nothing is parsed from it.
			if (M > 0 && N > 0)
			{
				try
				{
					int j = 0;
					int i, k;
					// j stays 0, so each pass takes the text before the first tab and then drops
					// that text with its tab; for the line "5\t7\t9\tdir\tname\t" and M=3 this
					// sets elements 5, 7 and 9 at indexes 0 to 2.
					for (k = 0; k < M; k++)
					{
						i = s.IndexOf("\t");
						s1 = s.Substring(j, i - j);
						s = s.Substring(i + 1);

						x.setSignature_Element_Index(int.Parse(s1.Trim()), k);
					}
					// Path and name must each be followed by a tab: without one IndexOf returns
					// -1, Substring throws, and the catch reports the record as out of bound.
					i = s.IndexOf("\t");
					x.setImagePath(s.Substring(j, i - j));
					s = s.Substring(i + 1);
					i = s.IndexOf("\t");
					x.setImageName(s.Substring(j, i - j));
				}
				catch
				{
					appendText("abmTemplateTest: array index out of bound!\n");
					return false;
				}
			}
			return true;
		}		// end method readRecord
		// end readRecord

		private void printRecord()
		{
			appendText(x.toString());
			appendText("\n");
		}

		private bool readArray()
		{
			bool flag = true;
			int i = 0;

			// Stops after N records or at the first record that readRecord rejects.
			while ((i < N) && flag)
			{
				flag = readRecord();
				if (canPrint)
				{
					appendText(i + ". " + x.toStringType0() + "\n");
				}
				y.InsertAfter(x);
				i++;
			}
			return flag;
		}

		private void cleanRAM()
		{
			x = null;
			input = null;
			abmf = null;
			sFileName = null;
			y.clearRAM();
			y = null;
		}		// end cleanRAM

		private void getSWPrintRecord()
		{
			appendText(x.toString() + "\n");
		}

		private void getSWPrintArray()
		{
			int i = 0;
			y.Reset();
			while (!y.EndOfList())
			{
				x = y.CurrentItem();
				appendText(i + ">");
				getSWPrintRecord();
				y.Advance();
				i++;
			}
		}

		private void appendText(String s)
		{
			msg.appendText(s);
		}

		public bool start(String fn)
		{
			if (canPrint)
				appendText("Start.\n");
			sFileName = fn;
			if (!step2_link())
				return false;
			if (canPrint)
				appendText("File opend.\n");
			// Once the file is open, every failure closes it before returning false.
			if (!readHeader())
				{ step4_close(); return false; }
			if (canPrint)
				appendText("N= " + N + "\nM= " + M + "\n");
			if (!readArray())
				{ step4_close(); return false; }
			if (canPrint)
				getSWPrintArray();
			if (!step4_close())
				return false;

			return true;
		}

		public ImageSignatureList getArray()
		{
			return y;
		}
	}			// end class ReadSignatures
}			// end namespace Peldador.TransApplet80.SignatureFile
