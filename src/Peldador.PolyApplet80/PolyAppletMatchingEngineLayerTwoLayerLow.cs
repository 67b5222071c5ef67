/*
 * Writes matching records into a Results_1N collector and scores how closely two equal-length
 * digit-character arrays agree. Each outputRecord overload appends one record as parallel entries:
 * path, name, ID, score, X, Y, W, H, R and ten keys. Any key that is not passed in gets
 * placeholder text. PolyContribution first evens out the two arrays' totals, then turns the
 * remaining gaps between them into a score scaled by BWeight.
 */
using System;
using System.Windows.Forms;

using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.ImageSignature80;

namespace Peldador.PolyApplet80
{
	/* This class is responsible for primitive matching records,
	   All matching records are output directly to the Result_1N object out80
	*/

	class PolyAppletMatchingEngineLayerTwoLayerLow : PolyAppletMatchingEngineLayerTwoLayerData
	{
		/// <summary>
		/// Passes the engine straight to the base class; this layer keeps no fields of its own.
		/// </summary>
		public PolyAppletMatchingEngineLayerTwoLayerLow(PolyAppletMatchingEngineTwoLayer80 a1) : base(a1) {}
		
		/// <summary>
		/// Keys 0 to 9 receive the literal strings "key0" to "key9", so every record still carries
		/// all ten key entries.
		/// </summary>
		protected void outputRecord(Results_1N out80, string matchingDir, string matchingFileName, string matchingID, long matchingScore, 
								  string x, string y, string w, string h, string r)
		{	
			out80.addImagePath(matchingDir);
			out80.addImageName(matchingFileName);
			out80.addImageID(matchingID);
			out80.addScore("" + matchingScore);
			out80.addX("" + x); out80.addY("" + y); out80.addW("" + w); out80.addH("" + h); out80.addR("" + r);
			out80.addKey0("key0"); out80.addKey1("key1"); out80.addKey2("key2"); out80.addKey3("key3"); out80.addKey4("key4");
			out80.addKey5("key5"); out80.addKey6("key6"); out80.addKey7("key7"); out80.addKey8("key8"); out80.addKey9("key9");
		}

		protected void outputRecord(Results_1N out80, string matchingDir, string matchingFileName, string matchingID, long matchingScore, 
								  string x, string y, string w, string h, string r,
								  string k0, string k1, string k2, string k3, string k4, 
								  string k5, string k6, string k7, string k8, string k9)
		{
			out80.addImagePath(matchingDir);
			out80.addImageName(matchingFileName);
			out80.addImageID(matchingID);
			out80.addScore("" + matchingScore);
			out80.addX("" + x); out80.addY("" + y); out80.addW("" + w); out80.addH("" + h); out80.addR("" + r);
			out80.addKey0(k0); out80.addKey1(k1); out80.addKey2(k2); out80.addKey3(k3); out80.addKey4(k4);
			out80.addKey5(k5); out80.addKey6(k6); out80.addKey7(k7); out80.addKey8(k8); out80.addKey9(k9);
		}

		/// <summary>
		/// Only key 0 carries a real value; keys 1 to 9 get the same placeholders as the shortest
		/// overload.
		/// </summary>
		protected void outputRecord(Results_1N out80, string matchingDir, string matchingFileName, string matchingID, long matchingScore, 
								  string x, string y, string w, string h, string r,	string key0)
		{
			out80.addImagePath(matchingDir);
			out80.addImageName(matchingFileName);
			out80.addImageID(matchingID);
			out80.addScore("" + matchingScore);
			out80.addX("" + x); out80.addY("" + y); out80.addW("" + w); out80.addH("" + h); out80.addR("" + r);
			out80.addKey0(key0); out80.addKey1("key1"); out80.addKey2("key2"); out80.addKey3("key3"); out80.addKey4("key4");
			out80.addKey5("key5"); out80.addKey6("key6"); out80.addKey7("key7"); out80.addKey8("key8"); out80.addKey9("key9");
		}

		private void error(string errorMsg)
		{
			appendText(errorMsg);
		}

		/// <summary>
		/// Changes the caller's arrays: the one with the smaller sum has each element raised by the
		/// average gap avg, capped at '9'. NElement must be at least 1 because the averages divide
		/// by it. Example: A = "55", B = "33", BWeight 100 gives sums 106 and 102, so avg is 2 and
		/// B becomes "55". That leaves dif and sqrsum at 0, so the result is 10 + 300/3 = 110.
		/// </summary>
		internal long PolyContribution(char[] A, char[] B, int NElement, long BWeight)
		{
			int asum, bsum, dis, avg, dif, sqrsum, i;
			sqrsum = dif = 0;
			asum = 0;
			for(i=0;i<NElement;++i)
			{
				asum += A[i];
			}
			bsum = 0;
			for(i=0;i<NElement;++i)
			{
				bsum += B[i];
			}
			dis = Math.Abs(asum - bsum);
			avg = dis/NElement;

			if(avg > 0)
			{
				if(asum > bsum) for(i=0;i<NElement;++i) { B[i] = (char)(B[i] + avg); if(B[i] > '9') B[i] = '9'; }
				else for(i=0;i<NElement;++i) { A[i] = (char)(A[i] + avg); if(A[i] > '9') A[i] = '9'; }
			}
			// After the shift, sqrsum ends as the mean absolute element difference and dif as the
			// range between the largest and smallest signed difference.
			sqrsum = Math.Abs(A[0] - B[0]);
			int max,min;
			max = min = A[0] - B[0];
			for(i=1;i<NElement;++i)
			{
				if(max < A[i]-B[i]) max = A[i] - B[i];
				if(min > A[i]-B[i]) min = A[i] - B[i];
				sqrsum += Math.Abs(A[i] - B[i]);
			}
			dif = Math.Abs(max - min);
			sqrsum /= NElement;
			// Identical arrays with no shift give ten times BWeight, capped at 2100000000.
			// Otherwise BWeight*3 is divided by one plus the combined gap and offset by 10.
			if(dif+sqrsum+avg == 0) 
			{
				if(BWeight <= 210000000) return(BWeight*10);
				else return 2100000000;
			}
			else 
			{
				return 10 + (BWeight*3)/(1 + (dif)+sqrsum+avg);
			}
		}
	} // end of class	
} // end of namespace
