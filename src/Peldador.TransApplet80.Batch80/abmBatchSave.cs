/*
 * Builds a text listing of every batch parameter and shows it on the display. For each section, a
 * getData method fills the values first and the matching PrintData method then appends them to one
 * shared StringBuilder, so the sections come out in the order called here.
 */
namespace Peldador.TransApplet80.Batch80
{
    using System;
    using System.Text;

    internal class abmBatchSave : BatchLayerSave_abm70Low
    {
        public abmBatchSave(BatchLayer abmb1) : base(abmb1)
        {
        }

        internal bool printData()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                this.getDataHeader();
                this.PrintDataHeader(sb);
                this.getDataInput();
                this.PrintDataInput(sb);
                this.getDataImagePreProcessing();
                this.PrintDataImagePreProcessing(sb);
                this.getDataImageProcessing();
                this.PrintDataImage(sb);
                this.getDataReduction();
                this.PrintDataReduction(sb);
                this.getDataSignature();
                this.PrintDataSignature(sb);
                this.getDataUnsupervised();
                this.PrintDataUnsupervised(sb);
                this.getDataBioFilter();
                this.PrintDataBioFilter(sb);
                this.getDataNeuralFilter();
                this.PrintDataNeuralFilter(sb);
                this.getDataNeuralNet();
                this.PrintDataNeuralNet(sb);
                this.getDataSmallsegment();
                this.PrintDataSmallSegment(sb);
                this.getDataadditionalInt();
                this.PrintDataadditionalInt(sb);
                this.getDataadditionalString();
                this.PrintDataadditionalString(sb);
                // Clears the display only after the whole listing is built, so a failure part way
                // leaves the old text and adds the exception.
                this.setText("");
                // "End" marks the end of the listing.
                this.appendText(sb.ToString() + "\nEnd\n");
            }
            catch (Exception e)
            {
                this.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }
    }
}
