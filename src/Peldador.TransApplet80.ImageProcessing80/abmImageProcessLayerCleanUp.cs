/*
 * Runs the cleanup stage on the image held by the shared processing object. It turns that bitmap
 * into a byte array, hands it with the width and height to the cleanup filter, and asks for output
 * for the chosen cleanup index. It then writes the result back into the same bitmap.
 */
using System.Drawing;

namespace Peldador.TransApplet80.ImageProcessing80
{
	/// <summary>
	/// Summary description for abmImageProcessLayerCleanUp.
	/// </summary>
	internal class abmImageProcessLayerCleanUp
	{
		private ImageProcessing80 imageProcessing;

		private abmImageProcessLayerCleanUpFilter cfilter;

		public abmImageProcessLayerCleanUp(ImageProcessing80 imageProcessing1)
		{
			imageProcessing=imageProcessing1;

			cfilter=new abmImageProcessLayerCleanUpFilter();
		}
		public bool imageProcess()
		{
			Bitmap bm=imageProcessing.abmipl.getImage();

			// The status flag is raised before any work, and each early return below clears it
			// again.
			imageProcessing.abmipl.setCleanUpFilterStatus(true);

			byte[] pixels=PixelGrabber.getPixels(bm);

			if(pixels==null)
			{
				imageProcessing.abmipl.setMessage("CleanUp Filter: Image to pixel conversion fails!\n");
				imageProcessing.abmipl.setCleanUpFilterStatus(false);
				return false;
			}

			int W=bm.Width;
			int H=bm.Height;
		
			bool cfilterPixelAvailable=cfilter.setPixels(pixels,W,H);
			if(!cfilterPixelAvailable)
			{
				imageProcessing.abmipl.setMessage("CleanUp Filter: Set Pixels fails!\n");
				imageProcessing.abmipl.setCleanUpFilterStatus(false);
				return false;
			}
			// The filter index is read from the owning object's current cleanup setting.
			byte[] pix=cfilter.getPixels(imageProcessing.getCleanUpFilter());

			if(pix==null)
			{
				imageProcessing.abmipl.setMessage("Clean filter fails!\n");
				imageProcessing.abmipl.setCleanUpFilterStatus(false);
				return false;
			}
			imageProcessing.abmipl.setMessage("Complete Clean Up filter "
				+imageProcessing.getCleanUpFilter());
			// The result is whatever writing the filtered bytes back into bm reports.
			return PixelGrabber.setPixels(bm, pix);
		}
	}
}
