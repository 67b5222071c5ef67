namespace Peldador.TransApplet80.BatchRun
{
    using Peldador.TransApplet80.Batch80;

    // BatchRunLayerData: what a batch run works with - Batch80, with its engines, data files and display.
    internal class BatchRunLayerData
    {
        internal Batch80 a;

        public BatchRunLayerData(Batch80 a1)
        {
            a = a1;
        }

        /// <summary>
        /// All run output goes to Batch80's display, not to the log.
        /// </summary>
        internal void appendText(string s)
        {
            a.appendText(s);
        }
    }
}
