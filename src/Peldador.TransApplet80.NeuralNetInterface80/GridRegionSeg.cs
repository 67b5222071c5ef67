using System.Windows.Forms;

namespace Peldador.TransApplet80.NeuralNetInterface80
{
    /* GridRegionSeg is the grid region (GridRegion) of the segment locator, made on the
       net's display. */
    class GridRegionSeg : GridRegion
    {
        /// <summary>
        /// A new one is made on every datagenSeg and newEntryPoint call, sized from the current
        /// neuron width and height.
        /// </summary>
        internal RichTextBox display;

        public GridRegionSeg(RichTextBox display1)
        {
            display = display1;
        }
    }
}
