/*
 * Adds nothing of its own; it passes the owner through to the shared data layer.
 */
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.Results_1N80;

namespace Peldador.TransApplet80.NeuralFilterSorted80
{
	class NeuralFilterSortedLayerLow:NeuralFilterSortedLayerData{
		public NeuralFilterSortedLayerLow(NeuralFilterSorted owner1):base(owner1){}
	}
}
