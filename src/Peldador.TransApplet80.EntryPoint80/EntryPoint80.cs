namespace Peldador.TransApplet80.EntryPoint80
{
    /**
     *  EntryPoint80: the "script" KMeansScaleTranslationEntryPoint, ImageSegmentSignatureFilterDL and ImageToRepresentationFile hold and hand to ImageToNormalRepresentation:
     *  the pre-processing, image processing and reduction filters, with their settings, that turn an image
     *  into its neural grid.
    */
    public class EntryPoint80
    {
        internal ImagePreProcessing80.ImagePreProcessing80 ipp70;
        internal ImageProcessing80.ImageProcessing80 ip70;
        internal ReductionFilter80.ReductionFilter80 rd70;

        /// <summary>
        /// Keeps the three filters as given. Nothing is checked for null here, so holders must pass
        /// all three.
        /// </summary>
        public EntryPoint80(ImagePreProcessing80.ImagePreProcessing80 ipp70a, ImageProcessing80.ImageProcessing80 ip70a,
            ReductionFilter80.ReductionFilter80 rd70a)
        {
            ipp70 = ipp70a;
            ip70 = ip70a;
            rd70 = rd70a;
        }
    }
}
