/*
 * Holds the image path list that the layer's setList, getList and run share.
 */
namespace Peldador.TransApplet80.TrackingAuto80
{
	// the names of searched images
	class TrackingAutoLayerData
	{
		internal string[] filelist;

		internal void setList(string[] filelista)
		{
			filelist = filelista;
		}

		internal string[] getList()
		{
			return filelist;
		}

	}

}
