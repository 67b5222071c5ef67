using System;
using Peldador.TransApplet80.ImageSignature80;
namespace Peldador.PolyApplet80
{
	/// <summary>
	/// This class defines the low-level signature template methods.
	/// </summary>
	class SignatureGeneratorLayerLow : SignatureGeneratorLayerData
	{
		protected bool paging = true;
		protected bool canPrint;
		int style;
		internal int[] localTemplate;
		
		internal string localFileName = "";
		internal string localDir = "";

		internal SignatureGeneratorLayerLow(NNSignatureGenerator80 a1):base(a1)
		{
		}
		
		/// <summary>Step 2, image preprocessing</summary>
		internal bool step2_preprocessing(int[] bImg, int NElement)
		{
			return true;
        }

        /// <summary>Step 3, image processing</summary>
        internal bool step3_imageprocessing()
        {
            return true;
        }
        
        /// <summary>Normalization</summary>
        internal bool step4_normalization(int[] charArray, int NElement, int sum)
        {
            a.imgpk.normalization = charArray;
            a.imgpk.normalizationX = charArray;
            a.imgpk.normalizationY = charArray;
            a.imgpk.normalizationW = NElement;
            a.imgpk.normalizationH = NElement;
            a.imgpk.normalizationS = sum;
		  
		  return true;
		}
		
		
		/// <summary> This method has the purpose of gradually reaching the final answer
		/// </summary> 
		internal bool  step5_signature()
		{
            localTemplate = getTemplate();
            return localTemplate != null; 
		}

		private string getIDFromFileName(string fn)
		{
			int dotPos = fn.LastIndexOf('.');
			string id;
			if (dotPos > 0)
				id = fn.Substring(0, dotPos);
			else 
				id = fn;
			return id;
		}
    
		/// <summary>This method calls different module to generate the signature. 
		/// </summary>
		public int[] getTemplate()
		{
			templateArray = abmbilbf.getTemplate();
			return templateArray;
		}
		
		internal void  appendText(System.String s)
		{
			a.msg.appendText(s);
		}
		
		internal void  setText(System.String s)
		{
			a.msg.setText(s);
		}
	}
}
