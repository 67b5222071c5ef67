namespace Peldador.TransApplet80.BatchRun
{
    using Peldador.TransApplet80.Batch80;
    using Peldador.Helper80;
    using Peldador.TransAppletParameters80;
    using Peldador.UnsupervisedFilter80;
    using Peldador.ImageSignatureFilter80;
    using Peldador.Input80;
    using Peldador.UnsupervisedFilter80.UnsupGraph;
    using Peldador.NeuralFilter80;
    using Peldador.Results_1N80;
    using Peldador.BioFilter80;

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
