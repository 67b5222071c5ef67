using System.Windows.Forms;

namespace Peldador.TransApplet80.NeuralNetInterface80
{
    /* peldador8429Seg is the grid region (peldador8429) of the segment locator, made on the
       net's display. */
    class peldador8429Seg : peldador8429
    {
        internal RichTextBox display;

        public peldador8429Seg(RichTextBox display1)
        {
            display = display1;
        }
    }
}
