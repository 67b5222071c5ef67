/*
 * Runs the edge stage: it takes the bitmap and edge code from the processor's shared layer, turns
 * the bitmap into bytes, filters them, and writes the result back. A failed step sets the edge
 * status to false, replaces the message and returns false.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Peldador.TransApplet80.ImageProcessing80
{
	internal class abmImageProcessLayerEdge
	{
		private ImageProcessing80 processor;
		private abmImageProcessLayerEdgeFilter efilter;
		
		public abmImageProcessLayerEdge(ImageProcessing80 processor1)
		{
			processor=processor1;
			efilter=new abmImageProcessLayerEdgeFilter();
		}
		public bool imageProcess()
		{
			Bitmap b=processor.abmipl.getImage();
			// The status is set to true first, and each failed check below clears it.
			processor.abmipl.setEdgeFilterStatus(true);
			byte[] pixels=PixelGrabber.getPixels(b);
			if(pixels==null)
			{
				processor.abmipl.setMessage("Edge Filter: Image to pixel conversion fails. "+PixelGrabber.getMessage());
				processor.abmipl.setEdgeFilterStatus(false);
				return false;
			}
			if(!efilter.setPixels(pixels,b.Width,b.Height))
			{
				processor.abmipl.setMessage("Edge Filter: Set Pixels fails!\n");
				processor.abmipl.setEdgeFilterStatus(false);
				return false;
			}
			byte[] epixels=efilter.getPixels(processor.abmipl.getEdgeFilterCode());
			if(epixels==null)
			{
				processor.abmipl.setMessage("Edge filter fails!\n");
				processor.abmipl.setEdgeFilterStatus(false);
				return false;
			}
			// The filtered bytes go back into the bitmap the layer holds, so the input image is
			// changed in place.
			return PixelGrabber.setPixels(b,epixels);
		}
	}
}
