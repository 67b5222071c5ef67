/*
 * Holds one set of image-matching settings and copies it to and from the filter objects of a
 * processing pipeline: preprocessing, image processing, reduction, signature, unsupervised, bio
 * and neural filters, a neural net, and second-layer signature and match filters. The settings
 * live in fields inherited from the base class. Each first-layer set method pushes those fields
 * into a filter through its setters and then calls the matching get method, so afterwards the
 * fields hold what the filter reports back. The get methods alone pull a filter's current values
 * into the fields. Preset methods overwrite a chosen subset of fields with fixed numbers, then
 * call the set methods for preprocessing, image processing, reduction, signature and, in three
 * presets, the neural filter.
 */
using Peldador.TransApplet80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.NeuralNet80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilterSorted80;
using Peldador.TransApplet80.UnsupervisedFilter80;

using Peldador.PolyApplet80;

namespace Peldador.TransApplet80.TransAppletParameters
{
    /// <summary>
    /// The settings fields read and written below are not declared in this class, so they come from
    /// the base data class, and every method here works on that one shared set.
    /// </summary>
    public class TranaAppletParameters : TransAppletParametersData
    {
        bool isTNS;
        public TranaAppletParameters()
        {

        }
        /// <summary>
        /// Pushes thirteen stored preprocessing values into ipre70, then reads them back through
        /// getPreProcessingFilterData. A null ipre70 throws NullReferenceException at the first
        /// setter, before any value is pushed.
        /// </summary>
        public bool setPreProcessingFilterData(Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80 ipre70)
        {
            ipre70.setBorderCut(imagePreProcessing_BorderCut);
            ipre70.setMaskX(imagePreProcessing_MaskX);
            ipre70.setMaskY(imagePreProcessing_MaskY);
            ipre70.setMaskW(imagePreProcessing_MaskW);
            ipre70.setMaskH(imagePreProcessing_MaskH);
            ipre70.setMaskType(imagePreProcessing_MaskType);
            ipre70.setStickShift(imagePreProcessing_StickShift);
            ipre70.setSkipEmptySpaceType(imagePreProcessing_SkipEmptyBorderType);
            ipre70.setSkipEmptySpacePercentage(imagePreProcessing_SkipPercent);
            ipre70.setSkipEmptySpaceThresholdFilter(imagePreProcessing_SkipThresholdFilter);
            ipre70.setSkipEmptySpaceEdgeFilter(imagePreProcessing_SkipEdgeFilter);
            ipre70.setFixedPixelSizeW(imagePreProcessing_FixedPixelSizeW);
            ipre70.setFixedPixelSizeH(imagePreProcessing_FixedPixelSizeH);
            // The read-back makes the fields mirror the filter: if a setter adjusts a value, the
            // field ends up holding the adjusted one. The result is the get method's, which is
            // always true.
            return getPreProcessingFilterData(ipre70);
        }
        /// <summary>
        /// Copies eleven values from ipre70 into the fields. Fixed pixel width and height are
        /// pushed by the set method but not read here, so those two fields keep what was stored;
        /// after setImageFinderLite, for example, they stay 200 and 200 whatever ipre70 reports.
        /// </summary>
        public bool getPreProcessingFilterData(Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80 ipre70)
        {
            imagePreProcessing_BorderCut = ipre70.getBorderCut();
            imagePreProcessing_MaskX = ipre70.getMaskX();
            imagePreProcessing_MaskY = ipre70.getMaskY();
            imagePreProcessing_MaskW = ipre70.getMaskW();
            imagePreProcessing_MaskH = ipre70.getMaskH();
            imagePreProcessing_MaskType = ipre70.getMaskType();
            imagePreProcessing_StickShift = ipre70.getStickShift();
            imagePreProcessing_SkipEmptyBorderType = ipre70.getSkipEmptySpaceType();
            imagePreProcessing_SkipPercent = ipre70.getSkipEmptySpacePercentage();
            imagePreProcessing_SkipThresholdFilter = ipre70.getSkipEmptySpaceThresholdFilter();
            imagePreProcessing_SkipEdgeFilter = ipre70.getSkipEmptySpaceEdgeFilter();

            // No value is checked, so the result is true whenever no getter throws.
            return true;
        }
        /// <summary>
        /// Pushes the edge, threshold, clean-up and double-processing choices plus the nine values
        /// R1 to B3 into ip70, then reads all thirteen back.
        /// </summary>
        public bool setImageProcessingFilterData(Peldador.TransApplet80.ImageProcessing80.ImageProcessing80 ip70)
        {
            ip70.setEdgeFilter(imageProcessing_edgeFilter);
            ip70.setThresholdFilter(imageProcessing_thresholdFilter);
            ip70.setCleanUpFilter(imageProcessing_cleanUpFilter);
            ip70.setDoubleImageProcessing(imageProcessing_doubleProcessing);
            ip70.setR1(imageProcessing_R1);
            ip70.setR2(imageProcessing_R2);
            ip70.setR3(imageProcessing_R3);
            ip70.setG1(imageProcessing_G1);
            ip70.setG2(imageProcessing_G2);
            ip70.setG3(imageProcessing_G3);
            ip70.setB1(imageProcessing_B1);
            ip70.setB2(imageProcessing_B2);
            ip70.setB3(imageProcessing_B3);
            return getImageProcessingFilterData(ip70);
        }
        /// <summary>
        /// Reads the same thirteen values the set method pushes, so for this stage the set and get
        /// pair is symmetric.
        /// </summary>
        public bool getImageProcessingFilterData(Peldador.TransApplet80.ImageProcessing80.ImageProcessing80 ip70)
        {
            imageProcessing_edgeFilter = ip70.getEdgeFilter();
            imageProcessing_thresholdFilter = ip70.getThresholdFilter();
            imageProcessing_cleanUpFilter = ip70.getCleanUpFilter();
            imageProcessing_doubleProcessing = ip70.getDoubleImageProcessing();
            imageProcessing_R1 = ip70.getR1();
            imageProcessing_R2 = ip70.getR2();
            imageProcessing_R3 = ip70.getR3();
            imageProcessing_G1 = ip70.getG1();
            imageProcessing_G2 = ip70.getG2();
            imageProcessing_G3 = ip70.getG3();
            imageProcessing_B1 = ip70.getB1();
            imageProcessing_B2 = ip70.getB2();
            imageProcessing_B3 = ip70.getB3();
            return true;
        }
        /// <summary>
        /// Pushes the reduction filter choice, segment and size cuts, border cut and the look-at
        /// window (x, y and the two lengths) into rd70, then reads all eight back.
        /// </summary>
        public bool setReductionFilterData(Peldador.TransApplet80.ReductionFilter80.ReductionFilter80 rd70)
        {
            rd70.setReductionFilter(reduction_Filter);
            rd70.setSegmentCut(reduction_SegmentCut);
            rd70.setSizeCut(reduction_SizeCut);
            rd70.setBorderCut(reduction_BorderCut);
            rd70.setLookAtX(reduction_LookAtX);
            rd70.setLookAtY(reduction_LookAtY);
            rd70.setLookAtXLength(reduction_LookAtXLength);
            rd70.setLookAtYLength(reduction_LookAtYLength);
            return getReductionFilterData(rd70);
        }
        /// <summary>
        /// Reads the same eight values the set method pushes.
        /// </summary>
        public bool getReductionFilterData(Peldador.TransApplet80.ReductionFilter80.ReductionFilter80 rd70)
        {
            reduction_Filter = rd70.getReductionFilter();
            reduction_SegmentCut = rd70.getSegmentCut();
            reduction_SizeCut = rd70.getSizeCut();
            reduction_BorderCut = rd70.getBorderCut();
            reduction_LookAtX = rd70.getLookAtX();
            reduction_LookAtY = rd70.getLookAtY();
            reduction_LookAtXLength = rd70.getLookAtXLength();
            reduction_LookAtYLength = rd70.getLookAtYLength();
            return true;
        }
        /// <summary>
        /// The signature stage has a single setting, pushed and then read back.
        /// </summary>
        public bool setSignatureFilterData(Peldador.TransApplet80.ImageSignatureFilter80.ImageSignatureFilter sig70)
        {
            sig70.setSignatureFilter(signatureFilter);
            return getSignatureFilterData(sig70);
        }
        public bool getSignatureFilterData(Peldador.TransApplet80.ImageSignatureFilter80.ImageSignatureFilter sig70)
        {
            signatureFilter = sig70.getSignatureFilter();
            return true;
        }
        /// <summary>
        /// The stored names differ from the filter's: UnsupervisedFilter_Percent goes to the fault
        /// scale and UnsupervisedFilter_CutOff to the threshold. Seven values are pushed, then read
        /// back through getUnsupervisedFilterData.
        /// </summary>
        public bool setUnsupervisedFilterData(UnsupervisedFilter usf70)
        {
            usf70.setUnsupervisedFilterFaultScale(UnsupervisedFilter_Percent);
            usf70.setUnsupervisedFilterMode(UnsupervisedFilter_Mode);
            usf70.setThreshold(UnsupervisedFilter_CutOff);
            usf70.setUnsupervisedFilterShowFile(UnsupervisedFilter_ShowFile);
            usf70.setBlurring(UnsupervisedFilter_Blurring);
            usf70.setSensitivity(UnsupervisedFilter_Sensitivity);
            usf70.setUseRelativeScore(UnsupervisedFilter_UseRelativeScore);
            return getUnsupervisedFilterData(usf70);
        }
        /// <summary>
        /// Maps the same seven values back, fault scale into UnsupervisedFilter_Percent and
        /// threshold into UnsupervisedFilter_CutOff.
        /// </summary>
        public bool getUnsupervisedFilterData(UnsupervisedFilter usf70)
        {
            UnsupervisedFilter_Percent = usf70.getUnsupervisedFilterFaultScale();
            UnsupervisedFilter_Mode = usf70.getUnsupervisedFilterMode();
            UnsupervisedFilter_CutOff = usf70.getThreshold();
            UnsupervisedFilter_ShowFile = usf70.getUnsupervisedFilterShowFile();
            UnsupervisedFilter_Blurring = usf70.getBlurring();
            UnsupervisedFilter_Sensitivity = usf70.getSensitivity();
            UnsupervisedFilter_UseRelativeScore = usf70.getUseRelativeScore();
            return true;
        }
        /// <summary>
        /// Pushes nine bio settings into bf70, with bioFilter_Percent as the fault scale and
        /// bioFilter_CutOff as the threshold, then reads all nine back.
        /// </summary>
        public bool setBioFilterData(BioFilter bf70)
        {
            bf70.setBioFilterFaultScale(bioFilter_Percent);
            bf70.setBioFilterMode(bioFilter_Mode);
            bf70.setThreshold(bioFilter_CutOff);
            bf70.setBioOutputType(bioFilter_OutputFileType);
            bf70.setBioFilterShowFile(bioFilter_ShowFile);
            bf70.setBioFilterShowScore(bioFilter_ShowScore);
            bf70.setBlurring(bioFilter_Blurring);
            bf70.setSensitivity(bioFilter_Sensitivity);
            bf70.setUseRelativeScore(bioFilter_UseRelativeScore);
            return getBioFilterData(bf70);
        }
        /// <summary>
        /// Reads the nine values in a different order from the set method, but each goes to its own
        /// field, so every pushed setting has a matching read.
        /// </summary>
        public bool getBioFilterData(BioFilter bf70)
        {
            bioFilter_Percent = bf70.getBioFilterFaultScale();
            bioFilter_Mode = bf70.getBioFilterMode();
            bioFilter_CutOff = bf70.getThreshold();
            bioFilter_OutputFileType = bf70.getBioOutputType();
            bioFilter_ShowFile = bf70.getBioFilterShowFile();
            bioFilter_Blurring = bf70.getBlurring();
            bioFilter_Sensitivity = bf70.getSensitivity();
            bioFilter_UseRelativeScore = bf70.getUseRelativeScore();
            bioFilter_ShowScore = bf70.getBioFilterShowScore();
            return true;
        }
        /// <summary>
        /// Pushes twelve neural filter settings into nf70, with neuralFilter_Percent as the fault
        /// scale and neuralFilter_CutOff as the threshold, then reads them back. These fields are
        /// the ones the live-camera presets partly overwrite.
        /// </summary>
        public bool setNeuralFilterData(NeuralFilter nf70)
        {
            nf70.setNeuralFilter(neuralFilter);
            nf70.setNeuralFilterFaultScale(neuralFilter_Percent);
            nf70.setNeuralFilterMode(neuralFilter_Mode);
            nf70.setNeuralFilterSize(neuralFilter_Size);
            nf70.setThreshold(neuralFilter_CutOff);
            nf70.setNeuralOutputType(neuralFilter_OutputFileType);
            nf70.setNeuralFilterShowFile(neuralFilter_ShowFile);
            nf70.setBlurring(neuralFilter_Blurring);
            nf70.setSensitivity(neuralFilter_Sensitivity);
            nf70.setUseRelativeScore(neuralFilter_UseRelativeScore);
            nf70.setNeuralFilterShowScore(neuralFilter_ShowScore);
            nf70.setParameter13(neuralFilter_FilterParameter13);
            return getNeuralFilterData(nf70);
        }
        /// <summary>
        /// Reads the same twelve values the set method pushes.
        /// </summary>
        public bool getNeuralFilterData(NeuralFilter nf70)
        {
            neuralFilter = nf70.getNeuralFilter();
            neuralFilter_Percent = nf70.getNeuralFilterFaultScale();
            neuralFilter_Mode = nf70.getNeuralFilterMode();
            neuralFilter_Size = nf70.getNeuralFilterSize();
            neuralFilter_CutOff = nf70.getThreshold();
            neuralFilter_OutputFileType = nf70.getNeuralOutputType();
            neuralFilter_ShowFile = nf70.getNeuralFilterShowFile();
            neuralFilter_Blurring = nf70.getBlurring();
            neuralFilter_Sensitivity = nf70.getSensitivity();
            neuralFilter_UseRelativeScore = nf70.getUseRelativeScore();
            neuralFilter_ShowScore = nf70.getNeuralFilterShowScore();
            neuralFilter_FilterParameter13 = nf70.getParameter13();
            return true;
        }
        /// <summary>
        /// This "Sorted" neural filter takes the same settings as the regular neural filter.
        /// </summary>
        public bool setNeuralFilterSortedData(NeuralFilterSorted nf70)
        {
            // Regular and sorted filters read and write the same neuralFilter_ fields, so two
            // filters set from one object get identical values. Whichever get call runs last
            // decides what is stored.
            nf70.setNeuralFilter(neuralFilter);
            nf70.setNeuralFilterFaultScale(neuralFilter_Percent);
            nf70.setNeuralFilterMode(neuralFilter_Mode);
            nf70.setNeuralFilterSize(neuralFilter_Size);
            nf70.setThreshold(neuralFilter_CutOff);
            nf70.setNeuralOutputType(neuralFilter_OutputFileType);
            nf70.setNeuralFilterShowFile(neuralFilter_ShowFile);
            nf70.setBlurring(neuralFilter_Blurring);
            nf70.setSensitivity(neuralFilter_Sensitivity);
            nf70.setUseRelativeScore(neuralFilter_UseRelativeScore);
            nf70.setNeuralFilterShowScore(neuralFilter_ShowScore);
            nf70.setParameter13(neuralFilter_FilterParameter13);
            return getNeuralFilterSortedData(nf70);
        }
        /// <summary>
        /// Overwrites the shared neuralFilter_ fields, so after this call getNeuralFilterData's
        /// earlier results are gone.
        /// </summary>
        public bool getNeuralFilterSortedData(NeuralFilterSorted nf70)
        {
            neuralFilter = nf70.getNeuralFilter();
            neuralFilter_Percent = nf70.getNeuralFilterFaultScale();
            neuralFilter_Mode = nf70.getNeuralFilterMode();
            neuralFilter_Size = nf70.getNeuralFilterSize();
            neuralFilter_CutOff = nf70.getThreshold();
            neuralFilter_OutputFileType = nf70.getNeuralOutputType();
            neuralFilter_ShowFile = nf70.getNeuralFilterShowFile();
            neuralFilter_Blurring = nf70.getBlurring();
            neuralFilter_Sensitivity = nf70.getSensitivity();
            neuralFilter_UseRelativeScore = nf70.getUseRelativeScore();
            neuralFilter_ShowScore = nf70.getNeuralFilterShowScore();
            neuralFilter_FilterParameter13 = nf70.getParameter13();
            return true;
        }
        /// <summary>
        /// This is the Neural Net data
        /// </summary>
        public bool setNeuralNetData(Peldador.TransApplet80.NeuralNet80.NeuralNet80 nn70)
        {
            // Pushes sixteen neural net settings into nn70. The internal and external weight-cut
            // fields map to the net's internal and external thresholds.
            nn70.setNeuralNet(neuralNetFilter);
            nn70.setSymmetry(neuralNetFilter_symmetry);
            nn70.setRotationType(neuralNetFilter_rotationType);
            nn70.setTranslationType(neuralNetFilter_translationType);
            nn70.setScalingType(neuralNetFilter_scalingType);
            nn70.setSensitivity(neuralNetFilter_sensitivity);
            nn70.setBlurring(neuralNetFilter_blurring);
            nn70.setInternalThreshold(neuralNetFilter_internalWeightCut);
            nn70.setExternalThreshold(neuralNetFilter_externalWeightCut);
            nn70.setSegmentSize(neuralNetFilter_segmentSize);
            nn70.setImageType(neuralNetFilter_imageType);
            nn70.setAutoSegment(neuralNetFilter_autoSegment);
            nn70.setNeuralNetMode(neuralNetFilter_neuralNetMode);
            nn70.setBlurringType(neuralNetFilter_blurringType);
            nn70.setBlurring2(neuralNetFilter_blurring2);
            nn70.setBlurring2Type(neuralNetFilter_blurring2Type);
            return getNeuralNetData(nn70);
        }
        /// <summary>
        /// Reads the sixteen pushed values back and also resets two fields that have no setter call
        /// here.
        /// </summary>
        public bool getNeuralNetData(Peldador.TransApplet80.NeuralNet80.NeuralNet80 nn70)
        {
            neuralNetFilter = nn70.getNeuralNet();
            neuralNetFilter_symmetry = nn70.getSymmetry();
            neuralNetFilter_rotationType = nn70.getRotationType();
            neuralNetFilter_translationType = nn70.getTranslationType();
            neuralNetFilter_scalingType = nn70.getScalingType();
            neuralNetFilter_sensitivity = nn70.getSensitivity();
            neuralNetFilter_blurring = nn70.getBlurring();
            neuralNetFilter_internalWeightCut = nn70.getInternalThreshold();
            neuralNetFilter_externalWeightCut = nn70.getExternalThreshold();
            neuralNetFilter_segmentSize = nn70.getSegmentSize();
            neuralNetFilter_imageType = nn70.getImageType();
            // The file display type is not read from the net; every read resets it to 0.
            neuralNetFilter_fileDisplayType = 0;
            neuralNetFilter_autoSegment = nn70.getAutoSegment();
            neuralNetFilter_neuralNetMode = nn70.getNeuralNetMode();
            // The net's double-processing field is likewise reset to 0 on each read. It is
            // separate from imageProcessing_doubleProcessing, which this does not touch.
            neuralNetFilter_doubleProcessing = 0;
            neuralNetFilter_blurringType = nn70.getBlurringType();
            neuralNetFilter_blurring2 = nn70.getBlurring2();
            neuralNetFilter_blurring2Type = nn70.getBlurring2Type();
            return true;
        }
        /// <summary>
        /// The optional second - or third etc - layer signature generator
        /// </summary>
        public bool setSignature2Data(Peldador.PolyApplet80.NNSignatureGenerator80 sig2_80)
        {
            // Unlike the first-layer set methods, the second-layer ones return true without
            // reading back, so the fields keep what was stored even if the generator changes the
            // value.
            sig2_80.setSignatureFilter(neuralNetFilter_SignatureFilter);
            return true;
        }
        public bool getSignature2Data(Peldador.PolyApplet80.NNSignatureGenerator80 sig2_80)
        {
            // Pulls the generator's signature filter into a field separate from signatureFilter,
            // so the two signature layers never overwrite each other.
            neuralNetFilter_SignatureFilter = sig2_80.getSignatureFilter();
            return true;
        }
        /// <summary>
        /// Filter for the second - or third etc - network matches 
        /// </summary>
        public bool setUnsupervisedFilter2Data(UnsupervisedFilter uf2_80)
        {
            // Only four settings reach the second-layer unsupervised filter: fault scale,
            // blurring, sensitivity and threshold. Its mode, show-file and relative-score settings
            // are left as they were on uf2_80.
            uf2_80.setUnsupervisedFilterFaultScale(neuralNetFilter_UnsupervisedFilter_FaultToleranceScale);
            uf2_80.setBlurring(neuralNetFilter_UnsupervisedFilter_Blurring);
            uf2_80.setSensitivity(neuralNetFilter_UnsupervisedFilter_Sensitivity);
            uf2_80.setThreshold(neuralNetFilter_UnsupervisedFilter_Threshold);
            return true;
        }
        public bool getUnsupervisedFilter2Data(UnsupervisedFilter uf2_80)
        {
            // Reads back the same four settings into the neuralNetFilter_UnsupervisedFilter_
            // fields, which are separate from the first-layer UnsupervisedFilter_ fields.
            neuralNetFilter_UnsupervisedFilter_FaultToleranceScale = uf2_80.getUnsupervisedFilterFaultScale();
            neuralNetFilter_UnsupervisedFilter_Blurring = uf2_80.getBlurring();
            neuralNetFilter_UnsupervisedFilter_Sensitivity = uf2_80.getSensitivity();
            neuralNetFilter_UnsupervisedFilter_Threshold = uf2_80.getThreshold();
            return true;
        }
        /// <summary>
        /// Filter for the second - or third etc - network matches 
        /// </summary>
        public bool setBioFilter2Data(BioFilter bio2_80)
        {
            // The same four settings as the second-layer unsupervised filter are pushed. Mode,
            // output type, show-file and show-score on bio2_80 are not touched.
            bio2_80.setBioFilterFaultScale(neuralNetFilter_bioFilter_FaultToleranceScale);
            bio2_80.setBlurring(neuralNetFilter_bioFilter_Blurring);
            bio2_80.setSensitivity(neuralNetFilter_bioFilter_Sensitivity);
            bio2_80.setThreshold(neuralNetFilter_bioFilter_Threshold);
            return true;
        }
        public bool getBioFilter2Data(BioFilter bio2_80)
        {
            // Fills only the neuralNetFilter_bioFilter_ fields, so first-layer bio settings stay
            // as they were.
            neuralNetFilter_bioFilter_FaultToleranceScale = bio2_80.getBioFilterFaultScale();
            neuralNetFilter_bioFilter_Blurring = bio2_80.getBlurring();
            neuralNetFilter_bioFilter_Sensitivity = bio2_80.getSensitivity();
            neuralNetFilter_bioFilter_Threshold = bio2_80.getThreshold();
            return true;
        }
        /// <summary>
        /// Filter for the second - or third etc - network matches 
        /// </summary>
        public bool setNeuralFilter2Data(NeuralFilter nf2_80)
        {
            // Pushes seven settings: the filter choice, fault scale, blurring, sensitivity,
            // threshold, size and relative score. Mode, output type, show-file, show-score and
            // parameter13 on nf2_80 are left alone.
            nf2_80.setNeuralFilter(neuralNetFilter_neuralFilter);
            nf2_80.setNeuralFilterFaultScale(neuralNetFilter_neuralFilter_FaultToleranceScale);
            nf2_80.setBlurring(neuralNetFilter_neuralFilter_Blurring);
            nf2_80.setSensitivity(neuralNetFilter_neuralFilter_Sensitivity);
            nf2_80.setThreshold(neuralNetFilter_neuralFilter_Threshold);
            nf2_80.setNeuralFilterSize(neuralNetFilter_neuralFilter_NeuralFilterSize);
            nf2_80.setUseRelativeScore(neuralNetFilter_neuralFilter_UseRelativeScore);
            return true;
        }
        public bool getNeuralFilter2Data(NeuralFilter nf2_80)
        {
            // Reads the seven values into neuralNetFilter_neuralFilter_ fields, which are separate
            // from the neuralFilter_ fields shared by the regular and sorted first-layer filters.
            neuralNetFilter_neuralFilter = nf2_80.getNeuralFilter();
            neuralNetFilter_neuralFilter_FaultToleranceScale = nf2_80.getNeuralFilterFaultScale();
            neuralNetFilter_neuralFilter_Blurring = nf2_80.getBlurring();
            neuralNetFilter_neuralFilter_Sensitivity = nf2_80.getSensitivity();
            neuralNetFilter_neuralFilter_Threshold = nf2_80.getThreshold();
            neuralNetFilter_neuralFilter_NeuralFilterSize = nf2_80.getNeuralFilterSize();
            neuralNetFilter_neuralFilter_UseRelativeScore = nf2_80.getUseRelativeScore();
            return true;
        }
        public bool setNeuralNet2Data()
        {
            return true;
        }
        //
        // Here are the PRESETS!!!
        // Better be sure you know what you are doing .... or you will sink in a big quagmire of a mess!!!
        //
        public bool setScannedMagazine(Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80 ipre70, Peldador.TransApplet80.ImageProcessing80.ImageProcessing80 ip70, Peldador.TransApplet80.ReductionFilter80.ReductionFilter80 rd70, ImageSignatureFilter sig70)
        {
            // Each preset assigns fields first and then calls the matching set method. The
            // assignments must come before the call, or the previous values would be pushed. The
            // set methods' results are ignored, and a null filter argument throws at its set call,
            // after the earlier stages have already been pushed.
            imagePreProcessing_BorderCut = 3;
            imagePreProcessing_MaskX = 0;
            imagePreProcessing_MaskY = 0;
            imagePreProcessing_MaskW = 0;
            imagePreProcessing_MaskH = 0;
            imagePreProcessing_MaskType = 0;
            imagePreProcessing_StickShift = 4;
            imagePreProcessing_SkipEmptyBorderType = 0;
            imagePreProcessing_SkipPercent = 0;
            imagePreProcessing_SkipEdgeFilter = 0;
            imagePreProcessing_SkipThresholdFilter = 0;
            // Fixed pixel width and height are not assigned in this preset, so whatever was stored
            // is pushed. After an earlier setImageFinderLite call they would still be 200 and 200.
            setPreProcessingFilterData(ipre70);

            // Only the four filter choices are set; R1 to B3 keep their stored values and are
            // pushed unchanged. The same holds in every preset below.
            imageProcessing_edgeFilter = 2;
            imageProcessing_thresholdFilter = 1;
            imageProcessing_cleanUpFilter = 2;
            imageProcessing_doubleProcessing = 0;
            setImageProcessingFilterData(ip70);
            
            // Reduction filter 3 with border cut 2 and every other reduction value 0. The same
            // eight values recur in all six presets.
            reduction_Filter = 3;
            reduction_SegmentCut = 0;
            reduction_SizeCut = 0;
            reduction_BorderCut = 2;
            reduction_LookAtX = 0;
            reduction_LookAtY = 0;
            reduction_LookAtXLength = 0;
            reduction_LookAtYLength = 0;
            setReductionFilterData(rd70);

            // Signature filter 16, the same value in every preset.
            signatureFilter = 16;
            setSignatureFilterData(sig70);


            // Always true, whatever the set calls returned.
            return true;
        }
        public bool setImageFinderLite(Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80 ipre70, Peldador.TransApplet80.ImageProcessing80.ImageProcessing80 ip70, Peldador.TransApplet80.ReductionFilter80.ReductionFilter80 rd70, ImageSignatureFilter sig70)
        {
            // Differs from setScannedMagazine only in border cut 0, stick shift 0 and an explicit
            // fixed size of 200 by 200. The image-processing, reduction and signature blocks are
            // identical.
            imagePreProcessing_BorderCut = 0;
            imagePreProcessing_MaskX = 0;
            imagePreProcessing_MaskY = 0;
            imagePreProcessing_MaskW = 0;
            imagePreProcessing_MaskH = 0;
            imagePreProcessing_MaskType = 0;
            imagePreProcessing_StickShift = 0;
            imagePreProcessing_SkipEmptyBorderType = 0;
            imagePreProcessing_SkipPercent = 0;
            imagePreProcessing_SkipEdgeFilter = 0;
            imagePreProcessing_SkipThresholdFilter = 0;
            // Because the get method never reads these two back, the 200 by 200 size stays in the
            // fields after this preset and is pushed again by later presets that do not assign it.
            imagePreProcessing_FixedPixelSizeW = 200;
            imagePreProcessing_FixedPixelSizeH = 200;
            setPreProcessingFilterData(ipre70);

            imageProcessing_edgeFilter = 2;
            imageProcessing_thresholdFilter = 1;
            imageProcessing_cleanUpFilter = 2;
            imageProcessing_doubleProcessing = 0;
            setImageProcessingFilterData(ip70);

            reduction_Filter = 3;
            reduction_SegmentCut = 0;
            reduction_SizeCut = 0;
            reduction_BorderCut = 2;
            reduction_LookAtX = 0;
            reduction_LookAtY = 0;
            reduction_LookAtXLength = 0;
            reduction_LookAtYLength = 0;
            setReductionFilterData(rd70);

            signatureFilter = 16;
            setSignatureFilterData(sig70);


            return true;
        }
        public bool setLiveCameraTrent_1(Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80 ipre70, Peldador.TransApplet80.ImageProcessing80.ImageProcessing80 ip70, Peldador.TransApplet80.ReductionFilter80.ReductionFilter80 rd70, ImageSignatureFilter sig70,
            NeuralFilter nf70)
        {
            // Matches setImageFinderLite for the image stages except the four skip-empty-space
            // values: type 6, percent 5, edge filter 1, threshold filter 2. It also configures
            // nf70.
            imagePreProcessing_BorderCut = 0;
            imagePreProcessing_MaskX = 0;
            imagePreProcessing_MaskY = 0;
            imagePreProcessing_MaskW = 0;
            imagePreProcessing_MaskH = 0;
            imagePreProcessing_MaskType = 0;
            imagePreProcessing_StickShift = 0;
            imagePreProcessing_SkipEmptyBorderType = 6;
            imagePreProcessing_SkipPercent = 5;
            imagePreProcessing_SkipEdgeFilter = 1;
            imagePreProcessing_SkipThresholdFilter = 2;
            imagePreProcessing_FixedPixelSizeW = 200;
            imagePreProcessing_FixedPixelSizeH = 200;
            setPreProcessingFilterData(ipre70);

            imageProcessing_edgeFilter = 2;
            imageProcessing_thresholdFilter = 1;
            imageProcessing_cleanUpFilter = 2;
            imageProcessing_doubleProcessing = 0;
            setImageProcessingFilterData(ip70);

            reduction_Filter = 3;
            reduction_SegmentCut = 0;
            reduction_SizeCut = 0;
            reduction_BorderCut = 2;
            reduction_LookAtX = 0;
            reduction_LookAtY = 0;
            reduction_LookAtXLength = 0;
            reduction_LookAtYLength = 0;
            setReductionFilterData(rd70);

            signatureFilter = 16;
            setSignatureFilterData(sig70);
            // Only five neural fields are assigned. The filter choice, mode, size, output type,
            // show-file, show-score and parameter13 keep their stored values and are pushed with
            // them, and the read-back may then replace all twelve.
            neuralFilter_Percent = 5;
            neuralFilter_Blurring = 2;
            neuralFilter_Sensitivity = 2;
            neuralFilter_UseRelativeScore = 1;
            neuralFilter_CutOff = 80;
            setNeuralFilterData(nf70);
            return true;
        }
        public bool setLiveCameraTrent_2(Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80 ipre70, Peldador.TransApplet80.ImageProcessing80.ImageProcessing80 ip70, Peldador.TransApplet80.ReductionFilter80.ReductionFilter80 rd70, ImageSignatureFilter sig70,
            NeuralFilter nf70)
        {
            // All image stages match setLiveCameraTrent_1 value for value. Only the neural block
            // differs.
            imagePreProcessing_BorderCut = 0;
            imagePreProcessing_MaskX = 0;
            imagePreProcessing_MaskY = 0;
            imagePreProcessing_MaskW = 0;
            imagePreProcessing_MaskH = 0;
            imagePreProcessing_MaskType = 0;
            imagePreProcessing_StickShift = 0;
            imagePreProcessing_SkipEmptyBorderType = 6;
            imagePreProcessing_SkipPercent = 5;
            imagePreProcessing_SkipEdgeFilter = 1;
            imagePreProcessing_SkipThresholdFilter = 2;
            imagePreProcessing_FixedPixelSizeW = 200;
            imagePreProcessing_FixedPixelSizeH = 200;
            setPreProcessingFilterData(ipre70);

            imageProcessing_edgeFilter = 2;
            imageProcessing_thresholdFilter = 1;
            imageProcessing_cleanUpFilter = 2;
            imageProcessing_doubleProcessing = 0;
            setImageProcessingFilterData(ip70);

            reduction_Filter = 3;
            reduction_SegmentCut = 0;
            reduction_SizeCut = 0;
            reduction_BorderCut = 2;
            reduction_LookAtX = 0;
            reduction_LookAtY = 0;
            reduction_LookAtXLength = 0;
            reduction_LookAtYLength = 0;
            setReductionFilterData(rd70);

            signatureFilter = 16;
            setSignatureFilterData(sig70);
            // Compared with the first live-camera preset, fault scale is 0 instead of 5 and
            // blurring 1 instead of 2. Sensitivity 2, relative score 1 and cutoff 80 are
            // unchanged.
            neuralFilter_Percent = 0;
            neuralFilter_Blurring = 1;
            neuralFilter_Sensitivity = 2;
            neuralFilter_UseRelativeScore = 1;
            neuralFilter_CutOff = 80;
            setNeuralFilterData(nf70);
            return true;
        }
        public bool setLiveCameraTrent(Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80 ipre70, Peldador.TransApplet80.ImageProcessing80.ImageProcessing80 ip70, Peldador.TransApplet80.ReductionFilter80.ReductionFilter80 rd70, ImageSignatureFilter sig70,
            NeuralFilter nf70)
        {
            // The image stages are again the same as in the other two live-camera presets.
            imagePreProcessing_BorderCut = 0;
            imagePreProcessing_MaskX = 0;
            imagePreProcessing_MaskY = 0;
            imagePreProcessing_MaskW = 0;
            imagePreProcessing_MaskH = 0;
            imagePreProcessing_MaskType = 0;
            imagePreProcessing_StickShift = 0;
            imagePreProcessing_SkipEmptyBorderType = 6;
            imagePreProcessing_SkipPercent = 5;
            imagePreProcessing_SkipEdgeFilter = 1;
            imagePreProcessing_SkipThresholdFilter = 2;
            imagePreProcessing_FixedPixelSizeW = 200;
            imagePreProcessing_FixedPixelSizeH = 200;
            setPreProcessingFilterData(ipre70);

            imageProcessing_edgeFilter = 2;
            imageProcessing_thresholdFilter = 1;
            imageProcessing_cleanUpFilter = 2;
            imageProcessing_doubleProcessing = 0;
            setImageProcessingFilterData(ip70);

            reduction_Filter = 3;
            reduction_SegmentCut = 0;
            reduction_SizeCut = 0;
            reduction_BorderCut = 2;
            reduction_LookAtX = 0;
            reduction_LookAtY = 0;
            reduction_LookAtXLength = 0;
            reduction_LookAtYLength = 0;
            setReductionFilterData(rd70);

            signatureFilter = 16;
            setSignatureFilterData(sig70);
            
            // This variant uses fault scale 10, blurring 3, sensitivity 6 and cutoff 10 instead of
            // 80. As in the other two, the remaining seven neural fields keep their stored values.
            neuralFilter_Percent = 10;
            neuralFilter_Blurring = 3;
            neuralFilter_Sensitivity = 6;
            neuralFilter_UseRelativeScore = 1;
            neuralFilter_CutOff = 10;
            
            setNeuralFilterData(nf70);


            return true;
        }
        public bool setDocumentDuplication(Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80 ipre70, Peldador.TransApplet80.ImageProcessing80.ImageProcessing80 ip70, Peldador.TransApplet80.ReductionFilter80.ReductionFilter80 rd70, ImageSignatureFilter sig70)
        {
            // Assigns exactly the same values as setScannedMagazine, block for block, including
            // leaving the fixed pixel size unassigned, so the two presets produce identical
            // settings from the same starting state.
            imagePreProcessing_BorderCut = 3;
            imagePreProcessing_MaskX = 0;
            imagePreProcessing_MaskY = 0;
            imagePreProcessing_MaskW = 0;
            imagePreProcessing_MaskH = 0;
            imagePreProcessing_MaskType = 0;
            imagePreProcessing_StickShift = 4;
            imagePreProcessing_SkipEmptyBorderType = 0;
            imagePreProcessing_SkipPercent = 0;
            imagePreProcessing_SkipEdgeFilter = 0;
            imagePreProcessing_SkipThresholdFilter = 0;
            setPreProcessingFilterData(ipre70);

            imageProcessing_edgeFilter = 2;
            imageProcessing_thresholdFilter = 1;
            imageProcessing_cleanUpFilter = 2;
            imageProcessing_doubleProcessing = 0;
            setImageProcessingFilterData(ip70);
            
            reduction_Filter = 3;
            reduction_SegmentCut = 0;
            reduction_SizeCut = 0;
            reduction_BorderCut = 2;
            reduction_LookAtX = 0;
            reduction_LookAtY = 0;
            reduction_LookAtXLength = 0;
            reduction_LookAtYLength = 0;
            setReductionFilterData(rd70);

            signatureFilter = 16;
            setSignatureFilterData(sig70);


            return true;
        }
    }
}
