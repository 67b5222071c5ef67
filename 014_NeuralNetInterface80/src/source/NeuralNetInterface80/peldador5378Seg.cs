namespace Peldador.TransApplet80.NeuralNetInterface80
{
    /* peldador5378Seg is the bounding box finder (peldador5378) over the segment locator's
       region (peldador8429Seg). */
    class peldador5378Seg : peldador5378
    {
        public peldador5378Seg(peldador8429Seg gd1) : base(gd1)
        {
        }
    }
}
