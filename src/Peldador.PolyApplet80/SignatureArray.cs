using System;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Attributor80;
namespace Peldador.PolyApplet80
{
	/// <summary> This class defines an array signature.
	/// </summary>
	class SignatureArray
	{
		private bool isTNS = true;
		private NNSignatureGenerator80 abmbilb;

		/// <summary> Constructor</summary>		
		public SignatureArray(NNSignatureGenerator80 abmbilb1)
		{
			abmbilb = abmbilb1;
		}
		
		/// <summary> This method returns a signature array; null when an attribute cannot be taken.</summary>
		public int[] getTemplate()
		{
			int theSize = abmbilb.imgSigLayer.getTeamplateSize();
			int[] templateArray = new int[theSize];
			try 
			{
				abmbilb.imgSigLayer.attibuttes.initialization();
				for (int i = 0; i < theSize; i++)
				{
					templateArray[i] = 0;
					if (i < 100)
						templateArray[i] = abmbilb.imgSigLayer.attibuttes.getAttributes(abmbilb.imgSigLayer.theBioFilter[i]);
					if (i == 0 && templateArray[0] < 500)
						templateArray[0] = templateArray[0] + 500;
				}
				
				// Count the non-zero signature slots and add the count to the first slot.
				int cnt = 0;
				for (int i = 0; i < theSize; i++)
				{
					if (templateArray[i] > 0)
						cnt++;
				}
				templateArray[0] = templateArray[0] + cnt;

                // if the array code represents a TNS array/signature, automatically assigna a greater rank to it
                if (isTNS && templateArray.Length > 338 && templateArray[338] >300) templateArray[0] = 4000 + templateArray[0]/10;
			}
			catch (System.Exception e) 
			{
				abmbilb.msg.appendText(e.ToString() + "\n");
				return null;
			}
			
			return templateArray;
		}
	}
}
