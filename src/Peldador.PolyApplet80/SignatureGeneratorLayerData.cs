using Peldador.TransApplet80.Attributor80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImagePacket80;
using System.Text;
namespace Peldador.PolyApplet80
{
	/// <summary> This class stores all the necessary processed results so that in the future, the training, and saving processed results can be very efficient.</summary>
	public class SignatureGeneratorLayerData
	{
		internal NNSignatureGenerator80 a;
		internal Attributor attibuttes;
		internal SignatureArray abmbilbf;
		internal bool canPrint;
		internal char[] b1;
		internal char[] b2;
		internal const int NumberOfBioFilter = 20;
		///<summary>this array stores a list of arrays that are applied on the image</summary>
		internal int[][] bioFilter = new int[NumberOfBioFilter][];
		/// <summary> the currently selected bio filter
		/// </summary>
		internal int[] theBioFilter;
		internal bool useID;
		internal bool useMask;
		/// <summary>holds the result of training</summary>
		public int[] templateArray;
		internal int[] colorTemplateArray;
		internal int[] countingTemplateArray;
		internal int ColorArraySize = 100;
        internal bool abmBioFilterStatus = true;
		internal StringBuilder sb;
		internal int iBioFilter;     // current value of bioFilter
		internal int iBioFilterPercent = 20;
		internal bool trained;
		internal int iFinal;
		public int iOutputType;
		internal int iCutOff;
		internal int maskX;
		internal int maskY;
		internal int maskW;
		internal int maskH;
        internal int blurring;
        internal int sensitivity;
		internal int useRelativeScore;
		internal bool useLinkLabel;
		internal string linkLabel = "";
		internal string linkPath = "";
        public Peldador.TransApplet80.ImageSignature80.ImageSignature80 trainSignature = new Peldador.TransApplet80.ImageSignature80.ImageSignature80();

        public Peldador.TransApplet80.ImageSignature80.ImageSignature80 searchSignature = new Peldador.TransApplet80.ImageSignature80.ImageSignature80();

		// sfGen stores the signature filter generator
		private SigantureFilterGenerator sfGen = new SigantureFilterGenerator();
		
		internal SignatureGeneratorLayerData(NNSignatureGenerator80 a1)
		{
			a = a1;
			initiateBioFilter();
			setBioFilter(0);
		}
		
		internal void initObject()
		{
			attibuttes = new Attributor(a.msg.display3, a.imgpk);
			abmbilbf = new SignatureArray(a);
		}
		
		///<summary> This method call different filters.  Mostly, different filters are different arrays to define different signatures.
		///</summary>
		public void setBioFilter(int iCode)
		{
			if (iCode < 0)
				iBioFilter = 0;
			else if (iCode >= NumberOfBioFilter)
				iBioFilter = NumberOfBioFilter - 1;
			else
				iBioFilter = iCode;
			theBioFilter = bioFilter[iBioFilter];
		}
		
		///<summary> This method returns the ID of the selected signature arrays (filter ID)
		///</summary>
		public int getBioFilterID()
		{
			return iBioFilter;
		}
		
		public void setBioFilterStatus(bool b)
		{
			abmBioFilterStatus = b;
		}
		
		public bool getBioFilterStatus()
		{
			return abmBioFilterStatus;
		}
		
		public int[] getBioFilter()
		{
			return theBioFilter;
		}
		
		/// <summary>This method returns the length of the array of array elements (called bioFilter) that represents the signature. </summary>
		public int getBioFilterSize()
		{
			return theBioFilter.Length;
		}
		
		public int getTeamplateSize()
		{
			return theBioFilter.Length;
		}
		
		public void setImage1(char[] b1a)
		{
			b1 = b1a;
		}
		
		public char[] getImage1()
		{
			return b1;
		}
		
		public void setImage2(char[] b2a)
		{
			b2 = b2a;
		}
		
		public char[] getImage2()
		{
			return b2;
		}
		
		///<summary> This initiation can be seen as compressed digital image signatures. 
		///</summary>
		public void initiateBioFilter()
		{
			bioFilter[0] = sfGen.getFilter0();
			bioFilter[1] = sfGen.getFilter1();
			bioFilter[2] = sfGen.getFilter2();
			bioFilter[3] = sfGen.getFilter3();
			bioFilter[4] = sfGen.getFilter4();
			bioFilter[5] = sfGen.getFilter5();
			bioFilter[6] = sfGen.getFilter6();
			bioFilter[7] = sfGen.getFilter7();
			bioFilter[8] = sfGen.getFilter8();
			bioFilter[9] = sfGen.getFilter9();
			bioFilter[10] = sfGen.getFilter10();
			bioFilter[11] = sfGen.getFilter11();
			bioFilter[12] = sfGen.getFilter12();
			bioFilter[13] = sfGen.getFilter13();
			bioFilter[14] = sfGen.getFilter14();
			bioFilter[15] = sfGen.getFilter15();
			bioFilter[16] = sfGen.initiateBioFilterTNS_16();
			bioFilter[17] = sfGen.getFilter17();
			bioFilter[18] = sfGen.getFilter18();
			bioFilter[19] = sfGen.getFilter19();
		}
		
		/// <summary>This function initiates the bio filter 16.</summary>
		public void initiateBioFilterTNS_16()
		{
			int nB = 16;
			int count = 350;
			bioFilter[nB] = new int[count];
			int i;
			int begin = 0;
			int end = 100;
			for (i = begin; i < end; i++)
				bioFilter[nB][i] = i;
			begin = end;
			int begin2 = begin;
			end = begin + 110;
			for (i = begin; i < end; i++)
				bioFilter[nB][i] = 100 + (i - begin);
			begin = end;
			end = begin + 25;
			for (i = begin; i < end; i++)
				bioFilter[nB][i] = 300 + (i - begin);
			begin = end;
			end = begin + 35;
			for (i = begin; i < end; i++)
				bioFilter[nB][i] = 400 + (i - begin);
			begin = end;
			int begin4 = begin;
			end = begin + 30;
			for (i = begin; i < end; i++)
				bioFilter[nB][i] = 500 + (i - begin);
			begin = end;
			end = count;
			for (i = begin; i < end; i++)
				bioFilter[nB][i] = 590 + (i - begin);

			rearrangeOrder(bioFilter, nB, 3, begin2, 2);
			rearrangeOrder(bioFilter, nB, 5, begin4, 2);
		}
		
		private void  rearrangeOrder(int[][] bioFilter, int theIndex, int start1, int start2, int length)
		{
			if (theIndex > bioFilter.Length)
				return ;
			if (length <= 0 || start1 < 0 || start2 < 0)
				return ;
			if (start1 + length > bioFilter[theIndex].Length || start2 + length > bioFilter[theIndex].Length)
				return ;
			int[] tempCode = new int[length];
			int i = 0;
			for (i = 0; i < length; i++)
				tempCode[i] = bioFilter[theIndex][start1 + i];
			for (i = 0; i < length; i++)
				bioFilter[theIndex][start1 + i] = bioFilter[theIndex][start2 + i];
			for (i = 0; i < length; i++)
				bioFilter[theIndex][start2 + i] = tempCode[i];
		}
	}
}
