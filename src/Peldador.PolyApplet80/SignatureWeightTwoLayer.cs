/*
 * Scores how well two digit-character arrays match by turning each into an image signature and
 * running a one-to-one match through a second-layer filter. The generator and the three filters
 * are internal fields set from outside after construction. signatureContribution needs sigGen and
 * the chosen filter to be assigned; otherwise it logs a message and returns 0. The match11 helpers
 * check both signatures and the filter, catch matcher exceptions, and return null on any failure,
 * which the callers turn into a 0 score. All messages go through the Helper80 passed to the
 * constructor.
 */
using System;
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.UnsupervisedFilter80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;

namespace Peldador.PolyApplet80
{
	public class SignatureWeightTwoLayer
	{
		/// <summary>
		/// Receives every message written by appendText and setText.
		/// </summary>
		internal Peldador.TransApplet80.Helper80.Helper80 h80;

		internal NNSignatureGenerator80 sigGen;
		internal UnsupervisedFilter nnusFilter;
		internal BioFilter nnbioFilter;
		internal NeuralFilter nnneuralFilter;

		/// <summary>
		/// nnResults, imgSigA and imgSigB hold only the most recent call's values and are
		/// overwritten by each signatureContribution call.
		/// </summary>
		private Results_1N nnResults;
		private Peldador.TransApplet80.ImageSignature80.ImageSignature80 imgSigA, imgSigB;

		private RichTextBox richTextBox1 = new RichTextBox();
		private bool canPrint = false;

		public SignatureWeightTwoLayer(Peldador.TransApplet80.Helper80.Helper80 h80a)
		{
			h80 = h80a;
		}

		// simple match using signature directly.
		internal long simpleContribution(char[] A, char[] B, int NElement, long BWeight)
		{
			// Each element adds its absolute difference divided by 10, truncated, so a gap of 25
			// adds 2 and gaps under 10 add nothing. The sum is returned negated, so closer arrays
			// score nearer 0. BWeight plays no part.
			int score = 0;
			
			for(int i=0;i<NElement;++i)
			{
				score += Math.Abs(A[i] - B[i])/10;
			}
			if(canPrint) appendText(""+score+"\n");
			return (-score);
		}

		/// <summary>
		/// Always matches with the unsupervised filter; the mCode overload below lets the caller
		/// pick another.
		/// </summary>
		public long signatureContribution(char[] A, char[] B, int NElement)
		{
			if(sigGen == null)
			{
				appendText("No Signature Dilter assigned!\n");
				return 0;
			}
			if(A == null) { appendText("Unspecified Error!\n"); return 0; }
			if(B == null) { appendText("Unspecified Error!\n"); return 0; }
			// NElement may not exceed either array's length; rejected input returns 0, the same
			// value as a failed match.
			if(NElement > A.Length) { appendText("Unspecified Error!\n"); return 0; }
			if(NElement > B.Length) { appendText("Unspecified Error!\n"); return 0; }

			int aNoZeroed=0, bNoZeroed=0, i;

			// The int copies are as long as the full input arrays, so slots from NElement onward
			// stay 0; the counters tally elements above the character '0'.
			int[] aLast = new int[A.Length];
			int[] bLast = new int[B.Length];

			aNoZeroed = 0;
			for(i=0;i< NElement;++i)
			{
				aLast[i] = A[i];
				if(A[i] > '0') ++aNoZeroed;
			}
			
			bNoZeroed = 0;
			for(i=0;i<NElement;++i)
			{
				bLast[i] = B[i];
				if(B[i] > '0') ++bNoZeroed;
			}
			// by default, simple match using unsupervised filter2

			imgSigA = null;
			imgSigB = null;
			
			imgSigA = sigGen.getSignature(aLast, NElement, aNoZeroed);
			imgSigB = sigGen.getSignature(bLast, NElement, bNoZeroed);
			if(canPrint) appendText("" + imgSigA.toString() + "\n");
			if(canPrint) appendText("" + imgSigB.toString() + "\n");

			nnResults = match11_US(imgSigA, imgSigB);
			if(nnResults == null) { appendText("1:1 Matching fails!\n"); return 0; }
			if(canPrint && nnResults.getStatus()) appendText("" + long.Parse(nnResults.getScore(0)) + "\n\n");
			// The score is the first entry of the result, stored as text and parsed here; a result
			// whose status is false yields 0.
			if (nnResults.getStatus()) return long.Parse(nnResults.getScore(0));
		
			return 0;
		}
		
		/// <summary>
		/// mCode 1 or any unlisted value uses the unsupervised filter, 2 the bio filter, 3 the
		/// neural filter.
		/// </summary>
		public long signatureContribution(char[] A, char[] B, int NElement, int mCode)
		{
			// default unsupervised filter
			if(sigGen == null)
			{
				appendText("No Signature Filter assigned!\n");
				return 0;
			}
			if(A == null) { appendText("Unspecified Error!\n"); return 0; }
			if(B == null) { appendText("Unspecified Error!\n"); return 0; }
			if(NElement > A.Length) { appendText("Unspecified Error!\n"); return 0; }
			if(NElement > B.Length) { appendText("Unspecified Error!\n"); return 0; }

			int aNoZeroed=0, bNoZeroed=0, i;

			int[] aLast = new int[A.Length];
			int[] bLast = new int[B.Length];

			aNoZeroed = 0;
			for(i=0;i< NElement;++i)
			{
				aLast[i] = A[i];
				if(A[i] > '0')  ++aNoZeroed;
			}
			bNoZeroed = 0;
			for(i=0;i<NElement;++i)
			{
				bLast[i] = B[i];
				if(B[i] > '0') ++bNoZeroed;
			}
			// by default, simple match using unsupervised filter2

			imgSigA = null; imgSigB = null;
			imgSigA = sigGen.getSignature(aLast, NElement, aNoZeroed);
			imgSigB = sigGen.getSignature(bLast, NElement, bNoZeroed);
			if(canPrint) appendText("" + imgSigA.toString() + "\n");
			if(canPrint) appendText("" + imgSigB.toString() + "\n");

			switch(mCode) {
				case 1: // nnusFilter
					nnResults = match11_US(imgSigA, imgSigB);
					break;
				case 2: // nnbioFilter
					nnResults = match11_Bio(imgSigA, imgSigB);
					break;
				case 3: // nnneuralFilter
					nnResults = match11_NF(imgSigA, imgSigB);
					break;
				default: // default unsupervised Filter2
					nnResults = match11_US(imgSigA, imgSigB);
					break;
			}
			if(nnResults == null) { appendText("1:1 Matching fails!\n"); return 0; }
			
			if(canPrint && nnResults.getStatus()) appendText("" + long.Parse(nnResults.getScore(0)) + "\n\n");
			if (nnResults.getStatus()) return long.Parse(nnResults.getScore(0));
		
			return 0;
		}

		/// <summary>
		/// Logs and returns null when either signature has a status of 0 or below, when nnusFilter
		/// is unset, or when findMatch11 throws; match11_Bio and match11_NF make the same checks
		/// with their own filter.
		/// </summary>
		private Results_1N match11_US(Peldador.TransApplet80.ImageSignature80.ImageSignature80 imgSigA, Peldador.TransApplet80.ImageSignature80.ImageSignature80 imgSigB)
		{
			if(imgSigA.getStatus() <= 0)
			{
				appendText("No First Signature! \n");
				return null;
			}
			if(imgSigB.getStatus() <= 0)
			{
				appendText("No Second Signature! \n");
				return null;
			}

			if(nnusFilter == null)
			{
				appendText("Two layer Archetecture: Layer 2 has No Unsupervised Filter! \n");
				return null;
			}
			try 
			{
				return nnusFilter.findMatch11(imgSigA, imgSigB);
			}
			catch( Exception e)
			{
				appendText("UnsupervisedFilter2 1:1 Matching fails:\n" + e.ToString() + "\n");
				return null;
			}
		}

		private Results_1N match11_Bio(Peldador.TransApplet80.ImageSignature80.ImageSignature80 imgSigA, Peldador.TransApplet80.ImageSignature80.ImageSignature80 imgSigB)
		{
			if(imgSigA.getStatus() <= 0)
			{
				appendText("No First Signature! \n");
				return null;
			}
			if(imgSigB.getStatus() <= 0)
			{
				appendText("No Second Signature! \n");
				return null;
			}

			if(nnbioFilter == null)
			{
				appendText("Two layer Archetecture: Layer 2 has No BioFilter! \n");
				return null;
			}
			try 
			{
				return nnbioFilter.findMatch11(imgSigA, imgSigB);
			}
			catch( Exception e)
			{
				appendText("BioFilter2 1:1 Matching fails:\n" + e.ToString() + "\n");
				return null;
			}
		}
		
		private Results_1N match11_NF(Peldador.TransApplet80.ImageSignature80.ImageSignature80 imgSigA, Peldador.TransApplet80.ImageSignature80.ImageSignature80 imgSigB)
		{
			if(imgSigA.getStatus() <= 0)
			{
				appendText("No First Signature! \n");
				return null;
			}
			if(imgSigB.getStatus() <= 0)
			{
				appendText("No Second Signature! \n");
				return null;
			}

			if(nnneuralFilter == null)
			{
				appendText("Two layer Archetecture: Layer 2 has No Neural Filter! \n");
				return null;
			}
			try 
			{
				return nnneuralFilter.findMatch11(imgSigA, imgSigB);
			}
			catch( Exception e)
			{
				appendText("NeuralFilter2 1:1 Matching fails:\n" + e.ToString() + "\n");
				return null;
			}
		}

		/// <summary>
		/// Forwards to h80, so the constructor must have been given a non-null helper before any
		/// message is written.
		/// </summary>
		internal void appendText(string s)
		{
			h80.appendText(s);
		}
		internal void setText(string s)
		{
			h80.setText(s);
		}
	} // end of class
}
