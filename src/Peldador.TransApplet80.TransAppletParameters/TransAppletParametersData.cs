/*
 * Holds one flat set of settings for an image-matching run as public fields, plus a reference to a
 * Results_1N object. The fields fall into prefix groups: image pre-processing, processing,
 * reduction, signature, unsupervised, bio, neural, neural-net, batch, small-segment, key-image,
 * search-source and spare slots. The class has no methods or checks: a caller creates an instance,
 * which fills each field from its initializer or the C# default, then reads and writes fields
 * directly. Because it is a class with public fields, every holder of the same reference sees
 * every write. The using directive brings Results_1N into scope for the last field.
 */
using Peldador.TransApplet80.Results_1N80;

namespace Peldador.TransApplet80.TransAppletParameters
{
	/// <summary>
	/// With no declared constructor, C# supplies a public parameterless one; new
	/// TransAppletParametersData() runs the field initializers in declaration order and leaves
	/// every uninitialized int at 0 and the Results_1N field at null. Any int, negative or out of
	/// range, can be stored, since nothing here limits values.
	/// </summary>
	public class TransAppletParametersData
	{
		/// <summary>
		/// Starts at 0 like every int without an initializer; the class never sets it.
		/// </summary>
		public int executionCode;

		public int imagePreProcessing_BorderCut;

		/// <summary>
		/// The four mask values all start at 0, and nothing here ties W and H to X and Y or keeps
		/// them non-negative.
		/// </summary>
		public int imagePreProcessing_MaskX;
		public int imagePreProcessing_MaskY;
		public int imagePreProcessing_MaskW;
		public int imagePreProcessing_MaskH;
		public int imagePreProcessing_MaskType;
		public int imagePreProcessing_StickShift;
		public int imagePreProcessing_SkipEmptyBorderType;
		public int imagePreProcessing_SkipPercent;
		public int imagePreProcessing_SkipEdgeFilter;
		public int imagePreProcessing_SkipThresholdFilter;

		public int imagePreProcessing_FixedPixelSizeW;
		public int imagePreProcessing_FixedPixelSizeH;

		/// <summary>
		/// Numbered spare int slots default to 0 and carry no behaviour here.
		/// </summary>
		public int imagePreProcessing_parameter13;
		public int imagePreProcessing_parameter14;
		public int imagePreProcessing_parameter15;
		public int imagePreProcessing_parameter16;
		public int imagePreProcessing_parameter17;
		public int imagePreProcessing_parameter18;
		public int imagePreProcessing_parameter19;

		/// <summary>
		/// These eleven slots, numbered 9 to 19, are strings initialized to "0", so reading one
		/// before assignment yields the text "0", not a null reference; parsed as an integer it
		/// gives 0.
		/// </summary>
		public string input_parameter9 = "0" ;
		public string input_parameter10 = "0" ;
		public string input_parameter11 = "0" ;
		public string input_parameter12 = "0" ;
		public string input_parameter13 = "0" ;
		public string input_parameter14 = "0" ;
		public string input_parameter15 = "0" ;
		public string input_parameter16 = "0" ;
		public string input_parameter17 = "0" ;
		public string input_parameter18 = "0" ;
		public string input_parameter19 = "0" ;
		
		/// <summary>
		/// A fresh instance starts with edge filter 2, threshold filter 1 and clean-up filter 2.
		/// </summary>
		public int imageProcessing_edgeFilter = 2;
		public int imageProcessing_thresholdFilter = 1;
		public int imageProcessing_cleanUpFilter = 2;

		/// <summary>
		/// The second and third values of each colour channel get defaults of 128 and 2, while the
		/// first values at R1, G1 and B1 have no initializer; a fresh instance therefore holds the
		/// triple 0, 128, 2 for each of R, G and B.
		/// </summary>
		public int imageProcessing_R2 = 128;
		public int imageProcessing_R3 = 2;

		public int imageProcessing_G2 = 128;
		public int imageProcessing_G3 = 2;

		public int imageProcessing_B2 = 128;
		public int imageProcessing_B3 = 2;


		/// <summary>
		/// Defaults to 0.
		/// </summary>
		public int imageProcessing_doubleProcessing;

		public int imageProcessing_R1;
		public int imageProcessing_G1;
		public int imageProcessing_B1;

		public int imageProcessing_parameter14;
		public int imageProcessing_parameter15;
		public int imageProcessing_parameter16;
		public int imageProcessing_parameter17;
		public int imageProcessing_parameter18;
		public int imageProcessing_parameter19;

		/// <summary>
		/// The whole reduction group, including the LookAt window origin and lengths, starts at 0.
		/// </summary>
		public int reduction_Filter;
		public int reduction_SegmentCut;
		public int reduction_SizeCut;
		public int reduction_BorderCut;
		
		public int reduction_LookAtX;
		public int reduction_LookAtY;
		public int reduction_LookAtXLength;
		public int reduction_LookAtYLength;

		public int reduction_parameter9;
		public int reduction_parameter10;
		public int reduction_parameter11;
		public int reduction_parameter12;
		public int reduction_parameter13;
		public int reduction_parameter14;
		public int reduction_parameter15;
		public int reduction_parameter16;
		public int reduction_parameter17;
		public int reduction_parameter18;
		public int reduction_parameter19;

		/// <summary>
		/// The master value and every Library/Key pair of Type and Mode below default to 0; Library
		/// and Key settings are separate fields, so changing one side leaves the other untouched.
		/// </summary>
		public int signatureFilter;

		public int signatureFilter_LibrarySymmetry;
		public int signatureFilter_KeySymmetry;

		public int signatureFilter_LibraryTranslationType;
		public int signatureFilter_LibraryTranslationpMode;

		public int signatureFilter_KeyTranslationType;
		public int signatureFilter_KeyTranslationpMode;

		public int signatureFilter_LibraryRotationType;
		public int signatureFilter_LibraryRotationMode;

		public int signatureFilter_KeyRotationType;
		public int signatureFilter_KeyRotationMode;

		public int signatureFilter_LibraryScaleType;
		public int signatureFilter_LibraryScaleMode;

		public int signatureFilter_KeyScaleType;
		public int signatureFilter_KeyScaleMode;

		public int signatureFilter_LibraryFlipType;
		public int signatureFilter_LibraryFlipMode;

		public int signatureFilter_KeyFlipType;
		public int signatureFilter_KeyFlipMode;

		public int signatureFilter_LibraryStretchType;
		public int signatureFilter_LibraryStretchMode;

		public int signatureFilter_KeyStretchType;
		public int signatureFilter_KeyStretchMode;

		public int signatureFilter_LibrarySkewType;
		public int signatureFilter_LibrarySkewMode;

		public int signatureFilter_KeySkewType;
		public int signatureFilter_KeySkewMode;

		public int signatureFilter_LibraryResizeType;
		public int signatureFilter_LibraryResizeMode;

		public int signatureFilter_KeyResizeType;
		public int signatureFilter_KeyResizeMode;

		public int signatureFilter_LibraryInvertColorType;
		public int signatureFilter_LibraryInvertColorMode;

		public int signatureFilter_KeyInvertColorType;
		public int signatureFilter_KeyInvertColorMode;

		/// <summary>
		/// Spare numbered slots 36 to 39, all 0 on a new instance.
		/// </summary>
		public int signatureFilter_Parameter36;
		public int signatureFilter_Parameter37;
		public int signatureFilter_Parameter38;
		public int signatureFilter_Parameter39;
		
		/// <summary>
		/// The switch and its Mode, CutOff, OutputFileType, UseRelativeScore and AutoSegment
		/// settings start at 0.
		/// </summary>
		public int UnsupervisedFilterFilter;
		public int UnsupervisedFilter_Mode;
		public int UnsupervisedFilter_CutOff;
		public int UnsupervisedFilter_OutputFileType;
		public int UnsupervisedFilter_UseRelativeScore;
		public int UnsupervisedFilter_AutoSegment;

		public int UnsupervisedFilter_Parameter12;
		public int UnsupervisedFilter_Parameter13;
		public int UnsupervisedFilter_Parameter14;
		public int UnsupervisedFilter_Parameter15;
		public int UnsupervisedFilter_Parameter16;
		public int UnsupervisedFilter_Parameter17;
		public int UnsupervisedFilter_Parameter18;
		public int UnsupervisedFilter_Parameter19;

		/// <summary>
		/// Defaults Percent 20, ShowFile 1, Blurring 2, Sensitivity 4 and ShowScore 1; the bio
		/// group at its own block repeats the same five numbers.
		/// </summary>
		public int UnsupervisedFilter_Percent = 20;
		public int UnsupervisedFilter_ShowFile = 1;
		public int UnsupervisedFilter_Blurring = 2;
		public int UnsupervisedFilter_Sensitivity = 4;
		public int UnsupervisedFilter_ShowScore = 1;

		/// <summary>
		/// The switch and its first five settings start at 0, as in the unsupervised group.
		/// </summary>
		public int bioFilter;
		public int bioFilter_Mode;
		public int bioFilter_CutOff;
		public int bioFilter_OutputFileType;
		public int bioFilter_UseRelativeScore;
		public int bioFilter_AutoSegment;

		public int bioFilter_Parameter12;
		public int bioFilter_Parameter13;
		public int bioFilter_Parameter14;
		public int bioFilter_Parameter15;
		public int bioFilter_Parameter16;
		public int bioFilter_Parameter17;
		public int bioFilter_Parameter18;
		public int bioFilter_Parameter19;

		/// <summary>
		/// Same five defaults as the unsupervised group: 20, 1, 2, 4, 1.
		/// </summary>
		public int bioFilter_Percent = 20;
		public int bioFilter_ShowFile = 1;
		public int bioFilter_Blurring = 2;
		public int bioFilter_Sensitivity = 4;
		public int bioFilter_ShowScore = 1;

		/// <summary>
		/// Unlike the unsupervised and bio groups, the neural group's switch is declared further
		/// down with initializer 2, so a fresh instance has it at 2 rather than 0.
		/// </summary>
		public int neuralFilter_Mode;
		public int neuralFilter_CutOff;
		public int neuralFilter_OutputFileType;
		public int neuralFilter_UseRelativeScore;
		public int neuralFilter_AutoSegment;

		/// <summary>
		/// Thirteen spare slots, numbered 13 to 25, all 0 by default.
		/// </summary>
		public int neuralFilter_FilterParameter13;
		public int neuralFilter_FilterParameter14;
		public int neuralFilter_FilterParameter15;
		public int neuralFilter_FilterParameter16;
		public int neuralFilter_FilterParameter17;
		public int neuralFilter_FilterParameter18;
		public int neuralFilter_FilterParameter19;
		public int neuralFilter_FilterParameter20;
		public int neuralFilter_FilterParameter21;
		public int neuralFilter_FilterParameter22;
		public int neuralFilter_FilterParameter23;         
		public int neuralFilter_FilterParameter24;
		public int neuralFilter_FilterParameter25;

		/// <summary>
		/// Defaults switch 2, Percent 20, Size 2, ShowFile 1, Blurring 2, Sensitivity 4 and
		/// ShowScore 1; apart from the added Size, the last five match the unsupervised and bio
		/// groups.
		/// </summary>
		public int neuralFilter = 2;
		public int neuralFilter_Percent = 20;
		public int neuralFilter_Size = 2;
		public int neuralFilter_ShowFile = 1;
		public int neuralFilter_Blurring = 2;
		public int neuralFilter_Sensitivity = 4;
		public int neuralFilter_ShowScore = 1;

		/// <summary>
		/// The switch, transform types, cuts, segment settings, mode and double-processing flag of
		/// the neural-net group start at 0.
		/// </summary>
		public int neuralNetFilter;
		public int neuralNetFilter_rotationType;
		public int neuralNetFilter_translationType;
		public int neuralNetFilter_scalingType;
		public int neuralNetFilter_externalWeightCut;
		public int neuralNetFilter_segmentSize;
		public int neuralNetFilter_fileDisplayType;
		public int neuralNetFilter_autoSegment;
		public int neuralNetFilter_neuralNetMode;
		public int neuralNetFilter_doubleProcessing;
		
		/// <summary>
		/// No initializers here, so blurring2 and the three type fields start at 0, while the
		/// matching blurring, blurringType and sensitivity2 values further down have non-zero
		/// defaults.
		/// </summary>
		public int neuralNetFilter_blurring2;
		public int neuralNetFilter_blurring2Type;
		public int neuralNetFilter_sensitivityType;
		public int neuralNetFilter_sensitivity2Type;

		/// <summary>
		/// The nested signature, unsupervised and bio switches and their settings start at 0,
		/// independent of the standalone groups of similar name.
		/// </summary>
		public int neuralNetFilter_SignatureFilter;
		public int neuralNetFilter_SignatureFilter_P0;
		public int neuralNetFilter_SignatureFilter_P1;
		public int neuralNetFilter_SignatureFilter_P2;
		public int neuralNetFilter_SignatureFilter_P3;
		public int neuralNetFilter_SignatureFilter_P4;

		public int neuralNetFilter_UnsupervisedFilter;
		public int neuralNetFilter_UnsupervisedFilter_BYPassMode;
		public int neuralNetFilter_UnsupervisedFilter_Threshold;
		public int neuralNetFilter_UnsupervisedFilter_OutputFileType;
		public int neuralNetFilter_UnsupervisedFilter_UseRelativeScore;
		public int neuralNetFilter_UnsupervisedFilter_AutoSegment;

		public int neuralNetFilter_bioFilter;
		public int neuralNetFilter_bioFilter_BYPassMode;
		public int neuralNetFilter_bioFilter_Threshold;
		public int neuralNetFilter_bioFilter_OutputType;
		public int neuralNetFilter_bioFilter_UseRelativeScore;
		public int neuralNetFilter_bioFilter_AutoSegment;

		public int neuralNetFilter_neuralFilter_BYPassMode;
		public int neuralNetFilter_neuralFilter_OutputFileType;
		public int neuralNetFilter_neuralFilter_AutoSegment;

		/// <summary>
		/// Ten spare slots, all 0.
		/// </summary>
		public int neuralNetFilter_Parameter1;
		public int neuralNetFilter_Parameter2;
		public int neuralNetFilter_Parameter3;
		public int neuralNetFilter_Parameter4;
		public int neuralNetFilter_Parameter5;
		public int neuralNetFilter_Parameter6;
		public int neuralNetFilter_Parameter7;
		public int neuralNetFilter_Parameter8;
		public int neuralNetFilter_Parameter9;
		public int neuralNetFilter_Parameter10;
		
		/// <summary>
		/// Defaults symmetry 3, sensitivity 50, blurring 10, internalWeightCut 100, imageType 1,
		/// blurringType 2 and sensitivity2 100.
		/// </summary>
		public int neuralNetFilter_symmetry = 3;
		public int neuralNetFilter_sensitivity = 50;
		public int neuralNetFilter_blurring = 10;  
		public int neuralNetFilter_internalWeightCut = 100;
		public int neuralNetFilter_imageType = 1;
		public int neuralNetFilter_blurringType = 2;
		public int neuralNetFilter_sensitivity2 = 100;

		/// <summary>
		/// Nested unsupervised defaults are FaultToleranceScale 20, ShowFile 1, Blurring 2,
		/// Sensitivity 4, ShowScore 1, the same numbers the standalone group gives its Percent-led
		/// set.
		/// </summary>
		public int neuralNetFilter_UnsupervisedFilter_FaultToleranceScale = 20;
		public int neuralNetFilter_UnsupervisedFilter_ShowFile = 1;
		public int neuralNetFilter_UnsupervisedFilter_Blurring = 2;
		public int neuralNetFilter_UnsupervisedFilter_Sensitivity = 4;
		public int neuralNetFilter_UnsupervisedFilter_ShowScore = 1;
   
		/// <summary>
		/// Nested bio defaults repeat the nested unsupervised ones: 20, 1, 2, 4, 1.
		/// </summary>
		public int neuralNetFilter_bioFilter_FaultToleranceScale = 20;
		public int neuralNetFilter_bioFilter_ShowFile = 1;
		public int neuralNetFilter_bioFilter_Blurring = 2;
		public int neuralNetFilter_bioFilter_Sensitivity = 4;
		public int neuralNetFilter_bioFilter_ShowScore = 1;

		/// <summary>
		/// The nested neural set differs from its siblings: switch 2, FaultToleranceScale 5, size
		/// 2, Threshold 82, ShowFile 1, Blurring 1, Sensitivity 2, UseRelativeScore 1, ShowScore 1;
		/// its UseRelativeScore starts at 1, whereas the nested unsupervised and bio
		/// UseRelativeScore fields start at 0.
		/// </summary>
		public int neuralNetFilter_neuralFilter = 2;
		public int neuralNetFilter_neuralFilter_FaultToleranceScale = 5;
		public int neuralNetFilter_neuralFilter_NeuralFilterSize = 2;
		public int neuralNetFilter_neuralFilter_Threshold = 82;
		public int neuralNetFilter_neuralFilter_ShowFile = 1;  
		public int neuralNetFilter_neuralFilter_Blurring = 1;
		public int neuralNetFilter_neuralFilter_Sensitivity = 2; 
		public int neuralNetFilter_neuralFilter_UseRelativeScore = 1;
		public int neuralNetFilter_neuralFilter_ShowScore = 1;

		/// <summary>
		/// The switch, Final and CutOff start at 0; Percent 20 and Mode 2 are set below.
		/// </summary>
		public int bioFilter2;

		public int bioFilter2_Final;

		public int bioFilter2_CutOff;


		public int bioFilter2_Percent = 20;
		public int bioFilter2_Mode = 2;

		/// <summary>
		/// Like the second bio group, with Percent 20 and Mode 2, plus Size 2.
		/// </summary>
		public int neuralFilter2;
	
		public int neuralFilter2_Final;

		public int neuralFilter2_CutOff;


		public int neuralFilter2_Percent = 20;
		public int neuralFilter2_Mode = 2;
		public int neuralFilter2_Size = 2;

		/// <summary>
		/// Starts at 0.
		/// </summary>
		public int neuralNet2_Filter;


		
	

		
	

		
       
		/// <summary>
		/// Segment origin, lengths, transform types, cut, size, display and auto-segment values all
		/// start at 0.
		/// </summary>
		public int neuralNet2_SegmentX;
		public int neuralNet2_SegmentY;
		public int neuralNet2_SegmentXlength;
		public int neuralNet2_SegmentYLength;
		public int neuralNet2_RotationType;
		public int neuralNet2_TranslationType;
		public int neuralNet2_ScalingType;
		public int neuralNet2_ExternalWeightCut;
		public int neuralNet2_SegmentSize;
		public int neuralNet2_FileDisplayType;
		public int neuralNet2_AutoSegment;

		/// <summary>
		/// Defaults Symmetry 3, Sensitivity 50, Blurring 5, internalWeightCut 100, ImageType 1 and
		/// NeuralNetMode 2; blurring here starts at 5 against 10 in the first neural-net group, and
		/// the mode starts at 2 where the first group's neuralNetMode starts at 0.
		/// </summary>
		public int neuralNet2_Symmetry = 3;
		public int neuralNet2_Sensitivity = 50;
		public int neuralNet2_Blurring = 5;       
		public int neuralNet2_internalWeightCut = 100; 
		public int neuralNet2_ImageType = 1;
		public int neuralNet2_NeuralNetMode = 2;

		/// <summary>
		/// Batch status and the nine batch slots below default to 0.
		/// </summary>
		public int batchStatus;



		public int batch_FilterParameter1;
		public int batch_FilterParameter2;
		public int batch_FilterParameter3;
		public int batch_FilterParameter4;
		public int batch_FilterParameter5;
		public int batch_FilterParameter6;
		public int batch_FilterParameter7;
		public int batch_FilterParameter8;
		public int batch_FilterParameter9;


		
		/// <summary>
		/// The whole small-segment group starts at 0, including the NX and NY counts and DeltaX and
		/// DeltaY steps; image and Key stages have separate PreProcessing, Processing and CleanUp
		/// fields.
		/// </summary>
		public int SmallSegment_Filter;
		public int SmallSegment_OutputFileName;
		
		public int SmallSegment_NX;
		public int SmallSegment_NY;
		public int SmallSegment_DeltaX;
		public int SmallSegment_DeltaY;
		

	
		public int SmallSegment_PreProcessing;
		public int SmallSegment_Processing;
		public int SmallSegment_CleanUp;

		
		public int SmallSegment_KeyPreProcessing;
		public int SmallSegment_KeyProcessing;
		public int SmallSegment_KeyCleanUp;


		public int SmallSegment_Parameter13;
		public int SmallSegment_Parameter14;
		public int SmallSegment_Parameter15;
		public int SmallSegment_Parameter16;
		public int SmallSegment_Parameter17;
		public int SmallSegment_Parameter18;
		public int SmallSegment_Parameter19;






		/// <summary>
		/// Key-image settings are strings: the path starts as "None" and the four segment values as
		/// the text "0", so a consumer needing numbers must parse them.
		/// </summary>
		public string keyImage_absolutePath = "None"  ;
		public string keyImage_segmentX = "0"  ;
		public string keyImage_segmentY = "0" ;
		public string keyImage_segmentXlength = "0" ;
		public string keyImage_segmentYLength = "0"  ;

		/// <summary>
		/// Name starts as "None", Type as "0" and sqlStatement as "NA"; all three are plain strings
		/// with no checking here.
		/// </summary>
		public string searchSource_Name = "None"  ;
		public string searchSource_Type = "0"  ;
		public string searchSource_sqlStatement = "NA" ;


		
		/// <summary>
		/// Twenty spare int slots, numbered 0 to 19, each 0 on a new instance.
		/// </summary>
		public int Additional_IntParameter0;
		public int Additional_IntParameter1;
		public int Additional_IntParameter2;
		public int Additional_IntParameter3;
		public int Additional_IntParameter4;

		public int Additional_IntParameter5;
		public int Additional_IntParameter6;
		public int Additional_IntParameter7;
		public int Additional_IntParameter8;
		public int Additional_IntParameter9;
		
		public int Additional_IntParameter10;
		public int Additional_IntParameter11;
		public int Additional_IntParameter12;
		public int Additional_IntParameter13;
		public int Additional_IntParameter14;
      
		public int Additional_IntParameter15;
		public int Additional_IntParameter16;
		public int Additional_IntParameter17;
		public int Additional_IntParameter18;
		public int Additional_IntParameter19;
		


		/// <summary>
		/// Twenty spare string slots, each "0" rather than null on a new instance.
		/// </summary>
		public string Additional_StringParameter0 = "0";
		public string Additional_StringParameter1 = "0";
		public string Additional_StringParameter2 = "0";
		public string Additional_StringParameter3 = "0";
		public string Additional_StringParameter4 = "0";

		public string Additional_StringParameter5 = "0";
		public string Additional_StringParameter6 = "0";
		public string Additional_StringParameter7 = "0";
		public string Additional_StringParameter8 = "0";
		public string Additional_StringParameter9 = "0";

		public string Additional_StringParameter10 = "0";
		public string Additional_StringParameter11 = "0";
		public string Additional_StringParameter12 = "0";
		public string Additional_StringParameter13 = "0";
		public string Additional_StringParameter14 = "0";

		public string Additional_StringParameter15 = "0";
		public string Additional_StringParameter16 = "0";
		public string Additional_StringParameter17 = "0";
		public string Additional_StringParameter18 = "0";
		public string Additional_StringParameter19 = "0";
		
		
                
	    /// <summary>
	    /// The one field with neither a value-type nor an initializer, so it is null on a new
	    /// instance and any member access before assignment throws NullReferenceException; it holds
	    /// a reference, so callers that assign it share that Results_1N object with this instance.
	    /// </summary>
	    public Results_1N results_1N;
	    




	}


}
