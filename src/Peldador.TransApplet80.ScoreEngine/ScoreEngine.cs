/*
 * Loads a signature library that uses signature type 1 and scores query signatures against it
 * through a ScoreEngineLayer, which reads lib back through this engine. Load messages and
 * exception text go to the given RichTextBox.
 */
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignaturList80;
using System;
using System.Windows.Forms;

namespace Peldador.TransApplet80.ScoreEngine
{
	using Helper80 = Peldador.TransApplet80.Helper80.Helper80;
	using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

	public class ScoreEngine : I_ScoreEngine
	{

		internal RichTextBox display;
		internal Helper80 msg;
		internal ScoreEngineLayer meLayer;
		public ImageLibrary lib;
		internal bool canPrint;
		public ScoreEngine(RichTextBox display1)
		{
			display = display1;
			msg = new Helper80(display);
			lib = new ImageLibrary(display1);
			lib.setSignatureType(1);
			meLayer = new ScoreEngineLayer(this);
		}

		public bool loadLibrary(string lib1_txt)
		{
			if (lib == null)
			{
				msg.appendText("Unable to find library, " + lib1_txt + "!\n");
				return false;
			}
			try
			{
				if (lib.load(lib1_txt))
				{
					msg.appendText("Library loaded!\n");
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				msg.appendText(ex.ToString() + "\n");
				return false;
			}

			return true;
		}

		public int getScore(ImageSignature80 sig)
		{
			// -1 means there is no library or it holds no signatures, which callers can tell apart
			// from the banded score 0 for no close match.
			if (lib == null)
			{
				return -1;
			}
			if (lib.getNumberOfSigutures() == 0)
			{
				return -1;
			}
			return meLayer.getScore(sig, msg);
		}


		/// <summary>
		/// Returns the raw distance (0–50, or 100 past 50), not a banded score.
		/// </summary>
		public int getScore(ImageSignature80 c1, ImageSignature80 c2)
		{
			return meLayer.L1_distance(c1, c2);
		}


	}
}
