/*
 * Scores how alike two equal-length character arrays are, either by a summed per-element
 * difference or by turning each array into an image signature and asking an unsupervised filter
 * for a one-to-one match score. The constructor builds the signature generator and filters once,
 * all sharing one private text box. Diagnostic text is routed through the helper passed in.
 */
using System;

namespace Peldador.PolyApplet80
{
    public class SignatureWeight
    {
        internal Peldador.TransApplet80.Helper80.Helper80 h80 = null;
        /// <summary>
        /// Read only in the constructor, so the bio and neural filters are created only if this is
        /// true when the constructor body runs.
        /// </summary>
        internal bool useNeuralFilter = false;

        private System.Windows.Forms.RichTextBox richTextBox1 = new System.Windows.Forms.RichTextBox();
        private NNSignatureGenerator80 sigGen;
        internal Peldador.TransApplet80.UnsupervisedFilter80.UnsupervisedFilter nnusFilter;
        internal Peldador.TransApplet80.BioFilter80.BioFilter nnbioFilter;
        internal Peldador.TransApplet80.NeuralFilter80.NeuralFilter nnneuralFilter;
        private Peldador.TransApplet80.Results_1N80.Results_1N nnResults;
        private bool canPrint       = false; // Can Print

        public SignatureWeight(Peldador.TransApplet80.Helper80.Helper80 h80a)
        {
            h80 = h80a;
           
            try
            {
                sigGen = new NNSignatureGenerator80(richTextBox1);
                nnusFilter = new Peldador.TransApplet80.UnsupervisedFilter80.UnsupervisedFilter(richTextBox1);
                // Threshold and fault scale are fixed here, before any match is requested.
                nnusFilter.setThreshold(0);
                nnusFilter.setUnsupervisedFilterFaultScale(50);

                if (useNeuralFilter)
                {
                    nnbioFilter = new Peldador.TransApplet80.BioFilter80.BioFilter(richTextBox1);
                    nnneuralFilter = new Peldador.TransApplet80.NeuralFilter80.NeuralFilter(nnbioFilter, richTextBox1);
                }

            }
            catch (Exception ex)
            {
                // Construction errors are reported as text rather than rethrown, so later calls
                // may find sigGen or nnusFilter still null.
                appendText(ex.ToString() + "\n");
            }
        }
        /// <summary>
        /// Sums the absolute code difference of each element, integer-divided by ten, and negates
        /// it so closer arrays score higher. For example, '5' against '9' differs by 4 and adds 0,
        /// while a difference of 25 adds 2. NElement must not exceed either array's length.
        /// </summary>
        internal long simpleContribution(char[] A, char[] B, int NElement, long BWeight)
        {
            int e = 0;
            for (int b = 0; b < NElement; b++)
            {
                e += Math.Abs(A[b] - B[b]) / 10;
            }
            if (canPrint)
            {
                appendText(e + "\n");
            }
            return (-e);
        }

        public long signatureContribution(char[] A, char[] B, int NElement)
        {
            int whitePixelsA, whitePixelsB, b;

            int[] Af = new int[A.Length];
            int[] Bf = new int[B.Length];
            whitePixelsA = 0;

            // Each character's code value is copied, and anything above '0' counts as a white
            // pixel for the signature.
            for (b = 0; b < NElement; b++)
            {
                Af[b] = A[b];

                if (A[b] > '0')
                    whitePixelsA = whitePixelsA + 1;
            }

            whitePixelsB = 0;

            for (b = 0; b < NElement; b++)
            {
                Bf[b] = B[b];

                if (B[b] > '0')
                    whitePixelsB = whitePixelsB + 1;
            }

            Peldador.TransApplet80.ImageSignature80.ImageSignature80 A_Signature = sigGen.getSignature(Af, NElement, whitePixelsA);
            Peldador.TransApplet80.ImageSignature80.ImageSignature80 B_Signature = sigGen.getSignature(Bf, NElement, whitePixelsB);

            if (canPrint)
            {
                appendText("A signature = " + A_Signature.toString() + "\n");
            }

            if (canPrint)
            {
                appendText("B signature = " + B_Signature.toString() + "\n");
            }

            nnResults = nnusFilter.findMatch11(A_Signature, B_Signature);

            if ((canPrint) && (nnResults.getStatus()))
            {
                appendText(long.Parse(nnResults.getScore(0)) + "\n\n");
            }
            // A failed match yields 0. A successful match's first score is parsed as a long, which
            // throws if the text is not numeric.
            if (nnResults.getStatus())
            {
                return long.Parse(nnResults.getScore(0));
            }
            else
            {
                return 0;
            }
        } // End Function


        /// <summary>
        /// Both text methods forward to h80.
        /// </summary>
        internal void appendText(string s)
        {
            h80.appendText(s);
        }

        internal void setText(string s)
        {
            h80.setText(s);
        }
    }

}
