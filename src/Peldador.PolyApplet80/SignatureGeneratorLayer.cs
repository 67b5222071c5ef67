/*
 * Turns an input int array into an ImageSignature80 by running steps 2 to 5 of the base class in
 * order. The first failing step ends the call with status -2, -3, -4 or -5. A full run sets status
 * 1 and attaches the template built by step 5. Only failures of steps 2 and 3 write a message
 * here.
 */
using System;
using Peldador.TransApplet80.ImageSignature80;
namespace Peldador.PolyApplet80
{
	/// <summary> This class provides a wrapper that generates a signature from the image data.  
	/// </summary>
	class SignatureGeneratorLayer:SignatureGeneratorLayerLow
	{
		internal System.String[] NNSignatureFilterNames = new System.String[]{"SignatureFilter 0", "SignatureFilter 1", "SignatureFilter 2", "SignatureFilter 3", "SignatureFilter 4", "SignatureFilter 5", "SignatureFilter 6", "SignatureFilter 7", "SignatureFilter 8", "SignatureFilter 9", "SignatureFilter 10", "SignatureFilter 11", "SignatureFilter 12", "SignatureFilter 13", "SignatureFilter 14", "SignatureFilter 15", "SignatureFilter 16", "SignatureFilter 17", "SignatureFilter 18", "SignatureFilter 19"};
		
		internal int SignatureFilterDefaultIndex;
		
		public SignatureGeneratorLayer(NNSignatureGenerator80 a1):base(a1)
		{
		}
		
		public ImageSignature80 getSignature(int[] bImage, int NElement, int sum)
		{
			bool bo;
			ImageSignature80 imgSig = new ImageSignature80();
			
			bo = step2_preprocessing(bImage, NElement);
			if (bo == false)
			{
				imgSig.setStatus(- 2);
				appendText("SignatureGenerator.getSignature: 2. Image Preprocessing Fails!\n");
				return imgSig;
			}
			
			bo = step3_imageprocessing();
			if (bo == false)
			{
				appendText("Image Processing fails!\n");
				imgSig.setStatus(- 3);
				return imgSig;
			}
			
			// Stores the array, NElement and sum in the ImagePacket80 that the Attributor was
			// created with in initObject, before step 5 queries attributes.
			bo = step4_normalization(bImage, NElement, sum);
			if (bo == false)
			{
				imgSig.setStatus(- 4);
				return imgSig;
			}
			
			bo = step5_signature();
			if (bo == false)
			{
				imgSig.setStatus(- 5);
				return imgSig;
			}

			// step5_signature fails on a null template, so localTemplate is non-null here. The
			// input carries no file, so path, name and ID are set to "NA".
			imgSig.setStatus(1);
            imgSig.setSignature(localTemplate);
            imgSig.setImagePath("NA");
			imgSig.setImageName("NA");
			imgSig.setID("NA");

			return imgSig;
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
