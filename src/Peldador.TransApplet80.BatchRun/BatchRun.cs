/*
 * Wraps a BatchRunLayer built from the given Batch80 and forwards each run call and its execution
 * code to it.
 */
namespace Peldador.TransApplet80.BatchRun
{
    using Peldador.TransApplet80.Batch80;

    public class BatchRun
    {
        internal BatchRunLayer myLayer;

        public BatchRun(Batch80 a1)
        {
            myLayer = new BatchRunLayer(a1);
        }

        public bool run(int executionCode)
        {
            return myLayer.run(executionCode);
        }


    }
}
