/*
 * Wraps a SignatureGeneratorLayer behind the I_NNSignatureGenerator interface. Filter and
 * signature calls are forwarded to that layer, while the message settings go to a MessageWindow
 * built on the given RichTextBox. Both the layer and the window are created once, in the
 * constructor.
 */
using Peldador.TransApplet80.Attributor80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImagePacket80;
using ImageSignature80 = Peldador.TransApplet80.ImageSignature80.ImageSignature80;
namespace Peldador.PolyApplet80
{
	public interface I_NNSignatureGenerator
	{
        Peldador.TransApplet80.ImageSignature80.ImageSignature80 getSignature(int[] charArray, int NElemenet, int sum);
        bool setSignatureFilter(int x);
		int getSignatureFilter();
		
		int getSignatureFilterSize();
        
        string[] getSignatureFilterNames();
	}
	
	public class NNSignatureGenerator80 : I_NNSignatureGenerator
	{
		internal Peldador.TransApplet80.ImagePacket80.ImagePacket80 imgpk;
		internal SignatureGeneratorLayer imgSigLayer;
		internal MessageWindow msg;

        public NNSignatureGenerator80(System.Windows.Forms.RichTextBox display1)
		{
            // msg and imgpk must exist before initObject runs, because initObject builds the
            // Attributor from msg.display3 and imgpk.
            msg = new MessageWindow(display1);

			imgpk = new Peldador.TransApplet80.ImagePacket80.ImagePacket80();
			imgSigLayer = new SignatureGeneratorLayer(this);
			imgSigLayer.initObject();
		}
		
		/// <summary>
		/// setBioFilter clamps the ID to 0..19, so this always returns true; for example, 25
		/// selects filter 19.
		/// </summary>
		public bool setSignatureFilter(int x)
		{
			imgSigLayer.setBioFilter(x);
			return true;
		}

		public int getSignatureFilter()
		{
			return imgSigLayer.getBioFilterID();
		}

        public ImageSignature80 getSignature(int[] b, int NElemenet, int sum)
		{
			return imgSigLayer.getSignature(b, NElemenet, sum);
		}

		public int getSignatureFilterSize()
		{
			return imgSigLayer.getBioFilterSize();
		}

        public string[] getSignatureFilterNames()
        {
            // This returns the layer's own array, so a caller's changes to it show up in later
            // calls.
            return imgSigLayer.NNSignatureFilterNames;
        }

		public void  setIsWindowsVersion(bool isW)
		{
			if (msg == null)
				return ;
			msg.IsWindowsVersion = isW;
		}

		public bool getIsWindowsVersion()
		{
			if (msg == null)
				return false;
			return msg.IsWindowsVersion;
		}

		public void  setPrintConsoleMessage(bool b)
		{
			if (msg == null)
				return ;
			msg.PrintConsoleMessage = b;
		}

		public bool getPrintConsoleMessage()
		{
			if (msg == null)
				return false;
			return msg.PrintConsoleMessage;
		}
	}
}
