/*
 * Copies the current settings held in abmb.tranAppletPara into one group of parallel arrays per
 * section, then writes each section as a bracketed heading followed by key=value lines into a
 * StringBuilder the caller supplies. Every section uses the same layout. Index 0 of the prompt
 * array holds the heading, and indices 1 onward pair a key with the value at the same index, while
 * the min and max arrays keep a bound pair per key. createArrays must run before any PrintData
 * method, because the print methods read the arrays that the getData methods allocate. Failures
 * are written through appendText to abmb.a.h70 and reported as false.
 */
using System;
using System.Text;

namespace Peldador.TransApplet80.Batch80
{
    /// <summary>
    /// Holds one snapshot of the settings at a time. The arrays are rebuilt from scratch each time
    /// createArrays runs, so text printed afterwards reflects the tranAppletPara values at the
    /// moment of that call, not later changes to them.
    /// </summary>
    class BatchLayerSave_abm70Low
    {
        /// <summary>
        /// Owner this class reads from. Its cst supplies the execution code constants used by the
        /// constructor, its tranAppletPara supplies every section value, and its a.h70 receives
        /// text through appendText, setText and getText. It must be non-null when the constructor
        /// runs, because the constructor dereferences it at once.
        /// </summary>
        internal BatchLayer abmb;
        /// <summary>
        /// Filled in the constructor so that executionCodeValue[i] is the code for the label
        /// executionCodeName[i]. Its length is taken from executionCodeName, currently 15 entries.
        /// A label added to executionCodeName without a matching assignment in the constructor
        /// leaves its code at the int default 0.
        /// </summary>
        internal int[] executionCodeValue;
        /// <summary>
        /// Labels grouped by filter family and match shape. The order is fixed because the
        /// constructor assigns codes by position. For example, index 3, "BioFilter_Matching 1:N",
        /// pairs with abmb.cst.BioFilter_Matching1N. Reordering or inserting entries here means
        /// reordering those assignments too.
        /// </summary>
        internal string[] executionCodeName = { 
                        "Unsupervised Matching 1:N",
                        "Unsupervised Matching N:N",
                        "Unsupervised Matching N:M2", 
                        "BioFilter_Matching 1:N", 
                        "BioFilter_Matching N:N", 
                        "BioFilter_Matching N:M2", 
                        "BioFilter_Matching N:M3", 
                        "BioFilter_Matching N:M4",

                        "NeuralFilter_Matching 1:N", 
                        "NeuralFilter_Matching N:N", 
                        "NeuralFilter_Matching N:M2", 
                        "NeuralFilter_Matching N:M3", 
                        "NeuralFilter_Matching N:M4", 

                        "NeuralNet_Matching 1:N", 
                        "NeuralNet_Matching N:N"
                };
        /// <summary>
        /// A separate label table that the constructor does not map to cst codes. Several entries
        /// repeat the same text, and several end in a tab character, which becomes part of any
        /// string built from them.
        /// </summary>
        internal string[] executionCodeName_old = 
                        {    "BioFilter/N:N Match (Untrained)",
                            "BioFilter/N:N Match (Trained)",
                            "BioFilter/1:N Match (Untrained)",
                            "BioFilter/1:N Match (Trained)",
                            "BioFilter/N:N Match (Untrained)",
                            "BioFilter/N:N Match (Trained)",
                            "BioFilter/1:N Match (Untrained)",
                            "BioFilter/1:N Match (Trained)",
                            "BioFilter/N:N Match (Untrained)",
                            "BioFilter/N:N Match (Trained)",
                            "BioFilter/1:N Match (Untrained)",
                            "BioFilter/1:N Match (Trained)",

                            "NeuralFilter/N:N Match\t",
                            "NeuralFilter/N:(N-1) Match",
                            "NeuralFilter/1:N Match\t",
                            "NeuralFilter/N:N Match\t",
                            "NeuralFilter/N:(N-1) Match",
                            "NeuralFilter/1:N Match\t",
                            "NeuralFilter/N:N Match\t",
                            "NeuralFilter/N:(N-1) Match",
                            "NeuralFilter/1:N Match\t",
                            "NeuralFilter/a1 + a1 ==> b2",
                            "NeuralFilter/a1 + a2 ==> b2",
                            "NeuralFilter/a1 + a3 ==> b3",
                            "NeuralFilter/a1 + a4 ==> b4",
                            "NeuralFilter/a1 + a5 ==> b5",

                            "NeuralNet/1:N Search\t",
                            "NeuralNet/1:N Search+Sort",
                            "NeuralNet/N:N Match\t",
                            "NeuralNet/1:N Long Search",
                            "NeuralNet/1:N Long Search+Sort",
                            "NeuralNet/1:N File Search",
                            "NeuralNet/1:N File Search+Sort",
                            "NeuralNet/N:N File Match",

                            "BioFilter 2/1:N Match\t",
                            "BioFilter 2/N:N Match\t",
                            "NeuralFilter 2/1:N Match\t",
                            "NeuralFilter 2/N:N Match\t",
                            "NeuralNet 2/1:N Match\t"
                                                                    };


        /// <summary>
        /// Consecutive codes from 1001 to 1040. The constructor does not copy them into
        /// executionCodeValue, which takes its codes from abmb.cst instead.
        /// </summary>
        internal int[] executionCodeValue_old = 
                        {    1001, 1002, 1003, 1004, 1005, 1006, 1007, 1008, 1009, 1010,
                            1011, 1012, 1013, 1014, 1015, 1016, 1017, 1018, 1019, 1020,
                            1021, 1022, 1023, 1024, 1025, 1026, 1027, 1028, 1029, 1030,
                            1031, 1032, 1033, 1034, 1035, 1036, 1037, 1038, 1039, 1040
                                                                    };
        /// <summary>
        /// Entry count of the header section: the heading plus one key. getDataHeader resets it to
        /// 2 on every call, so changing this initializer alone does not change the size of the
        /// allocated header arrays.
        /// </summary>
        internal int hearderN = 2;
        /// <summary>
        /// Header arrays. Index 0 holds the "[ImageFinder 8.0]" heading, and index 1 holds the
        /// ExecutionCode key, its value and its bound pair.
        /// </summary>
        internal string[] headerPrompt;
        internal int[] headerValue;
        internal int[] headerValueMax;
        internal int[] headerValueMin;

        /// <summary>
        /// Length of the input arrays. getDataInput writes indices 0 to 19, so a value below 20
        /// throws IndexOutOfRangeException there. A larger value leaves the trailing prompts null,
        /// and PrintDataInput then writes lines that are just "=", because concatenating null gives
        /// an empty string.
        /// </summary>
        internal int inputN = 20;
        internal string[] inputPrompt;
        /// <summary>
        /// String-valued, unlike most sections, so keys such as keysegmentX print exactly the text
        /// taken from tranAppletPara. This section has no min or max arrays.
        /// </summary>
        internal string[] inputValue;

        /// <summary>
        /// Section length. getDataImagePreProcessing writes up to index 19, so the same rule as
        /// inputN applies: at least 20 is needed.
        /// </summary>
        internal int imagePreProcN = 20;
        internal string[] imagePreProcPrompt;
        internal int[] imagePreProcValue;
        internal int[] imagePreProcValueMin;
        internal int[] imagePreProcValueMax;

        /// <summary>
        /// getDataImageProcessing writes indices 0 to 19, so this must stay at least 20.
        /// </summary>
        internal int imageProcN = 20;
        internal string[] imageProcPrompt;
        internal int[] imageProcValue;
        internal int[] imageProcValueMin;
        internal int[] imageProcValueMax;

        /// <summary>
        /// getDataReduction writes indices 0 to 19, so this must stay at least 20.
        /// </summary>
        internal int reductionN = 20;
        internal string[] reductionPrompt;
        internal int[] reductionValue;
        internal int[] reductionValueMin;
        internal int[] reductionValueMax;

        /// <summary>
        /// Twice the size of most sections. getDataSignature writes indices 0 to 39, so the printed
        /// signature section holds the heading plus 39 key lines.
        /// </summary>
        internal int signatureN = 40;
        internal string[] signaturePrompt;
        internal int[] signatureValue;
        internal int[] signatureValueMin;
        internal int[] signatureValueMax;

        /// <summary>
        /// getDataUnsupervised writes indices 0 to 19.
        /// </summary>
        internal int unsupervisedN = 20;
        internal string[] unsupervisedPrompt;
        internal int[] unsupervisedValue;
        internal int[] unsupervisedValueMin;
        internal int[] unsupervisedValueMax;

        /// <summary>
        /// getDataBioFilter writes indices 0 to 19.
        /// </summary>
        internal int bioFilterN = 20;
        internal string[] bioFilterPrompt;
        internal int[] bioFilterValue;
        internal int[] bioFilterValueMin;
        internal int[] bioFilterValueMax;

        /// <summary>
        /// getDataNeuralFilter writes indices 0 to 19, with one more named key than the BioFilter
        /// section and one fewer generic parameter.
        /// </summary>
        internal int neuralFilterN = 20;
        internal string[] neuralFilterPrompt;
        internal int[] neuralFilterValue;
        internal string[] neuralFilterValueString;
        internal int[] neuralFilterValueMin;
        internal int[] neuralFilterValueMax;

        /// <summary>
        /// getDataNeuralNet writes indices 0 to 71. These hold the net's own settings, then nested
        /// signature, unsupervised, bio and neural filter settings, then ten generic parameters.
        /// </summary>
        internal int neuralNetN = 72;
        internal string[] neuralNetPrompt;
        internal int[] neuralNetValue;
        internal int[] neuralNetValueMin;
        internal int[] neuralNetValueMax;

        /// <summary>
        /// getDataSmallsegment writes indices 0 to 19.
        /// </summary>
        internal int smallSegmentN = 20;
        internal string[] smallSegmentPrompt;
        internal int[] smallSegmentValue;
        internal int[] smallSegmentValueMin;
        internal int[] smallSegmentValueMax;

        /// <summary>
        /// getDataadditionalInt writes indices 0 to 19.
        /// </summary>
        internal int additionalIntN = 20;
        internal string[] additionalIntPrompt;
        internal int[] additionalIntValue;
        internal int[] additionalIntValueMin;
        internal int[] additionalIntValueMax;

        /// <summary>
        /// getDataadditionalString writes indices 0 to 19. Its values are strings, while its min
        /// and max arrays remain int.
        /// </summary>
        internal int additionalStringN = 20;
        internal string[] additionalStringPrompt;
        internal string[] additionalStringValue;
        internal int[] additionalStringValueMin;
        internal int[] additionalStringValueMax;

        /// <summary>
        /// Stores the owner and builds the code table only. It does not call createArrays, so every
        /// section array stays null until createArrays or the matching getData method runs. Calling
        /// a PrintData method before that throws NullReferenceException.
        /// </summary>
        public BatchLayerSave_abm70Low(BatchLayer abmb1)
        {
            // Must be assigned first, because every line below reads through abmb.cst.
            abmb = abmb1;

            // Sized from the label table so that both arrays share indices. With the 15 labels
            // shown, valid indices are 0 to 14.
            executionCodeValue = new int[executionCodeName.Length];

            // Indices 0 to 2 are the unsupervised labels. The codes are read from abmb.cst once,
            // here, so a later change to those members is not seen until a new instance is built.
            executionCodeValue[0] = abmb.cst.Unsupervised_Matching1N;
            executionCodeValue[1] = abmb.cst.Unsupervised_MatchingNN;
            executionCodeValue[2] = abmb.cst.Unsupervised_MatchingNM2;

            // Indices 3 to 7 are the BioFilter labels, in the same order as in executionCodeName:
            // 1:N, N:N, then N:M2 to N:M4.
            executionCodeValue[3] = abmb.cst.BioFilter_Matching1N;
            executionCodeValue[4] = abmb.cst.BioFilter_MatchingNN;
            executionCodeValue[5] = abmb.cst.BioFilter_MatchingNM2;
            executionCodeValue[6] = abmb.cst.BioFilter_MatchingNM3;
            executionCodeValue[7] = abmb.cst.BioFilter_MatchingNM4;

            // Indices 8 to 12 are the NeuralFilter labels, following the same 1:N, N:N, N:M2 to
            // N:M4 order as the BioFilter block.
            executionCodeValue[8] = abmb.cst.NeuralFilter_Matching1N;
            executionCodeValue[9] = abmb.cst.NeuralFilter_MatchingNN;
            executionCodeValue[10] = abmb.cst.NeuralFilter_MatchingNM2;
            executionCodeValue[11] = abmb.cst.NeuralFilter_MatchingNM3;
            executionCodeValue[12] = abmb.cst.NeuralFilter_MatchingNM4;

            // Indices 13 and 14 are the NeuralNet labels, the last two entries of
            // executionCodeName.
            executionCodeValue[13] = abmb.cst.NeuralNet_Matching1N;
            executionCodeValue[14] = abmb.cst.NeuralNet_MatchingNN;
        }
        /// <summary>
        /// Rebuilds every section in a fixed order and returns true when all steps complete. Each
        /// getData method allocates fresh arrays, so a call replaces all earlier snapshots with the
        /// current tranAppletPara values. If a step throws, the sections before it already hold new
        /// data and the sections after it keep their previous arrays, which are null on a first
        /// call. The exception text goes to appendText, and false is returned.
        /// </summary>
        internal bool createArrays()
        {
            try
            {
                // getDataHeader catches its own exceptions and reports them through appendText, so
                // a failure inside it does not make this method return false. The header arrays
                // may then be only partly filled.
                getDataHeader();
                getDataInput();
                getDataImagePreProcessing();
                getDataImageProcessing();
                getDataReduction();
                getDataSignature();
                getDataUnsupervised();

                // The order here fixes which sections are refreshed before a failure, not the
                // order of the printed text. Callers choose that order by which PrintData methods
                // they call.
                getDataBioFilter();
                getDataNeuralFilter();
                getDataNeuralNet();
                getDataSmallsegment();
                getDataadditionalInt();
                getDataadditionalString();
            }
            catch (Exception e)
            {
                // Writes the full exception text, including its stack trace, followed by a
                // newline. This depends on abmb.a.h70 being reachable; if it is not, the catch
                // itself throws.
                appendText(e.ToString()+"\n");
                // Tells the caller that some sections may be stale or null, so printing every
                // section after a false result can throw.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds the two-entry header from the current execution code. Unlike the other getData
        /// methods it has its own try/catch, so its errors are logged and not passed on to
        /// createArrays.
        /// </summary>
        internal void getDataHeader()
        {
            // Reset on every call so that the arrays below are sized for exactly the two entries
            // filled here.
            hearderN = 2;
            try
            {
                // New arrays replace any from an earlier call. A caller that kept a reference to
                // the old headerPrompt array will not see the new values.
                headerPrompt = new string[hearderN];
                headerValue = new int[hearderN];
                headerValueMax = new int[hearderN];
                headerValueMin = new int[hearderN];

                // Heading entry. Its value is set to 0, and its min and max stay at the int
                // default 0. No print method outputs the value at index 0.
                headerPrompt[0] = "[ImageFinder 8.0]";
                headerValue[0] = 0;

                headerPrompt[1] = "ExecutionCode";
                // The printed code comes from tranAppletPara.executionCode, not from
                // executionCodeValue, so the header shows whatever code the settings hold, even
                // one absent from the label table. Its bound pair is 0 to 99999.
                headerValue[1] = abmb.tranAppletPara.executionCode;
                headerValueMax[1] = 99999;
                headerValueMin[1] = 0;
            }
            catch (Exception e)
            {
                appendText(e.ToString()+"\n");
            }
        }
        /// <summary>
        /// Writes the heading, then each key as key=value on a tab-indented line. With hearderN at
        /// 2, the loop bound is 1, so the loop body never runs and the final append writes the
        /// single key. The output is "[ImageFinder 8.0]", a newline, a tab, then "ExecutionCode="
        /// with the code and a newline.
        /// </summary>
        internal void PrintDataHeader(StringBuilder sb)
        {
            sb.Append(headerPrompt[0] + "\n\t");
            // Every entry except the last ends with a newline and a tab so that the next key is
            // indented. The last entry is written after the loop with a bare newline, so the next
            // section's heading starts at the left margin.
            for (int i = 1; i < headerPrompt.Length-1; i++)
            {
                sb.Append(headerPrompt[i] + "=" + headerValue[i] + "\n\t");
            }
            // Relies on Length being at least 2. With a one-entry array, Length - 1 is 0, and this
            // line would write the heading again as if it were a key.
            sb.Append(headerPrompt[headerPrompt.Length - 1] + "=" + headerValue[headerPrompt.Length - 1] + "\n");
        }

        /// <summary>
        /// Copies the key image path, the key segment geometry, the search source settings and
        /// generic parameters 9 to 19 from tranAppletPara, all as strings. There is no try/catch,
        /// so an exception here reaches createArrays.
        /// </summary>
        internal void getDataInput()
        {
            // Both arrays are sized by inputN. Unlike the int sections, this one has no min or max
            // arrays to allocate.
            inputPrompt = new string[inputN];
            inputValue = new string[inputN];

            inputPrompt[0] = "[Input]";
            // The heading value is an empty string and is never printed.
            inputValue[0] = "";

            inputPrompt[1] = "keyFileName";
            inputValue[1] = abmb.tranAppletPara.keyImage_absolutePath;

            inputPrompt[2] = "keysegmentX";
            // The segment coordinates and sizes are kept as text, so whatever tranAppletPara holds
            // goes into the output unchanged, with no numeric range attached.
            inputValue[2] = abmb.tranAppletPara.keyImage_segmentX;

            inputPrompt[3] = "keysegmentY";
            inputValue[3] = abmb.tranAppletPara.keyImage_segmentY;

            inputPrompt[4] = "keysegmentW";
            inputValue[4] = abmb.tranAppletPara.keyImage_segmentXlength;

            inputPrompt[5] = "keysegmentH";
            inputValue[5] = abmb.tranAppletPara.keyImage_segmentYLength;

            inputPrompt[6] = "searchSource";
            // The search source name and type are copied as text, like every value in this
            // section, and printed unchanged.
            inputValue[6] = abmb.tranAppletPara.searchSource_Name;

            inputPrompt[7] = "searchSourceType";
            inputValue[7] = abmb.tranAppletPara.searchSource_Type;

            inputPrompt[8] = "searchSQLStatement";
            // Printed verbatim. A newline inside this statement would split its key=value line in
            // the printed text.
            inputValue[8] = abmb.tranAppletPara.searchSource_sqlStatement;

            // From here on, each prompt uses its own index as the key name, so Parameter9 sits at
            // index 9 through Parameter19 at index 19.
            inputPrompt[9] = "Parameter9";
            inputValue[9] = abmb.tranAppletPara.input_parameter9;

            inputPrompt[10] = "Parameter10";
            inputValue[10] = abmb.tranAppletPara.input_parameter10;

            inputPrompt[11] = "Parameter11";
            inputValue[11] = abmb.tranAppletPara.input_parameter11;

            inputPrompt[12] = "Parameter12";
            inputValue[12] = abmb.tranAppletPara.input_parameter12;

            inputPrompt[13] = "Parameter13";
            inputValue[13] = abmb.tranAppletPara.input_parameter13;

            inputPrompt[14] = "Parameter14";
            inputValue[14] = abmb.tranAppletPara.input_parameter14;

            inputPrompt[15] = "Parameter15";
            inputValue[15] = abmb.tranAppletPara.input_parameter15;

            inputPrompt[16] = "Parameter16";
            inputValue[16] = abmb.tranAppletPara.input_parameter16;

            inputPrompt[17] = "Parameter17";
            inputValue[17] = abmb.tranAppletPara.input_parameter17;

            inputPrompt[18] = "Parameter18";
            inputValue[18] = abmb.tranAppletPara.input_parameter18;

            inputPrompt[19] = "Parameter19";
            inputValue[19] = abmb.tranAppletPara.input_parameter19;
        }
        /// <summary>
        /// Same layout as PrintDataHeader. With inputN at 20, it writes the heading plus 19 lines,
        /// keyFileName through Parameter19. A null value prints as nothing after "=", because
        /// string concatenation treats null as empty.
        /// </summary>
        internal void PrintDataInput(StringBuilder sb)
        {
            sb.Append(inputPrompt[0] + "\n\t");
            for (int i = 1; i < inputPrompt.Length-1; i++)
            {
                sb.Append(inputPrompt[i] + "=" + inputValue[i] + "\n\t");
            }
            sb.Append(inputPrompt[inputPrompt.Length - 1] + "=" + inputValue[inputPrompt.Length - 1] + "\n");
        }

        /// <summary>
        /// Int section for the border cut, the mask rectangle, empty-border skipping and fixed
        /// pixel size, each with a bound pair. Values are copied straight from tranAppletPara, and
        /// the bounds are stored beside them but not applied here, so an out-of-range setting is
        /// copied and printed as it is.
        /// </summary>
        internal void getDataImagePreProcessing()
        {
            // Four arrays of equal length. Index i in each describes the same key, so all four
            // must be allocated to the same size.
            imagePreProcPrompt = new string[imagePreProcN];
            imagePreProcValue = new int[imagePreProcN];
            imagePreProcValueMin = new int[imagePreProcN];
            imagePreProcValueMax = new int[imagePreProcN];


            // Heading entry. Its min and max stay 0 because only indices from 1 upward receive
            // bounds.
            imagePreProcPrompt[0] = "[ImagePreProcessing]";
            imagePreProcValue[0] = 0;
            // BorderCut is bounded 0 to 20. The reduction section has its own BorderCut key with
            // the same bound.
            imagePreProcPrompt[1] = "BorderCut";
            imagePreProcValue[1] = abmb.tranAppletPara.imagePreProcessing_BorderCut;
            imagePreProcValueMin[1] = 0;
            imagePreProcValueMax[1] = 20;

            // The mask rectangle's X, Y, W and H entries share the bound 0 to 100000.
            imagePreProcPrompt[2] = "MaskX";
            imagePreProcValue[2] = abmb.tranAppletPara.imagePreProcessing_MaskX;
            imagePreProcValueMin[2] = 0;
            imagePreProcValueMax[2] = 100000;

            imagePreProcPrompt[3] = "MaskY";
            imagePreProcValue[3] = abmb.tranAppletPara.imagePreProcessing_MaskY;
            imagePreProcValueMin[3] = 0;
            imagePreProcValueMax[3] = 100000;

            imagePreProcPrompt[4] = "MaskW";
            imagePreProcValue[4] = abmb.tranAppletPara.imagePreProcessing_MaskW;
            imagePreProcValueMin[4] = 0;
            imagePreProcValueMax[4] = 100000;

            imagePreProcPrompt[5] = "MaskH";
            imagePreProcValue[5] = abmb.tranAppletPara.imagePreProcessing_MaskH;
            imagePreProcValueMin[5] = 0;
            imagePreProcValueMax[5] = 100000;

            // MaskType is a two-value setting, 0 or 1.
            imagePreProcPrompt[6] = "MaskType";
            imagePreProcValue[6] = abmb.tranAppletPara.imagePreProcessing_MaskType;
            imagePreProcValueMin[6] = 0;
            imagePreProcValueMax[6] = 1;

            imagePreProcPrompt[7] = "StickShift";
            imagePreProcValue[7] = abmb.tranAppletPara.imagePreProcessing_StickShift;
            imagePreProcValueMin[7] = 0;
            imagePreProcValueMax[7] = 5;

            // The printed key SkipEmptyBorder takes its value from the tranAppletPara member whose
            // name ends in Type. The key and the member name differ, so searching the output by
            // member name will not find it.
            imagePreProcPrompt[8] = "SkipEmptyBorder";
            imagePreProcValue[8] = abmb.tranAppletPara.imagePreProcessing_SkipEmptyBorderType;
            imagePreProcValueMin[8] = 0;
            imagePreProcValueMax[8] = 6;

            // SkipEmptyBorderPercent and the two SkipEmptyBorder filter keys that follow are each
            // bounded 0 to 20.
            imagePreProcPrompt[9] = "SkipEmptyBorderPercent";
            imagePreProcValue[9] = abmb.tranAppletPara.imagePreProcessing_SkipPercent;
            imagePreProcValueMin[9] = 0;
            imagePreProcValueMax[9] = 20;

            imagePreProcPrompt[10] = "SkipEmptyBorderEdgeFilter";
            imagePreProcValue[10] = abmb.tranAppletPara.imagePreProcessing_SkipEdgeFilter;
            imagePreProcValueMin[10] = 0;
            imagePreProcValueMax[10] = 20;

            imagePreProcPrompt[11] = "SkipEmptyBorderThresholdFilter";
            imagePreProcValue[11] = abmb.tranAppletPara.imagePreProcessing_SkipThresholdFilter;
            imagePreProcValueMin[11] = 0;
            imagePreProcValueMax[11] = 20;

            // FixedPixelSizeW and FixedPixelSizeH share the bound 0 to 100000, like the mask
            // rectangle.
            imagePreProcPrompt[12] = "FixedPixelSizeW";
            imagePreProcValue[12] = abmb.tranAppletPara.imagePreProcessing_FixedPixelSizeW;
            imagePreProcValueMin[12] = 0;
            imagePreProcValueMax[12] = 100000;

            imagePreProcPrompt[13] = "FixedPixelSizeH";
            imagePreProcValue[13] = abmb.tranAppletPara.imagePreProcessing_FixedPixelSizeH;
            imagePreProcValueMin[13] = 0;
            imagePreProcValueMax[13] = 100000;

            // Generic parameters 14 to 19 share the widest bound in this section, 0 to 1000000.
            imagePreProcPrompt[14] = "Parameter14";
            imagePreProcValue[14] = abmb.tranAppletPara.imagePreProcessing_parameter14;
            imagePreProcValueMin[14] = 0;
            imagePreProcValueMax[14] = 1000000;

            imagePreProcPrompt[15] = "Parameter15";
            imagePreProcValue[15] = abmb.tranAppletPara.imagePreProcessing_parameter15;
            imagePreProcValueMin[15] = 0;
            imagePreProcValueMax[15] = 1000000;

            imagePreProcPrompt[16] = "Parameter16";
            imagePreProcValue[16] = abmb.tranAppletPara.imagePreProcessing_parameter16;
            imagePreProcValueMin[16] = 0;
            imagePreProcValueMax[16] = 1000000;


            imagePreProcPrompt[17] = "Parameter17";
            imagePreProcValue[17] = abmb.tranAppletPara.imagePreProcessing_parameter17;
            imagePreProcValueMin[17] = 0;
            imagePreProcValueMax[17] = 1000000;

            imagePreProcPrompt[18] = "Parameter18";
            imagePreProcValue[18] = abmb.tranAppletPara.imagePreProcessing_parameter18;
            imagePreProcValueMin[18] = 0;
            imagePreProcValueMax[18] = 1000000;

            imagePreProcPrompt[19] = "Parameter19";
            imagePreProcValue[19] = abmb.tranAppletPara.imagePreProcessing_parameter19;
            imagePreProcValueMin[19] = 0;
            imagePreProcValueMax[19] = 1000000;

        }
        /// <summary>
        /// Writes "[ImagePreProcessing]", then BorderCut through Parameter19, one tab-indented
        /// key=value per line. Parameter19 is the last and ends with a bare newline.
        /// </summary>
        internal void PrintDataImagePreProcessing(StringBuilder sb)
        {
            sb.Append(imagePreProcPrompt[0] + "\n\t");
            for (int i = 1; i < imagePreProcPrompt.Length-1; i++)
            {
                sb.Append(imagePreProcPrompt[i] + "=" + imagePreProcValue[i] + "\n\t");
            }
            sb.Append(imagePreProcPrompt[imagePreProcPrompt.Length - 1] + "=" + imagePreProcValue[imagePreProcPrompt.Length - 1] + "\n");
        }
        /// <summary>
        /// Int section for the edge, threshold and clean-up filter selectors, a double-processing
        /// flag, nine colour settings in three groups of three, and six generic parameters.
        /// </summary>
        internal void getDataImageProcessing()
        {
            // These replace the previous image processing arrays. Until this runs for the first
            // time, PrintDataImage would throw on a null array.
            imageProcPrompt = new string[imageProcN];
            imageProcValue = new int[imageProcN];
            imageProcValueMin = new int[imageProcN];
            imageProcValueMax = new int[imageProcN];

            // The heading text, including its spaces, is printed exactly as written here.
            imageProcPrompt[0] = "[Image Processing Filters]";
            imageProcValue[0] = 0;
            // The selectors have different ranges: EdgeFilter 0 to 19, ThresholdFilter 0 to 31 and
            // CleanUpFilter 0 to 30.
            imageProcPrompt[1] = "EdgeFilter";
            imageProcValue[1] = abmb.tranAppletPara.imageProcessing_edgeFilter;
            imageProcValueMin[1] = 0;
            imageProcValueMax[1] = 19;

            imageProcPrompt[2] = "ThresholdFilter";
            imageProcValue[2] = abmb.tranAppletPara.imageProcessing_thresholdFilter;
            imageProcValueMin[2] = 0;
            imageProcValueMax[2] = 31;

            imageProcPrompt[3] = "CleanUpFilter";
            imageProcValue[3] = abmb.tranAppletPara.imageProcessing_cleanUpFilter;
            imageProcValueMin[3] = 0;
            imageProcValueMax[3] = 30;

            // DoubleProcessing is a flag with the bound 0 to 1.
            imageProcPrompt[4] = "DoubleProcessing";
            imageProcValue[4] = abmb.tranAppletPara.imageProcessing_doubleProcessing;
            imageProcValueMin[4] = 0;
            imageProcValueMax[4] = 1;

            // Each colour group repeats one pattern: two settings in 0 to 255, then a third in 0
            // to 2. R occupies indices 5 to 7, G 8 to 10 and B 11 to 13.
            imageProcPrompt[5] = "R1";
            imageProcValue[5] = abmb.tranAppletPara.imageProcessing_R1;
            imageProcValueMin[5] = 0;
            imageProcValueMax[5] = 255;

            imageProcPrompt[6] = "R2";
            imageProcValue[6] = abmb.tranAppletPara.imageProcessing_R2;
            imageProcValueMin[6] = 0;
            imageProcValueMax[6] = 255;

            imageProcPrompt[7] = "R3";
            imageProcValue[7] = abmb.tranAppletPara.imageProcessing_R3;
            imageProcValueMin[7] = 0;
            imageProcValueMax[7] = 2;


            imageProcPrompt[8] = "G1";
            imageProcValue[8] = abmb.tranAppletPara.imageProcessing_G1;
            imageProcValueMin[8] = 0;
            imageProcValueMax[8] = 255;

            imageProcPrompt[9] = "G2";
            imageProcValue[9] = abmb.tranAppletPara.imageProcessing_G2;
            imageProcValueMin[9] = 0;
            imageProcValueMax[9] = 255;

            imageProcPrompt[10] = "G3";
            imageProcValue[10] = abmb.tranAppletPara.imageProcessing_G3;
            imageProcValueMin[10] = 0;
            imageProcValueMax[10] = 2;


            imageProcPrompt[11] = "B1";
            imageProcValue[11] = abmb.tranAppletPara.imageProcessing_B1;
            imageProcValueMin[11] = 0;
            imageProcValueMax[11] = 255;

            imageProcPrompt[12] = "B2";
            imageProcValue[12] = abmb.tranAppletPara.imageProcessing_B2;
            imageProcValueMin[12] = 0;
            imageProcValueMax[12] = 255;

            imageProcPrompt[13] = "B3";
            imageProcValue[13] = abmb.tranAppletPara.imageProcessing_B3;
            imageProcValueMin[13] = 0;
            imageProcValueMax[13] = 2;


            // Generic parameters 14 to 19 are bounded 0 to 100 here, narrower than the 0 to
            // 1000000 used in the preprocessing section.
            imageProcPrompt[14] = "Parameter14";
            imageProcValue[14] = abmb.tranAppletPara.imageProcessing_parameter14;
            imageProcValueMin[14] = 0;
            imageProcValueMax[14] = 100;

            imageProcPrompt[15] = "Parameter15";
            imageProcValue[15] = abmb.tranAppletPara.imageProcessing_parameter15;
            imageProcValueMin[15] = 0;
            imageProcValueMax[15] = 100;

            imageProcPrompt[16] = "Parameter16";
            imageProcValue[16] = abmb.tranAppletPara.imageProcessing_parameter16;
            imageProcValueMin[16] = 0;
            imageProcValueMax[16] = 100;


            imageProcPrompt[17] = "Parameter17";
            imageProcValue[17] = abmb.tranAppletPara.imageProcessing_parameter17;
            imageProcValueMin[17] = 0;
            imageProcValueMax[17] = 100;

            imageProcPrompt[18] = "Parameter18";
            imageProcValue[18] = abmb.tranAppletPara.imageProcessing_parameter18;
            imageProcValueMin[18] = 0;
            imageProcValueMax[18] = 100;

            imageProcPrompt[19] = "Parameter19";
            imageProcValue[19] = abmb.tranAppletPara.imageProcessing_parameter19;
            imageProcValueMin[19] = 0;
            imageProcValueMax[19] = 100;
        }
        /// <summary>
        /// Prints the section built by getDataImageProcessing, under the heading "[Image Processing
        /// Filters]". Its name does not mirror that method's name, so callers pairing get and print
        /// methods must use this one.
        /// </summary>
        internal void PrintDataImage(StringBuilder sb)
        {
            sb.Append(imageProcPrompt[0] + "\n\t");
            for (int i = 1; i < imageProcPrompt.Length-1; i++)
            {
                sb.Append(imageProcPrompt[i] + "=" + imageProcValue[i] + "\n\t");
            }
            sb.Append(imageProcPrompt[imageProcPrompt.Length - 1] + "=" + imageProcValue[imageProcPrompt.Length - 1] + "\n");
        }

        /// <summary>
        /// Int section for the reduction filter selector, segment, size and border cuts, a look-at
        /// window, and eleven generic parameters.
        /// </summary>
        internal void getDataReduction()
        {
            // These replace the earlier reduction arrays, so a reference kept elsewhere to the old
            // reductionValue array keeps the old numbers.
            reductionPrompt = new string[reductionN];
            reductionValue = new int[reductionN];
            reductionValueMin = new int[reductionN];
            reductionValueMax = new int[reductionN];

            reductionPrompt[0] = "[Reduction Filter]";
            reductionValue[0] = 0;
            // The bounds differ per key: ReductionFilter 0 to 5, SegmentCut 0 to 12, SizeCut 0 to
            // 10 and BorderCut 0 to 20.
            reductionPrompt[1] = "ReductionFilter";
            reductionValue[1] = abmb.tranAppletPara.reduction_Filter;
            reductionValueMin[1] = 0;
            reductionValueMax[1] = 5;

            reductionPrompt[2] = "SegmentCut";
            reductionValue[2] =abmb.tranAppletPara.reduction_SegmentCut;
            reductionValueMin[2] = 0;
            reductionValueMax[2] = 12;

            reductionPrompt[3] = "SizeCut";
            reductionValue[3] =abmb.tranAppletPara.reduction_SizeCut;
            reductionValueMin[3] = 0;
            reductionValueMax[3] = 10;

            // A separate key from the BorderCut under [ImagePreProcessing]. Both sections print a
            // BorderCut line, told apart only by the heading above them.
            reductionPrompt[4] = "BorderCut";
            reductionValue[4] = abmb.tranAppletPara.reduction_BorderCut;
            reductionValueMin[4] = 0;
            reductionValueMax[4] = 20;

            // The four lookAt entries, X, Y, XLength and YLength, share the bound 0 to 98.
            reductionPrompt[5] = "lookAtX";
            reductionValue[5] = abmb.tranAppletPara.reduction_LookAtX;
            reductionValueMin[5] = 0;
            reductionValueMax[5] = 98;

            reductionPrompt[6] = "lookAtY";
            reductionValue[6] = abmb.tranAppletPara.reduction_LookAtY;
            reductionValueMin[6] = 0;
            reductionValueMax[6] = 98;

            reductionPrompt[7] = "lookAtXLength";
            reductionValue[7] = abmb.tranAppletPara.reduction_LookAtXLength;
            reductionValueMin[7] = 0;
            reductionValueMax[7] = 98;

            reductionPrompt[8] = "lookAtYLength";
            reductionValue[8] = abmb.tranAppletPara.reduction_LookAtYLength;
            reductionValueMin[8] = 0;
            reductionValueMax[8] = 98;

            // Generic parameters 9 to 19 share the bound 0 to 100000.
            reductionPrompt[9] = "Parameter9";
            reductionValue[9] = abmb.tranAppletPara.reduction_parameter9;
            reductionValueMin[9] = 0;
            reductionValueMax[9] = 100000;

            reductionPrompt[10] = "Parameter10";
            reductionValue[10] = abmb.tranAppletPara.reduction_parameter10;
            reductionValueMin[10] = 0;
            reductionValueMax[10] = 100000;

            reductionPrompt[11] = "Parameter11";
            reductionValue[11] = abmb.tranAppletPara.reduction_parameter11;
            reductionValueMin[11] = 0;
            reductionValueMax[11] = 100000;


            reductionPrompt[12] = "Parameter12";
            reductionValue[12] = abmb.tranAppletPara.reduction_parameter12;
            reductionValueMin[12] = 0;
            reductionValueMax[12] = 100000;

            reductionPrompt[13] = "Parameter13";
            reductionValue[13] = abmb.tranAppletPara.reduction_parameter13;
            reductionValueMin[13] = 0;
            reductionValueMax[13] = 100000;

            reductionPrompt[14] = "Parameter14";
            reductionValue[14] = abmb.tranAppletPara.reduction_parameter14;
            reductionValueMin[14] = 0;
            reductionValueMax[14] = 100000;


            reductionPrompt[15] = "Parameter15";
            reductionValue[15] = abmb.tranAppletPara.reduction_parameter15;
            reductionValueMin[15] = 0;
            reductionValueMax[15] = 100000;

            reductionPrompt[16] = "Parameter16";
            reductionValue[16] = abmb.tranAppletPara.reduction_parameter16;
            reductionValueMin[16] = 0;
            reductionValueMax[16] = 100000;

            reductionPrompt[17] = "Parameter17";
            reductionValue[17] = abmb.tranAppletPara.reduction_parameter17;
            reductionValueMin[17] = 0;
            reductionValueMax[17] = 100000;


            reductionPrompt[18] = "Parameter18";
            reductionValue[18] = abmb.tranAppletPara.reduction_parameter18;
            reductionValueMin[18] = 0;
            reductionValueMax[18] = 100000;

            reductionPrompt[19] = "Parameter19";
            reductionValue[19] = abmb.tranAppletPara.reduction_parameter19;
            reductionValueMin[19] = 0;
            reductionValueMax[19] = 100000;
        }
        /// <summary>
        /// Writes "[Reduction Filter]", then ReductionFilter through Parameter19 as tab-indented
        /// key=value lines.
        /// </summary>
        internal void PrintDataReduction(StringBuilder sb)
        {
            sb.Append(reductionPrompt[0] + "\n\t");
            for (int i = 1; i < reductionPrompt.Length-1; i++)
            {
                sb.Append(reductionPrompt[i] + "=" + reductionValue[i] + "\n\t");
            }
            sb.Append(reductionPrompt[reductionPrompt.Length - 1] + "=" + reductionValue[reductionPrompt.Length - 1] + "\n");
        }
        /// <summary>
        /// Int section of 40 entries. It holds the signature filter selector, library and key
        /// symmetry, and then, for each transform kind (translation, rotation, scale, flip,
        /// stretch, skew, resize, invert colour), a Type and a Mode for the library and for the
        /// key, followed by four generic parameters. Apart from the selector, bounded 0 to 20,
        /// every entry is bounded 0 to 12.
        /// </summary>
        internal void getDataSignature()
        {
            // Sized by signatureN, 40. If that were lowered, the assignments up to index 39 below
            // would throw.
            signaturePrompt = new string[signatureN];
            signatureValue = new int[signatureN];
            signatureValueMin = new int[signatureN];
            signatureValueMax = new int[signatureN];

            signaturePrompt[0] = "[Signature Filter]";
            signatureValue[0] = 0;

            signaturePrompt[1] = "SignatureFilter";
            signatureValue[1] = abmb.tranAppletPara.signatureFilter;
            signatureValueMin[1] = 0;
            signatureValueMax[1] = 20;

            // LibrarySymmetry and KeySymmetry come before the transform blocks and keep the 0 to
            // 12 bound.
            signaturePrompt[2] = "LibrarySymmetry";
            signatureValue[2] = abmb.tranAppletPara.signatureFilter_LibrarySymmetry;
            signatureValueMin[2] = 0;
            signatureValueMax[2] = 12;

            signaturePrompt[3] = "KeySymmetry";
            signatureValue[3] = abmb.tranAppletPara.signatureFilter_KeySymmetry;
            signatureValueMin[3] = 0;
            signatureValueMax[3] = 12;

            // From here the entries come in blocks of four: LibraryXType, LibraryXMode, KeyXType,
            // KeyXMode. Translation is 4 to 7, rotation 8 to 11, scale 12 to 15, flip 16 to 19,
            // stretch 20 to 23, skew 24 to 27, resize 28 to 31 and invert colour 32 to 35.
            signaturePrompt[4] = "LibraryTranslationType";
            signatureValue[4] = abmb.tranAppletPara.signatureFilter_LibraryTranslationType;
            signatureValueMin[4] = 0;
            signatureValueMax[4] = 12;

            // The key LibraryTranslationpMode is written as spelled here, as is
            // KeyTranslationpMode below, so anything reading the output must match these exact
            // keys.
            signaturePrompt[5] = "LibraryTranslationpMode";
            signatureValue[5] = abmb.tranAppletPara.signatureFilter_LibraryTranslationpMode;
            signatureValueMin[5] = 0;
            signatureValueMax[5] = 12;

            signaturePrompt[6] = "KeyTranslationType";
            signatureValue[6] = abmb.tranAppletPara.signatureFilter_KeyTranslationType;
            signatureValueMin[6] = 0;
            signatureValueMax[6] = 12;

            signaturePrompt[7] = "KeyTranslationpMode";
            signatureValue[7] = abmb.tranAppletPara.signatureFilter_KeyTranslationpMode;
            signatureValueMin[7] = 0;
            signatureValueMax[7] = 12;

            signaturePrompt[8] = "LibraryRotationType";
            signatureValue[8] = abmb.tranAppletPara.signatureFilter_LibraryRotationType;
            signatureValueMin[8] = 0;
            signatureValueMax[8] = 12;

            signaturePrompt[9] = "LibraryRotationMode";
            signatureValue[9] = abmb.tranAppletPara.signatureFilter_LibraryRotationMode;
            signatureValueMin[9] = 0;
            signatureValueMax[9] = 12;

            signaturePrompt[10] = "KeyRotationType";
            signatureValue[10] = abmb.tranAppletPara.signatureFilter_KeyRotationType;
            signatureValueMin[10] = 0;
            signatureValueMax[10] = 12;

            signaturePrompt[11] = "KeyRotationMode";
            signatureValue[11] = abmb.tranAppletPara.signatureFilter_KeyRotationMode;
            signatureValueMin[11] = 0;
            signatureValueMax[11] = 12;

            signaturePrompt[12] = "LibraryScaleType";
            signatureValue[12] = abmb.tranAppletPara.signatureFilter_LibraryScaleType;
            signatureValueMin[12] = 0;
            signatureValueMax[12] = 12;

            signaturePrompt[13] = "LibraryScaleMode";
            signatureValue[13] = abmb.tranAppletPara.signatureFilter_LibraryScaleMode;
            signatureValueMin[13] = 0;
            signatureValueMax[13] = 12;

            signaturePrompt[14] = "KeyScaleType";
            signatureValue[14] = abmb.tranAppletPara.signatureFilter_KeyScaleType;
            signatureValueMin[14] = 0;
            signatureValueMax[14] = 12;

            signaturePrompt[15] = "KeyScaleMode";
            signatureValue[15] = abmb.tranAppletPara.signatureFilter_KeyScaleMode;
            signatureValueMin[15] = 0;
            signatureValueMax[15] = 12;

            signaturePrompt[16] = "LibraryFlipType";
            signatureValue[16] = abmb.tranAppletPara.signatureFilter_LibraryFlipType;
            signatureValueMin[16] = 0;
            signatureValueMax[16] = 12;

            signaturePrompt[17] = "LibraryFlipMode";
            signatureValue[17] = abmb.tranAppletPara.signatureFilter_LibraryFlipMode;
            signatureValueMin[17] = 0;
            signatureValueMax[17] = 12;

            signaturePrompt[18] = "KeyFlipType";
            signatureValue[18] = abmb.tranAppletPara.signatureFilter_KeyFlipType;
            signatureValueMin[18] = 0;
            signatureValueMax[18] = 12;

            signaturePrompt[19] = "KeyFlipMode";
            signatureValue[19] = abmb.tranAppletPara.signatureFilter_KeyFlipMode;
            signatureValueMin[19] = 0;
            signatureValueMax[19] = 12;

            signaturePrompt[20] = "LibraryStretchType";
            signatureValue[20] = abmb.tranAppletPara.signatureFilter_LibraryStretchType;
            signatureValueMin[20] = 0;
            signatureValueMax[20] = 12;

            signaturePrompt[21] = "LibraryStretchMode";
            signatureValue[21] = abmb.tranAppletPara.signatureFilter_LibraryStretchMode;
            signatureValueMin[21] = 0;
            signatureValueMax[21] = 12;

            signaturePrompt[22] = "KeyStretchType";
            signatureValue[22] = abmb.tranAppletPara.signatureFilter_KeyStretchType;
            signatureValueMin[22] = 0;
            signatureValueMax[22] = 12;

            signaturePrompt[23] = "KeyStretchMode";
            signatureValue[23] = abmb.tranAppletPara.signatureFilter_KeyStretchMode;
            signatureValueMin[23] = 0;
            signatureValueMax[23] = 12;

            signaturePrompt[24] = "LibrarySkewType";
            signatureValue[24] = abmb.tranAppletPara.signatureFilter_LibrarySkewType;
            signatureValueMin[24] = 0;
            signatureValueMax[24] = 12;

            signaturePrompt[25] = "LibrarySkewMode";
            signatureValue[25] = abmb.tranAppletPara.signatureFilter_LibrarySkewMode;
            signatureValueMin[25] = 0;
            signatureValueMax[25] = 12;

            signaturePrompt[26] = "KeySkewType";
            signatureValue[26] = abmb.tranAppletPara.signatureFilter_KeySkewType;
            signatureValueMin[26] = 0;
            signatureValueMax[26] = 12;

            signaturePrompt[27] = "KeySkewMode";
            signatureValue[27] = abmb.tranAppletPara.signatureFilter_KeySkewMode;
            signatureValueMin[27] = 0;
            signatureValueMax[27] = 12;

            signaturePrompt[28] = "LibraryResizeType";
            signatureValue[28] = abmb.tranAppletPara.signatureFilter_LibraryResizeType;
            signatureValueMin[28] = 0;
            signatureValueMax[28] = 12;

            signaturePrompt[29] = "LibraryResizeMode";
            signatureValue[29] = abmb.tranAppletPara.signatureFilter_LibraryResizeMode;
            signatureValueMin[29] = 0;
            signatureValueMax[29] = 12;

            signaturePrompt[30] = "KeyResizeType";
            signatureValue[30] = abmb.tranAppletPara.signatureFilter_KeyResizeType;
            signatureValueMin[30] = 0;
            signatureValueMax[30] = 12;

            signaturePrompt[31] = "KeyResizeMode";
            signatureValue[31] = abmb.tranAppletPara.signatureFilter_KeyResizeMode;
            signatureValueMin[31] = 0;
            signatureValueMax[31] = 12;

            signaturePrompt[32] = "LibraryInvertColorType";
            signatureValue[32] = abmb.tranAppletPara.signatureFilter_LibraryInvertColorType;
            signatureValueMin[32] = 0;
            signatureValueMax[32] = 12;

            signaturePrompt[33] = "LibraryInvertColorMode";
            signatureValue[33] = abmb.tranAppletPara.signatureFilter_LibraryInvertColorMode;
            signatureValueMin[33] = 0;
            signatureValueMax[33] = 12;

            signaturePrompt[34] = "KeyInvertColorType";
            signatureValue[34] = abmb.tranAppletPara.signatureFilter_KeyInvertColorType;
            signatureValueMin[34] = 0;
            signatureValueMax[34] = 12;

            signaturePrompt[35] = "KeyInvertColorMode";
            signatureValue[35] = abmb.tranAppletPara.signatureFilter_KeyInvertColorMode;
            signatureValueMin[35] = 0;
            signatureValueMax[35] = 12;

            // Parameters 36 to 39 keep their index in the key name and share the 0 to 12 bound.
            signaturePrompt[36] = "Parameter36";
            signatureValue[36] = abmb.tranAppletPara.signatureFilter_Parameter36;
            signatureValueMin[36] = 0;
            signatureValueMax[36] = 12;

            signaturePrompt[37] = "Parameter37";
            signatureValue[37] = abmb.tranAppletPara.signatureFilter_Parameter37;
            signatureValueMin[37] = 0;
            signatureValueMax[37] = 12;

            signaturePrompt[38] = "Parameter38";
            signatureValue[38] = abmb.tranAppletPara.signatureFilter_Parameter38;
            signatureValueMin[38] = 0;
            signatureValueMax[38] = 12;

            signaturePrompt[39] = "Parameter39";
            signatureValue[39] = abmb.tranAppletPara.signatureFilter_Parameter39;
            signatureValueMin[39] = 0;
            signatureValueMax[39] = 12;
        }
        /// <summary>
        /// Writes the heading plus 39 key lines. With length 40, the loop covers indices 1 to 38,
        /// and index 39 is written last with a bare newline.
        /// </summary>
        internal void PrintDataSignature(StringBuilder sb)
        {
            sb.Append(signaturePrompt[0] + "\n\t");
            for (int i = 1; i < signaturePrompt.Length-1; i++)
            {
                sb.Append(signaturePrompt[i] + "=" + signatureValue[i] + "\n\t");
            }
            sb.Append(signaturePrompt[signaturePrompt.Length - 1] + "=" + signatureValue[signaturePrompt.Length - 1] + "\n");
        }

        /// <summary>
        /// Int section for the unsupervised filter selector and its tolerance, mode, threshold,
        /// output and scoring settings, plus generic parameters 12 to 19.
        /// </summary>
        internal void getDataUnsupervised()
        {
            unsupervisedPrompt = new string[unsupervisedN];
            unsupervisedValue = new int[unsupervisedN];
            unsupervisedValueMin = new int[unsupervisedN];
            unsupervisedValueMax = new int[unsupervisedN];

            // Heading entry. Its value 0 is stored but not printed.
            unsupervisedPrompt[0] = "[Unsupervised Filter]";
            unsupervisedValue[0] = 0;

            // The key UnsupervisedFilter reads from the member UnsupervisedFilterFilter and is
            // bounded 0 to 20.
            unsupervisedPrompt[1] = "UnsupervisedFilter";
            unsupervisedValue[1] = abmb.tranAppletPara.UnsupervisedFilterFilter;
            unsupervisedValueMin[1] = 0;
            unsupervisedValueMax[1] = 20;

            // The printed key FaultToleranceScale comes from the _Percent member, bounded 0 to
            // 100. The same key name also appears under [BioFilter] and [NeuralFilter], so only
            // the heading tells them apart.
            unsupervisedPrompt[2] = "FaultToleranceScale";
            unsupervisedValue[2] = abmb.tranAppletPara.UnsupervisedFilter_Percent;
            unsupervisedValueMin[2] = 0;
            unsupervisedValueMax[2] = 100;

            unsupervisedPrompt[3] = "Mode";
            unsupervisedValue[3] = abmb.tranAppletPara.UnsupervisedFilter_Mode;
            unsupervisedValueMin[3] = 0;
            unsupervisedValueMax[3] = 1;

            // Threshold reads from the _CutOff member and is bounded 0 to 100000000.
            unsupervisedPrompt[4] = "Threshold";
            unsupervisedValue[4] = abmb.tranAppletPara.UnsupervisedFilter_CutOff;
            unsupervisedValueMin[4] = 0;
            unsupervisedValueMax[4] = 100000000;

            unsupervisedPrompt[5] = "OutputFileType";
            unsupervisedValue[5] = abmb.tranAppletPara.UnsupervisedFilter_OutputFileType;
            unsupervisedValueMin[5] = 0;
            unsupervisedValueMax[5] = 2;

            // The key "Show File" contains a space, unlike the ShowFile key printed by the bio and
            // neural filter sections.
            unsupervisedPrompt[6] = "Show File";
            unsupervisedValue[6] = abmb.tranAppletPara.UnsupervisedFilter_ShowFile;
            unsupervisedValueMin[6] = 0;
            unsupervisedValueMax[6] = 1;

            unsupervisedPrompt[7] = "Blurring";
            unsupervisedValue[7] = abmb.tranAppletPara.UnsupervisedFilter_Blurring;
            unsupervisedValueMin[7] = 0;
            unsupervisedValueMax[7] = 100;

            unsupervisedPrompt[8] = "Sensitivity";
            unsupervisedValue[8] = abmb.tranAppletPara.UnsupervisedFilter_Sensitivity;
            unsupervisedValueMin[8] = 0;
            unsupervisedValueMax[8] = 100;

            // UseRelativeScore and ShowScore are flags bounded 0 to 1.
            unsupervisedPrompt[9] = "UseRelativeScore";
            unsupervisedValue[9] = abmb.tranAppletPara.UnsupervisedFilter_UseRelativeScore;
            unsupervisedValueMin[9] = 0;
            unsupervisedValueMax[9] = 1;

            unsupervisedPrompt[10] = "ShowScore";
            unsupervisedValue[10] = abmb.tranAppletPara.UnsupervisedFilter_ShowScore;
            unsupervisedValueMin[10] = 0;
            unsupervisedValueMax[10] = 1;

            // AutoSegment is bounded 0 to 1 here, while the BioFilter section allows 0 to 5.
            unsupervisedPrompt[11] = "AutoSegment";
            unsupervisedValue[11] = abmb.tranAppletPara.UnsupervisedFilter_AutoSegment;
            unsupervisedValueMin[11] = 0;
            unsupervisedValueMax[11] = 1;

            // Generic parameters 12 to 19 share the bound 0 to 100.
            unsupervisedPrompt[12] = "Parameter12";
            unsupervisedValue[12] = abmb.tranAppletPara.UnsupervisedFilter_Parameter12;
            unsupervisedValueMin[12] = 0;
            unsupervisedValueMax[12] = 100;

            unsupervisedPrompt[13] = "Parameter13";
            unsupervisedValue[13] = abmb.tranAppletPara.UnsupervisedFilter_Parameter13;
            unsupervisedValueMin[13] = 0;
            unsupervisedValueMax[13] = 100;

            unsupervisedPrompt[14] = "Parameter14";
            unsupervisedValue[14] = abmb.tranAppletPara.UnsupervisedFilter_Parameter14;
            unsupervisedValueMin[14] = 0;
            unsupervisedValueMax[14] = 100;

            unsupervisedPrompt[15] = "Parameter15";
            unsupervisedValue[15] = abmb.tranAppletPara.UnsupervisedFilter_Parameter15;
            unsupervisedValueMin[15] = 0;
            unsupervisedValueMax[15] = 100;

            unsupervisedPrompt[16] = "Parameter16";
            unsupervisedValue[16] = abmb.tranAppletPara.UnsupervisedFilter_Parameter16;
            unsupervisedValueMin[16] = 0;
            unsupervisedValueMax[16] = 100;

            unsupervisedPrompt[17] = "Parameter17";
            unsupervisedValue[17] = abmb.tranAppletPara.UnsupervisedFilter_Parameter17;
            unsupervisedValueMin[17] = 0;
            unsupervisedValueMax[17] = 100;

            unsupervisedPrompt[18] = "Parameter18";
            unsupervisedValue[18] = abmb.tranAppletPara.UnsupervisedFilter_Parameter18;
            unsupervisedValueMin[18] = 0;
            unsupervisedValueMax[18] = 100;

            unsupervisedPrompt[19] = "Parameter19";
            unsupervisedValue[19] = abmb.tranAppletPara.UnsupervisedFilter_Parameter19;
            unsupervisedValueMin[19] = 0;
            unsupervisedValueMax[19] = 100;
        }
        /// <summary>
        /// Writes "[Unsupervised Filter]", then UnsupervisedFilter through Parameter19, including
        /// the "Show File" key with its space, as tab-indented key=value lines.
        /// </summary>
        internal void PrintDataUnsupervised(StringBuilder sb)
        {
            sb.Append(unsupervisedPrompt[0] + "\n\t");
            for (int i = 1; i < unsupervisedPrompt.Length-1; i++)
            {
                sb.Append(unsupervisedPrompt[i] + "=" + unsupervisedValue[i] + "\n\t");
            }
            sb.Append(unsupervisedPrompt[unsupervisedPrompt.Length - 1] + "=" + unsupervisedValue[unsupervisedPrompt.Length - 1] + "\n");
        }


        /// <summary>
        /// Int section that follows the same key order as the unsupervised section, with some
        /// bounds changed. The selector is 0 to 1, Mode 0 to 2 and AutoSegment 0 to 5.
        /// </summary>
        internal void getDataBioFilter()
        {
            // These replace the earlier BioFilter arrays. PrintDataBioFilter reads only the prompt
            // and value arrays.
            bioFilterPrompt = new string[bioFilterN];
            bioFilterValue = new int[bioFilterN];
            bioFilterValueMin = new int[bioFilterN];
            bioFilterValueMax = new int[bioFilterN];

            bioFilterPrompt[0] = "[BioFilter]";
            bioFilterValue[0] = 0;

            // The selector is bounded 0 to 1, unlike the 0 to 20 of the unsupervised selector.
            bioFilterPrompt[1] = "bioFilter";
            bioFilterValue[1] = abmb.tranAppletPara.bioFilter;
            bioFilterValueMin[1] = 0;
            bioFilterValueMax[1] = 1;

            bioFilterPrompt[2] = "FaultToleranceScale";
            bioFilterValue[2] = abmb.tranAppletPara.bioFilter_Percent;
            bioFilterValueMin[2] = 0;
            bioFilterValueMax[2] = 100;

            // Mode allows 0 to 2 here, one more value than in the unsupervised and neural filter
            // sections.
            bioFilterPrompt[3] = "Mode";
            bioFilterValue[3] = abmb.tranAppletPara.bioFilter_Mode;
            bioFilterValueMin[3] = 0;
            bioFilterValueMax[3] = 2;

            // Threshold reads from the _CutOff member and is bounded 0 to 100000000, the same as
            // the unsupervised section.
            bioFilterPrompt[4] = "Threshold";
            bioFilterValue[4] = abmb.tranAppletPara.bioFilter_CutOff;
            bioFilterValueMin[4] = 0;
            bioFilterValueMax[4] = 100000000;



            // Printed as OutputType here, while the unsupervised and neural filter sections print
            // OutputFileType for the matching setting.
            bioFilterPrompt[5] = "OutputType";
            bioFilterValue[5] = abmb.tranAppletPara.bioFilter_OutputFileType;
            bioFilterValueMin[5] = 0;
            bioFilterValueMax[5] = 2;

            bioFilterPrompt[6] = "ShowFile";
            bioFilterValue[6] = abmb.tranAppletPara.bioFilter_ShowFile;
            bioFilterValueMin[6] = 0;
            bioFilterValueMax[6] = 1;

            bioFilterPrompt[7] = "Blurring";
            bioFilterValue[7] = abmb.tranAppletPara.bioFilter_Blurring;
            bioFilterValueMin[7] = 0;
            bioFilterValueMax[7] = 100;

            bioFilterPrompt[8] = "Sensitivity";
            bioFilterValue[8] = abmb.tranAppletPara.bioFilter_Sensitivity;
            bioFilterValueMin[8] = 0;
            bioFilterValueMax[8] = 100;


            bioFilterPrompt[9] = "UseRelativeScore";
            bioFilterValue[9] = abmb.tranAppletPara.bioFilter_UseRelativeScore;
            bioFilterValueMin[9] = 0;
            bioFilterValueMax[9] = 1;

            bioFilterPrompt[10] = "ShowScore";
            bioFilterValue[10] = abmb.tranAppletPara.bioFilter_ShowScore;
            bioFilterValueMin[10] = 0;
            bioFilterValueMax[10] = 1;

            // AutoSegment is bounded 0 to 5 in this section.
            bioFilterPrompt[11] = "AutoSegment";
            bioFilterValue[11] = abmb.tranAppletPara.bioFilter_AutoSegment;
            bioFilterValueMin[11] = 0;
            bioFilterValueMax[11] = 5;

            // Generic parameters 12 to 19 are bounded 0 to 100.
            bioFilterPrompt[12] = "Parameter12";
            bioFilterValue[12] = abmb.tranAppletPara.bioFilter_Parameter12;
            bioFilterValueMin[12] = 0;
            bioFilterValueMax[12] = 100;


            bioFilterPrompt[13] = "Parameter13";
            bioFilterValue[13] = abmb.tranAppletPara.bioFilter_Parameter13;
            bioFilterValueMin[13] = 0;
            bioFilterValueMax[13] = 100;

            bioFilterPrompt[14] = "Parameter14";
            bioFilterValue[14] = abmb.tranAppletPara.bioFilter_Parameter14;
            bioFilterValueMin[14] = 0;
            bioFilterValueMax[14] = 100;

            bioFilterPrompt[15] = "Parameter15";
            bioFilterValue[15] = abmb.tranAppletPara.bioFilter_Parameter15;
            bioFilterValueMin[15] = 0;
            bioFilterValueMax[15] = 100;

            bioFilterPrompt[16] = "Parameter16";
            bioFilterValue[16] = abmb.tranAppletPara.bioFilter_Parameter16;
            bioFilterValueMin[16] = 0;
            bioFilterValueMax[16] = 100;

            bioFilterPrompt[17] = "Parameter17";
            bioFilterValue[17] = abmb.tranAppletPara.bioFilter_Parameter17;
            bioFilterValueMin[17] = 0;
            bioFilterValueMax[17] = 100;


            bioFilterPrompt[18] = "Parameter18";
            bioFilterValue[18] = abmb.tranAppletPara.bioFilter_Parameter18;
            bioFilterValueMin[18] = 0;
            bioFilterValueMax[18] = 100;


            bioFilterPrompt[19] = "Parameter19";
            bioFilterValue[19] = abmb.tranAppletPara.bioFilter_Parameter19;
            bioFilterValueMin[19] = 0;
            bioFilterValueMax[19] = 100;
        }
        /// <summary>
        /// Writes "[BioFilter]", then bioFilter through Parameter19 as tab-indented key=value
        /// lines.
        /// </summary>
        internal void PrintDataBioFilter(StringBuilder sb)
        {
            sb.Append(bioFilterPrompt[0] + "\n\t");
            for (int i = 1; i < bioFilterPrompt.Length-1; i++)
            {
                sb.Append(bioFilterPrompt[i] + "=" + bioFilterValue[i] + "\n\t");
            }
            sb.Append(bioFilterPrompt[bioFilterPrompt.Length - 1] + "=" + bioFilterValue[bioFilterPrompt.Length - 1] + "\n");
        }

        /// <summary>
        /// Int section like the BioFilter one, with NeuralFilterSize inserted at index 4. Every
        /// later key therefore sits one index higher than in the BioFilter section: Threshold is
        /// index 5 here and index 4 there.
        /// </summary>
        internal void getDataNeuralFilter()
        {
            // The max array is allocated before the min array here, the reverse of most sections.
            // Both have the same length, so the order does not matter.
            neuralFilterPrompt = new string[neuralFilterN];
            neuralFilterValue = new int[neuralFilterN];
            neuralFilterValueString = new string[neuralFilterN];
            neuralFilterValueMax = new int[neuralFilterN];
            neuralFilterValueMin = new int[neuralFilterN];

            neuralFilterPrompt[0] = "[NeuralFilter]";
            neuralFilterValue[0] = 0;

            // The selector is bounded 0 to 5.
            neuralFilterPrompt[1] = "neuralFilter";
            neuralFilterValue[1] = abmb.tranAppletPara.neuralFilter;
            neuralFilterValueMin[1] = 0;
            neuralFilterValueMax[1] = 5;

            neuralFilterPrompt[2] = "FaultToleranceScale";
            neuralFilterValue[2] = abmb.tranAppletPara.neuralFilter_Percent;
            neuralFilterValueMin[2] = 0;
            neuralFilterValueMax[2] = 100;

            neuralFilterPrompt[3] = "Mode";
            neuralFilterValue[3] = abmb.tranAppletPara.neuralFilter_Mode;
            neuralFilterValueMin[3] = 0;
            neuralFilterValueMax[3] = 1;

            // NeuralFilterSize is bounded 0 to 4.
            neuralFilterPrompt[4] = "NeuralFilterSize";
            neuralFilterValue[4] = abmb.tranAppletPara.neuralFilter_Size;
            neuralFilterValueMin[4] = 0;
            neuralFilterValueMax[4] = 4;

            // Threshold is bounded 0 to 2000000000, which still fits in an int, whose maximum is
            // 2147483647.
            neuralFilterPrompt[5] = "Threshold";
            neuralFilterValue[5] = abmb.tranAppletPara.neuralFilter_CutOff;
            neuralFilterValueMin[5] = 0;
            neuralFilterValueMax[5] = 2000000000;

            neuralFilterPrompt[6] = "OutputFileType";
            neuralFilterValue[6] = abmb.tranAppletPara.neuralFilter_OutputFileType;
            neuralFilterValueMin[6] = 0;
            neuralFilterValueMax[6] = 2;

            neuralFilterPrompt[7] = "ShowFile";
            neuralFilterValue[7] = abmb.tranAppletPara.neuralFilter_ShowFile;
            neuralFilterValueMin[7] = 0;
            neuralFilterValueMax[7] = 1;

            neuralFilterPrompt[8] = "Blurring";
            neuralFilterValue[8] = abmb.tranAppletPara.neuralFilter_Blurring;
            neuralFilterValueMin[8] = 0;
            neuralFilterValueMax[8] = 100;

            neuralFilterPrompt[9] = "Sensitivity";
            neuralFilterValue[9] = abmb.tranAppletPara.neuralFilter_Sensitivity;
            neuralFilterValueMin[9] = 0;
            neuralFilterValueMax[9] = 100;


            neuralFilterPrompt[10] = "UseRelativeScore";
            neuralFilterValue[10] = abmb.tranAppletPara.neuralFilter_UseRelativeScore;
            neuralFilterValueMin[10] = 0;
            neuralFilterValueMax[10] = 1;

            neuralFilterPrompt[11] = "ShowScore";
            neuralFilterValue[11] = abmb.tranAppletPara.neuralFilter_ShowScore;
            neuralFilterValueMin[11] = 0;
            neuralFilterValueMax[11] = 1;

            // AutoSegment is bounded 0 to 1, the same as the unsupervised section.
            neuralFilterPrompt[12] = "AutoSegment";
            neuralFilterValue[12] = abmb.tranAppletPara.neuralFilter_AutoSegment;
            neuralFilterValueMin[12] = 0;
            neuralFilterValueMax[12] = 1;


            // Generic parameters 13 to 19 read from the FilterParameter members and are bounded 0
            // to 1, narrower than the 0 to 100 used in the bio and unsupervised sections.
            neuralFilterPrompt[13] = "Parameter13";
            neuralFilterValue[13] = abmb.tranAppletPara.neuralFilter_FilterParameter13;
            neuralFilterValueMin[13] = 0;
            neuralFilterValueMax[13] = 1;

            neuralFilterPrompt[14] = "Parameter14";
            neuralFilterValue[14] = abmb.tranAppletPara.neuralFilter_FilterParameter14;
            neuralFilterValueMin[14] = 0;
            neuralFilterValueMax[14] = 1;

            neuralFilterPrompt[15] = "Parameter15";
            neuralFilterValue[15] = abmb.tranAppletPara.neuralFilter_FilterParameter15;
            neuralFilterValueMin[15] = 0;
            neuralFilterValueMax[15] = 1;


            neuralFilterPrompt[16] = "Parameter16";
            neuralFilterValue[16] = abmb.tranAppletPara.neuralFilter_FilterParameter16;
            neuralFilterValueMin[16] = 0;
            neuralFilterValueMax[16] = 1;

            neuralFilterPrompt[17] = "Parameter17";
            neuralFilterValue[17] = abmb.tranAppletPara.neuralFilter_FilterParameter17;
            neuralFilterValueMin[17] = 0;
            neuralFilterValueMax[17] = 1;

            neuralFilterPrompt[18] = "Parameter18";
            neuralFilterValue[18] = abmb.tranAppletPara.neuralFilter_FilterParameter18;
            neuralFilterValueMin[18] = 0;
            neuralFilterValueMax[18] = 1;

            neuralFilterPrompt[19] = "Parameter19";
            neuralFilterValue[19] = abmb.tranAppletPara.neuralFilter_FilterParameter19;
            neuralFilterValueMin[19] = 0;
            neuralFilterValueMax[19] = 1;


        }
        /// <summary>
        /// Same output layout as the other sections. The loop counter is declared before the loop,
        /// and the last line still indexes with Length - 1, which equals i after the loop: 19 for
        /// 20 entries.
        /// </summary>
        internal void PrintDataNeuralFilter(StringBuilder sb)
        {
            int i = 0;
            sb.Append(neuralFilterPrompt[0] + "\n\t");
            i = 1;

            for (; i < neuralFilterPrompt.Length-1; i++)
            {
                sb.Append(neuralFilterPrompt[i] + "=" + neuralFilterValue[i] + "\n\t");
            }

            sb.Append(neuralFilterPrompt[neuralFilterPrompt.Length - 1] + "=" + neuralFilterValue[neuralFilterPrompt.Length - 1] + "\n");

         

        }
        /// <summary>
        /// Int section of 72 entries. It holds the net's own settings at 1 to 21, the signature
        /// filter at 22 to 27, copies of the unsupervised, bio and neural filter settings at 28 to
        /// 61, and ten generic parameters at 62 to 71.
        /// </summary>
        internal void getDataNeuralNet()
        {
            // Sized by neuralNetN, 72. Index 71 is the last one written below.
            neuralNetPrompt = new string[neuralNetN];
            neuralNetValue = new int[neuralNetN];
            neuralNetValueMin = new int[neuralNetN];
            neuralNetValueMax = new int[neuralNetN];

            neuralNetPrompt[0] = "[Neural Net]";
            neuralNetValue[0] = 0;

            // The selector is bounded 0 to 5. The next keys carry their own small ranges: symmetry
            // 0 to 6, rotationType 0 to 5, translationType 0 to 2 and scalingType 0 to 3.
            neuralNetPrompt[1] = "neuralNetFilter";
            neuralNetValue[1] = abmb.tranAppletPara.neuralNetFilter;
            neuralNetValueMin[1] = 0;
            neuralNetValueMax[1] = 5;

            neuralNetPrompt[2] = "symmetry";
            neuralNetValue[2] = abmb.tranAppletPara.neuralNetFilter_symmetry;
            neuralNetValueMin[2] = 0;
            neuralNetValueMax[2] = 6;

            neuralNetPrompt[3] = "rotationType";
            neuralNetValue[3] = abmb.tranAppletPara.neuralNetFilter_rotationType;
            neuralNetValueMin[3] = 0;
            neuralNetValueMax[3] = 5;

            neuralNetPrompt[4] = "translationType";
            neuralNetValue[4] = abmb.tranAppletPara.neuralNetFilter_translationType;
            neuralNetValueMin[4] = 0;
            neuralNetValueMax[4] = 2;

            neuralNetPrompt[5] = "scalingType";
            neuralNetValue[5] = abmb.tranAppletPara.neuralNetFilter_scalingType;
            neuralNetValueMin[5] = 0;
            neuralNetValueMax[5] = 3;

            // sensitivity is bounded 0 to 100, while blurring is bounded 0 to 50.
            neuralNetPrompt[6] = "sensitivity";
            neuralNetValue[6] = abmb.tranAppletPara.neuralNetFilter_sensitivity;
            neuralNetValueMin[6] = 0;
            neuralNetValueMax[6] = 100;

            neuralNetPrompt[7] = "blurring";
            neuralNetValue[7] = abmb.tranAppletPara.neuralNetFilter_blurring;
            neuralNetValueMin[7] = 0;
            neuralNetValueMax[7] = 50;

            neuralNetPrompt[8] = "internalWeightCut";
            neuralNetValue[8] = abmb.tranAppletPara.neuralNetFilter_internalWeightCut;
            neuralNetValueMin[8] = 0;
            neuralNetValueMax[8] = 100;

            // The Threshold key reads from the externalWeightCut member. Its bound of 0 to
            // 2000000000 fits in an int.
            neuralNetPrompt[9] = "Threshold";
            neuralNetValue[9] = abmb.tranAppletPara.neuralNetFilter_externalWeightCut;
            neuralNetValueMin[9] = 0;
            neuralNetValueMax[9] = 2000000000;

            // segmentSize is bounded 0 to 1, and imageType 0 to 5.
            neuralNetPrompt[10] = "segmentSize";
            neuralNetValue[10] = abmb.tranAppletPara.neuralNetFilter_segmentSize;
            neuralNetValueMin[10] = 0;
            neuralNetValueMax[10] = 1;

            neuralNetPrompt[11] = "imageType";
            neuralNetValue[11] = abmb.tranAppletPara.neuralNetFilter_imageType;
            neuralNetValueMin[11] = 0;
            neuralNetValueMax[11] = 5;

            // OutputFileType reads from the fileDisplayType member and allows 0 to 6.
            neuralNetPrompt[12] = "OutputFileType";
            neuralNetValue[12] = abmb.tranAppletPara.neuralNetFilter_fileDisplayType;
            neuralNetValueMin[12] = 0;
            neuralNetValueMax[12] = 6;

            neuralNetPrompt[13] = "AutoSegment";
            neuralNetValue[13] = abmb.tranAppletPara.neuralNetFilter_autoSegment;
            neuralNetValueMin[13] = 0;
            neuralNetValueMax[13] = 5;

            // Mode reads from neuralNetMode and is bounded 0 to 1. doubleProcessing is also a flag
            // bounded 0 to 1.
            neuralNetPrompt[14] = "Mode";
            neuralNetValue[14] = abmb.tranAppletPara.neuralNetFilter_neuralNetMode;
            neuralNetValueMin[14] = 0;
            neuralNetValueMax[14] = 1;

            neuralNetPrompt[15] = "doubleProcessing";
            neuralNetValue[15] = abmb.tranAppletPara.neuralNetFilter_doubleProcessing;
            neuralNetValueMin[15] = 0;
            neuralNetValueMax[15] = 1;

            // From blurringType onward, every remaining entry in this section is bounded 0 to 100.
            neuralNetPrompt[16] = "blurringType";
            neuralNetValue[16] = abmb.tranAppletPara.neuralNetFilter_blurringType;
            neuralNetValueMin[16] = 0;
            neuralNetValueMax[16] = 100;

            neuralNetPrompt[17] = "blurring2";
            neuralNetValue[17] = abmb.tranAppletPara.neuralNetFilter_blurring2;
            neuralNetValueMin[17] = 0;
            neuralNetValueMax[17] = 100;

            neuralNetPrompt[18] = "blurring2Type";
            neuralNetValue[18] = abmb.tranAppletPara.neuralNetFilter_blurring2Type;
            neuralNetValueMin[18] = 0;
            neuralNetValueMax[18] = 100;

            neuralNetPrompt[19] = "sensitivityType";
            neuralNetValue[19] = abmb.tranAppletPara.neuralNetFilter_sensitivityType;
            neuralNetValueMin[19] = 0;
            neuralNetValueMax[19] = 100;

            neuralNetPrompt[20] = "sensitivity2";
            neuralNetValue[20] = abmb.tranAppletPara.neuralNetFilter_sensitivity2;
            neuralNetValueMin[20] = 0;
            neuralNetValueMax[20] = 100;

            neuralNetPrompt[21] = "sensitivity2Type";
            neuralNetValue[21] = abmb.tranAppletPara.neuralNetFilter_sensitivity2Type;
            neuralNetValueMin[21] = 0;
            neuralNetValueMax[21] = 100;

            // Indices 22 to 27 hold the net's signature filter: the selector, then P0 to P4.
            neuralNetPrompt[22] = "SignatureFilter";
            neuralNetValue[22] = abmb.tranAppletPara.neuralNetFilter_SignatureFilter;
            neuralNetValueMin[22] = 0;
            neuralNetValueMax[22] = 100;

            neuralNetPrompt[23] = "SignatureFilter_P0";
            neuralNetValue[23] = abmb.tranAppletPara.neuralNetFilter_SignatureFilter_P0;
            neuralNetValueMin[23] = 0;
            neuralNetValueMax[23] = 100;

            neuralNetPrompt[24] = "SignatureFilter_P1";
            neuralNetValue[24] = abmb.tranAppletPara.neuralNetFilter_SignatureFilter_P1;
            neuralNetValueMin[24] = 0;
            neuralNetValueMax[24] = 100;

            neuralNetPrompt[25] = "SignatureFilter_P2";
            neuralNetValue[25] = abmb.tranAppletPara.neuralNetFilter_SignatureFilter_P2;
            neuralNetValueMin[25] = 0;
            neuralNetValueMax[25] = 100;

            neuralNetPrompt[26] = "SignatureFilter_P3";
            neuralNetValue[26] = abmb.tranAppletPara.neuralNetFilter_SignatureFilter_P3;
            neuralNetValueMin[26] = 0;
            neuralNetValueMax[26] = 100;

            neuralNetPrompt[27] = "SignatureFilter_P4";
            neuralNetValue[27] = abmb.tranAppletPara.neuralNetFilter_SignatureFilter_P4;
            neuralNetValueMin[27] = 0;
            neuralNetValueMax[27] = 100;

            // Indices 28 to 38 repeat the unsupervised filter keys with the prefix
            // UnsupervisedFilter_, all bounded 0 to 100 whatever bounds the standalone section
            // uses. For example, UnsupervisedFilter_Threshold is 0 to 100 here, but Threshold
            // under [Unsupervised Filter] is 0 to 100000000.
            neuralNetPrompt[28] = "UnsupervisedFilter";
            neuralNetValue[28] = abmb.tranAppletPara.neuralNetFilter_UnsupervisedFilter;
            neuralNetValueMin[28] = 0;
            neuralNetValueMax[28] = 100;

            neuralNetPrompt[29] = "UnsupervisedFilter_FaultToleranceScale";
            neuralNetValue[29] = abmb.tranAppletPara.neuralNetFilter_UnsupervisedFilter_FaultToleranceScale;
            neuralNetValueMin[29] = 0;
            neuralNetValueMax[29] = 100;

            // Where the standalone filter sections print Mode, these nested blocks print
            // BYPassMode.
            neuralNetPrompt[30] = "UnsupervisedFilter_BYPassMode";
            neuralNetValue[30] = abmb.tranAppletPara.neuralNetFilter_UnsupervisedFilter_BYPassMode;
            neuralNetValueMin[30] = 0;
            neuralNetValueMax[30] = 100;


            neuralNetPrompt[31] = "UnsupervisedFilter_Threshold";
            neuralNetValue[31] = abmb.tranAppletPara.neuralNetFilter_UnsupervisedFilter_Threshold;
            neuralNetValueMin[31] = 0;
            neuralNetValueMax[31] = 100;

            neuralNetPrompt[32] = "UnsupervisedFilter_OutputFileType";
            neuralNetValue[32] = abmb.tranAppletPara.neuralNetFilter_UnsupervisedFilter_OutputFileType;
            neuralNetValueMin[32] = 0;
            neuralNetValueMax[32] = 100;

            neuralNetPrompt[33] = "UnsupervisedFilter_ShowFile";
            neuralNetValue[33] = abmb.tranAppletPara.neuralNetFilter_UnsupervisedFilter_ShowFile;
            neuralNetValueMin[33] = 0;
            neuralNetValueMax[33] = 100;

            neuralNetPrompt[34] = "UnsupervisedFilter_Blurring";
            neuralNetValue[34] = abmb.tranAppletPara.neuralNetFilter_UnsupervisedFilter_Blurring;
            neuralNetValueMin[34] = 0;
            neuralNetValueMax[34] = 100;

            neuralNetPrompt[35] = "UnsupervisedFilter_Sensitivity";
            neuralNetValue[35] = abmb.tranAppletPara.neuralNetFilter_UnsupervisedFilter_Sensitivity;
            neuralNetValueMin[35] = 0;
            neuralNetValueMax[35] = 100;

            neuralNetPrompt[36] = "UnsupervisedFilter_UseRelativeScore";
            neuralNetValue[36] = abmb.tranAppletPara.neuralNetFilter_UnsupervisedFilter_UseRelativeScore;
            neuralNetValueMin[36] = 0;
            neuralNetValueMax[36] = 100;

            neuralNetPrompt[37] = "UnsupervisedFilter_ShowScore";
            neuralNetValue[37] = abmb.tranAppletPara.neuralNetFilter_UnsupervisedFilter_ShowScore;
            neuralNetValueMin[37] = 0;
            neuralNetValueMax[37] = 100;

            neuralNetPrompt[38] = "UnsupervisedFilter_AutoSegment";
            neuralNetValue[38] = abmb.tranAppletPara.neuralNetFilter_UnsupervisedFilter_AutoSegment;
            neuralNetValueMin[38] = 0;
            neuralNetValueMax[38] = 100;

            // Indices 39 to 49 repeat the BioFilter keys with the prefix bioFilter_, including
            // bioFilter_OutputType rather than OutputFileType.
            neuralNetPrompt[39] = "bioFilter";
            neuralNetValue[39] = abmb.tranAppletPara.neuralNetFilter_bioFilter;
            neuralNetValueMin[39] = 0;
            neuralNetValueMax[39] = 100;

            neuralNetPrompt[40] = "bioFilter_FaultToleranceScale";
            neuralNetValue[40] = abmb.tranAppletPara.neuralNetFilter_bioFilter_FaultToleranceScale;
            neuralNetValueMin[40] = 0;
            neuralNetValueMax[40] = 100;

            neuralNetPrompt[41] = "bioFilter_BYPassMode";
            neuralNetValue[41] = abmb.tranAppletPara.neuralNetFilter_bioFilter_BYPassMode;
            neuralNetValueMin[41] = 0;
            neuralNetValueMax[41] = 100;

            neuralNetPrompt[42] = "bioFilter_Threshold";
            neuralNetValue[42] = abmb.tranAppletPara.neuralNetFilter_bioFilter_Threshold;
            neuralNetValueMin[42] = 0;
            neuralNetValueMax[42] = 100;

            neuralNetPrompt[43] = "bioFilter_OutputType";
            neuralNetValue[43] = abmb.tranAppletPara.neuralNetFilter_bioFilter_OutputType;
            neuralNetValueMin[43] = 0;
            neuralNetValueMax[43] = 100;

            neuralNetPrompt[44] = "bioFilter_ShowFile";
            neuralNetValue[44] = abmb.tranAppletPara.neuralNetFilter_bioFilter_ShowFile;
            neuralNetValueMin[44] = 0;
            neuralNetValueMax[44] = 100;

            neuralNetPrompt[45] = "bioFilter_Blurring";
            neuralNetValue[45] = abmb.tranAppletPara.neuralNetFilter_bioFilter_Blurring;
            neuralNetValueMin[45] = 0;
            neuralNetValueMax[45] = 100;

            neuralNetPrompt[46] = "bioFilter_Sensitivity";
            neuralNetValue[46] = abmb.tranAppletPara.neuralNetFilter_bioFilter_Sensitivity;
            neuralNetValueMin[46] = 0;
            neuralNetValueMax[46] = 100;

            neuralNetPrompt[47] = "bioFilter_UseRelativeScore";
            neuralNetValue[47] = abmb.tranAppletPara.neuralNetFilter_bioFilter_UseRelativeScore;
            neuralNetValueMin[47] = 0;
            neuralNetValueMax[47] = 100;

            neuralNetPrompt[48] = "bioFilter_ShowScore";
            neuralNetValue[48] = abmb.tranAppletPara.neuralNetFilter_bioFilter_ShowScore;
            neuralNetValueMin[48] = 0;
            neuralNetValueMax[48] = 100;

            neuralNetPrompt[49] = "bioFilter_AutoSegment";
            neuralNetValue[49] = abmb.tranAppletPara.neuralNetFilter_bioFilter_AutoSegment;
            neuralNetValueMin[49] = 0;
            neuralNetValueMax[49] = 100;

            // Indices 50 to 61 repeat the NeuralFilter keys, including NeuralFilterSize, so this
            // block has twelve entries while the unsupervised and bio blocks have eleven each.
            neuralNetPrompt[50] = "neuralFilter";
            neuralNetValue[50] = abmb.tranAppletPara.neuralNetFilter_neuralFilter;
            neuralNetValueMin[50] = 0;
            neuralNetValueMax[50] = 100;

            neuralNetPrompt[51] = "neuralFilter_FaultToleranceScale";
            neuralNetValue[51] = abmb.tranAppletPara.neuralNetFilter_neuralFilter_FaultToleranceScale;
            neuralNetValueMin[51] = 0;
            neuralNetValueMax[51] = 100;

            neuralNetPrompt[52] = "neuralFilter_BYPassMode";
            neuralNetValue[52] = abmb.tranAppletPara.neuralNetFilter_neuralFilter_BYPassMode;
            neuralNetValueMin[52] = 0;
            neuralNetValueMax[52] = 100;

            neuralNetPrompt[53] = "neuralFilter_NeuralFilterSize";
            neuralNetValue[53] = abmb.tranAppletPara.neuralNetFilter_neuralFilter_NeuralFilterSize;
            neuralNetValueMin[53] = 0;
            neuralNetValueMax[53] = 100;

            neuralNetPrompt[54] = "neuralFilter_Threshold";
            neuralNetValue[54] = abmb.tranAppletPara.neuralNetFilter_neuralFilter_Threshold;
            neuralNetValueMin[54] = 0;
            neuralNetValueMax[54] = 100;

            neuralNetPrompt[55] = "neuralFilter_OutputFileType";
            neuralNetValue[55] = abmb.tranAppletPara.neuralNetFilter_neuralFilter_OutputFileType;
            neuralNetValueMin[55] = 0;
            neuralNetValueMax[55] = 100;

            neuralNetPrompt[56] = "neuralFilter_ShowFile";
            neuralNetValue[56] = abmb.tranAppletPara.neuralNetFilter_neuralFilter_ShowFile;
            neuralNetValueMin[56] = 0;
            neuralNetValueMax[56] = 100;

            neuralNetPrompt[57] = "neuralFilter_Blurring";
            neuralNetValue[57] = abmb.tranAppletPara.neuralNetFilter_neuralFilter_Blurring;
            neuralNetValueMin[57] = 0;
            neuralNetValueMax[57] = 100;

            neuralNetPrompt[58] = "neuralFilter_Sensitivity";
            neuralNetValue[58] = abmb.tranAppletPara.neuralNetFilter_neuralFilter_Sensitivity;
            neuralNetValueMin[58] = 0;
            neuralNetValueMax[58] = 100;

            neuralNetPrompt[59] = "neuralFilter_UseRelativeScore";
            neuralNetValue[59] = abmb.tranAppletPara.neuralNetFilter_neuralFilter_UseRelativeScore;
            neuralNetValueMin[59] = 0;
            neuralNetValueMax[59] = 100;

            neuralNetPrompt[60] = "neuralFilter_ShowScore";
            neuralNetValue[60] = abmb.tranAppletPara.neuralNetFilter_neuralFilter_ShowScore;
            neuralNetValueMin[60] = 0;
            neuralNetValueMax[60] = 100;

            neuralNetPrompt[61] = "neuralFilter_AutoSegment";
            neuralNetValue[61] = abmb.tranAppletPara.neuralNetFilter_neuralFilter_AutoSegment;
            neuralNetValueMin[61] = 0;
            neuralNetValueMax[61] = 100;

            // The ten generic parameters at 62 to 71 restart their numbering at 1, so the key
            // Parameter1 sits at index 62 and Parameter10 at 71.
            neuralNetPrompt[62] = "Parameter1";
            neuralNetValue[62] = abmb.tranAppletPara.neuralNetFilter_Parameter1;
            neuralNetValueMin[62] = 0;
            neuralNetValueMax[62] = 100;

            neuralNetPrompt[63] = "Parameter2";
            neuralNetValue[63] = abmb.tranAppletPara.neuralNetFilter_Parameter2;
            neuralNetValueMin[63] = 0;
            neuralNetValueMax[63] = 100;

            neuralNetPrompt[64] = "Parameter3";
            neuralNetValue[64] = abmb.tranAppletPara.neuralNetFilter_Parameter3;
            neuralNetValueMin[64] = 0;
            neuralNetValueMax[64] = 100;

            neuralNetPrompt[65] = "Parameter4";
            neuralNetValue[65] = abmb.tranAppletPara.neuralNetFilter_Parameter4;
            neuralNetValueMin[65] = 0;
            neuralNetValueMax[65] = 100;

            neuralNetPrompt[66] = "Parameter5";
            neuralNetValue[66] = abmb.tranAppletPara.neuralNetFilter_Parameter5;
            neuralNetValueMin[66] = 0;
            neuralNetValueMax[66] = 100;

            neuralNetPrompt[67] = "Parameter6";
            neuralNetValue[67] = abmb.tranAppletPara.neuralNetFilter_Parameter6;
            neuralNetValueMin[67] = 0;
            neuralNetValueMax[67] = 100;

            neuralNetPrompt[68] = "Parameter7";
            neuralNetValue[68] = abmb.tranAppletPara.neuralNetFilter_Parameter7;
            neuralNetValueMin[68] = 0;
            neuralNetValueMax[68] = 100;

            neuralNetPrompt[69] = "Parameter8";
            neuralNetValue[69] = abmb.tranAppletPara.neuralNetFilter_Parameter8;
            neuralNetValueMin[69] = 0;
            neuralNetValueMax[69] = 100;

            neuralNetPrompt[70] = "Parameter9";
            neuralNetValue[70] = abmb.tranAppletPara.neuralNetFilter_Parameter9;
            neuralNetValueMin[70] = 0;
            neuralNetValueMax[70] = 100;

            neuralNetPrompt[71] = "Parameter10";
            neuralNetValue[71] = abmb.tranAppletPara.neuralNetFilter_Parameter10;
            neuralNetValueMin[71] = 0;
            neuralNetValueMax[71] = 100;
        }
        /// <summary>
        /// Writes "[Neural Net]" plus 71 key lines. The loop covers indices 1 to 70, and index 71
        /// is written with a bare newline.
        /// </summary>
        internal void PrintDataNeuralNet(StringBuilder sb)
        {
            sb.Append(neuralNetPrompt[0] + "\n\t");
            for (int i = 1; i < neuralNetPrompt.Length-1; i++)
            {
                sb.Append(neuralNetPrompt[i] + "=" + neuralNetValue[i] + "\n\t");
            }
            sb.Append(neuralNetPrompt[neuralNetPrompt.Length - 1] + "=" + neuralNetValue[neuralNetPrompt.Length - 1] + "\n");
        }


        /// <summary>
        /// Int section in which every entry, including OutputFileName, holds an int bounded 0 to
        /// 100.
        /// </summary>
        internal void getDataSmallsegment()
        {
            // These replace the earlier small segment arrays. As in the neural filter section, max
            // is allocated before min, which does not matter because both share the same length.
            smallSegmentPrompt = new string[smallSegmentN];
            smallSegmentValue = new int[smallSegmentN];
            smallSegmentValueMax = new int[smallSegmentN];
            smallSegmentValueMin = new int[smallSegmentN];

            smallSegmentPrompt[0] = "[SmallSegment]";
            smallSegmentValue[0] = 0;

            smallSegmentPrompt[1] = "smallSegmentFilter";
            smallSegmentValue[1] = abmb.tranAppletPara.SmallSegment_Filter;
            smallSegmentValueMin[1] = 0;
            smallSegmentValueMax[1] = 100;

            // OutputFileName is stored as an int from tranAppletPara, not as text, so the printed
            // line shows a number.
            smallSegmentPrompt[2] = "OutputFileName";
            smallSegmentValue[2] = abmb.tranAppletPara.SmallSegment_OutputFileName;
            smallSegmentValueMin[2] = 0;
            smallSegmentValueMax[2] = 100;

            // NX, NY, Delta_X and Delta_Y occupy indices 3 to 6.
            smallSegmentPrompt[3] = "NX";
            smallSegmentValue[3] = abmb.tranAppletPara.SmallSegment_NX;
            smallSegmentValueMin[3] = 0;
            smallSegmentValueMax[3] = 100;

            smallSegmentPrompt[4] = "NY";
            smallSegmentValue[4] = abmb.tranAppletPara.SmallSegment_NY;
            smallSegmentValueMin[4] = 0;
            smallSegmentValueMax[4] = 100;

            smallSegmentPrompt[5] = "Delta_X";
            smallSegmentValue[5] = abmb.tranAppletPara.SmallSegment_DeltaX;
            smallSegmentValueMin[5] = 0;
            smallSegmentValueMax[5] = 100;

            smallSegmentPrompt[6] = "Delta_Y";
            smallSegmentValue[6] = abmb.tranAppletPara.SmallSegment_DeltaY;
            smallSegmentValueMin[6] = 0;
            smallSegmentValueMax[6] = 100;

            // PreProcessing, Processing and CleanUp sit at 7 to 9. Their key variants,
            // KeyPreProcessing, KeyProcessing and KeyCleanUp, follow at 10 to 12 in the same
            // order.
            smallSegmentPrompt[7] = "PreProcessing";
            smallSegmentValue[7] = abmb.tranAppletPara.SmallSegment_PreProcessing;
            smallSegmentValueMin[7] = 0;
            smallSegmentValueMax[7] = 100;

            smallSegmentPrompt[8] = "Processing";
            smallSegmentValue[8] = abmb.tranAppletPara.SmallSegment_Processing;
            smallSegmentValueMin[8] = 0;
            smallSegmentValueMax[8] = 100;

            smallSegmentPrompt[9] = "CleanUp";
            smallSegmentValue[9] = abmb.tranAppletPara.SmallSegment_CleanUp;
            smallSegmentValueMin[9] = 0;
            smallSegmentValueMax[9] = 100;

            smallSegmentPrompt[10] = "KeyPreProcessing";
            smallSegmentValue[10] = abmb.tranAppletPara.SmallSegment_KeyPreProcessing;
            smallSegmentValueMin[10] = 0;
            smallSegmentValueMax[10] = 100;

            smallSegmentPrompt[11] = "KeyProcessing";
            smallSegmentValue[11] = abmb.tranAppletPara.SmallSegment_KeyProcessing;
            smallSegmentValueMin[11] = 0;
            smallSegmentValueMax[11] = 100;

            smallSegmentPrompt[12] = "KeyCleanUp";
            smallSegmentValue[12] = abmb.tranAppletPara.SmallSegment_KeyCleanUp;
            smallSegmentValueMin[12] = 0;
            smallSegmentValueMax[12] = 100;

            // Generic parameters 13 to 19 share the bound 0 to 100.
            smallSegmentPrompt[13] = "Parameter13";
            smallSegmentValue[13] = abmb.tranAppletPara.SmallSegment_Parameter13;
            smallSegmentValueMin[13] = 0;
            smallSegmentValueMax[13] = 100;

            smallSegmentPrompt[14] = "Parameter14";
            smallSegmentValue[14] = abmb.tranAppletPara.SmallSegment_Parameter14;
            smallSegmentValueMin[14] = 0;
            smallSegmentValueMax[14] = 100;

            smallSegmentPrompt[15] = "Parameter15";
            smallSegmentValue[15] = abmb.tranAppletPara.SmallSegment_Parameter15;
            smallSegmentValueMin[15] = 0;
            smallSegmentValueMax[15] = 100;

            smallSegmentPrompt[16] = "Parameter16";
            smallSegmentValue[16] = abmb.tranAppletPara.SmallSegment_Parameter16;
            smallSegmentValueMin[16] = 0;
            smallSegmentValueMax[16] = 100;

            smallSegmentPrompt[17] = "Parameter17";
            smallSegmentValue[17] = abmb.tranAppletPara.SmallSegment_Parameter17;
            smallSegmentValueMin[17] = 0;
            smallSegmentValueMax[17] = 100;

            smallSegmentPrompt[18] = "Parameter18";
            smallSegmentValue[18] = abmb.tranAppletPara.SmallSegment_Parameter18;
            smallSegmentValueMin[18] = 0;
            smallSegmentValueMax[18] = 100;

            smallSegmentPrompt[19] = "Parameter19";
            smallSegmentValue[19] = abmb.tranAppletPara.SmallSegment_Parameter19;
            smallSegmentValueMin[19] = 0;
            smallSegmentValueMax[19] = 100;

        }
        /// <summary>
        /// Uses i after the loop for the last entry. The loop exits with i equal to Length - 1,
        /// which is 19 for 20 entries, so the output matches the other print methods. If the
        /// section held only the heading, i would stay 1 and the final append would index past the
        /// end.
        /// </summary>
        internal void PrintDataSmallSegment(StringBuilder sb)
        {
            int i = 0;
            sb.Append(smallSegmentPrompt[0] + "\n\t");
            i = 1;

            for (; i < smallSegmentPrompt.Length-1; i++)
            {
                sb.Append(smallSegmentPrompt[i] + "=" + smallSegmentValue[i] + "\n\t");
            }
            sb.Append(smallSegmentPrompt[i] + "=" + smallSegmentValue[i] + "\n");
        }
        /// <summary>
        /// Int section of nineteen generic parameters at indices 1 to 19, each bounded 0 to 100.
        /// Prompt numbering matches the index here, unlike the neural net's generic block.
        /// </summary>
        internal void getDataadditionalInt()
        {
            // These replace the earlier additionalInt arrays. Max is allocated before min, with
            // both the same length.
            additionalIntPrompt = new string[additionalIntN];
            additionalIntValue = new int[additionalIntN];
            additionalIntValueMax = new int[additionalIntN];
            additionalIntValueMin = new int[additionalIntN];

            additionalIntPrompt[0] = "[additionalInt]";
            additionalIntValue[0] = 0;

            additionalIntPrompt[1] = "Parameter1";
            additionalIntValue[1] = abmb.tranAppletPara.Additional_IntParameter1;
            additionalIntValueMin[1] = 0;
            additionalIntValueMax[1] = 100;

            additionalIntPrompt[2] = "Parameter2";
            additionalIntValue[2] = abmb.tranAppletPara.Additional_IntParameter2;
            additionalIntValueMin[2] = 0;
            additionalIntValueMax[2] = 100;

            additionalIntPrompt[3] = "Parameter3";
            additionalIntValue[3] = abmb.tranAppletPara.Additional_IntParameter3;
            additionalIntValueMin[3] = 0;
            additionalIntValueMax[3] = 100;

            additionalIntPrompt[4] = "Parameter4";
            additionalIntValue[4] = abmb.tranAppletPara.Additional_IntParameter4;
            additionalIntValueMin[4] = 0;
            additionalIntValueMax[4] = 100;

            additionalIntPrompt[5] = "Parameter5";
            additionalIntValue[5] = abmb.tranAppletPara.Additional_IntParameter5;
            additionalIntValueMin[5] = 0;
            additionalIntValueMax[5] = 100;

            additionalIntPrompt[6] = "Parameter6";
            additionalIntValue[6] = abmb.tranAppletPara.Additional_IntParameter6;
            additionalIntValueMin[6] = 0;
            additionalIntValueMax[6] = 100;

            additionalIntPrompt[7] = "Parameter7";
            additionalIntValue[7] = abmb.tranAppletPara.Additional_IntParameter7;
            additionalIntValueMin[7] = 0;
            additionalIntValueMax[7] = 100;

            additionalIntPrompt[8] = "Parameter8";
            additionalIntValue[8] = abmb.tranAppletPara.Additional_IntParameter8;
            additionalIntValueMin[8] = 0;
            additionalIntValueMax[8] = 100;

            additionalIntPrompt[9] = "Parameter9";
            additionalIntValue[9] = abmb.tranAppletPara.Additional_IntParameter9;
            additionalIntValueMin[9] = 0;
            additionalIntValueMax[9] = 100;

            additionalIntPrompt[10] = "Parameter10";
            additionalIntValue[10] = abmb.tranAppletPara.Additional_IntParameter10;
            additionalIntValueMin[10] = 0;
            additionalIntValueMax[10] = 100;

            additionalIntPrompt[11] = "Parameter11";
            additionalIntValue[11] = abmb.tranAppletPara.Additional_IntParameter11;
            additionalIntValueMin[11] = 0;
            additionalIntValueMax[11] = 100;

            additionalIntPrompt[12] = "Parameter12";
            additionalIntValue[12] = abmb.tranAppletPara.Additional_IntParameter12;
            additionalIntValueMin[12] = 0;
            additionalIntValueMax[12] = 100;

            additionalIntPrompt[13] = "Parameter13";
            additionalIntValue[13] = abmb.tranAppletPara.Additional_IntParameter13;
            additionalIntValueMin[13] = 0;
            additionalIntValueMax[13] = 100;

            additionalIntPrompt[14] = "Parameter14";
            additionalIntValue[14] = abmb.tranAppletPara.Additional_IntParameter14;
            additionalIntValueMin[14] = 0;
            additionalIntValueMax[14] = 100;

            additionalIntPrompt[15] = "Parameter15";
            additionalIntValue[15] = abmb.tranAppletPara.Additional_IntParameter15;
            additionalIntValueMin[15] = 0;
            additionalIntValueMax[15] = 100;

            additionalIntPrompt[16] = "Parameter16";
            additionalIntValue[16] = abmb.tranAppletPara.Additional_IntParameter16;
            additionalIntValueMin[16] = 0;
            additionalIntValueMax[16] = 100;

            additionalIntPrompt[17] = "Parameter17";
            additionalIntValue[17] = abmb.tranAppletPara.Additional_IntParameter17;
            additionalIntValueMin[17] = 0;
            additionalIntValueMax[17] = 100;

            additionalIntPrompt[18] = "Parameter18";
            additionalIntValue[18] = abmb.tranAppletPara.Additional_IntParameter18;
            additionalIntValueMin[18] = 0;
            additionalIntValueMax[18] = 100;

            additionalIntPrompt[19] = "Parameter19";
            additionalIntValue[19] = abmb.tranAppletPara.Additional_IntParameter19;
            additionalIntValueMin[19] = 0;
            additionalIntValueMax[19] = 100;

        }
        /// <summary>
        /// Writes "[additionalInt]", then Parameter1 through Parameter19. As in
        /// PrintDataSmallSegment, the final line relies on i equalling Length - 1 once the loop
        /// ends.
        /// </summary>
        internal void PrintDataadditionalInt(StringBuilder sb)
        {
            int i = 0;
            sb.Append(additionalIntPrompt[0] + "\n\t");
            i = 1;

            for (; i < additionalIntPrompt.Length - 1; i++)
            {
                sb.Append(additionalIntPrompt[i] + "=" + additionalIntValue[i] + "\n\t");
            }
            sb.Append(additionalIntPrompt[i] + "=" + additionalIntValue[i] + "\n");
        }
        /// <summary>
        /// String section of nineteen generic parameters. The values are strings, while the min and
        /// max arrays stay int with the bound 0 to 100 per index.
        /// </summary>
        internal void getDataadditionalString()
        {
            // These replace the earlier additionalString arrays. The value array is a string
            // array, so it needs no numeric conversion when printed.
            additionalStringPrompt = new string[additionalStringN];
            additionalStringValue = new string[additionalStringN];
            additionalStringValueMax = new int[additionalStringN];
            additionalStringValueMin = new int[additionalStringN];

            // The heading value is the string "0", set to match the int sections, and like every
            // index-0 value it is never printed.
            additionalStringPrompt[0] = "[additionalString]";
            additionalStringValue[0] = "0";

            additionalStringPrompt[1] = "Parameter1";
            // Copied as text from tranAppletPara. A null member leaves a null entry, which prints
            // as nothing after "=".
            additionalStringValue[1] = abmb.tranAppletPara.Additional_StringParameter1;
            additionalStringValueMin[1] = 0;
            additionalStringValueMax[1] = 100;

            additionalStringPrompt[2] = "Parameter2";
            additionalStringValue[2] = abmb.tranAppletPara.Additional_StringParameter2;
            additionalStringValueMin[2] = 0;
            additionalStringValueMax[2] = 100;

            additionalStringPrompt[3] = "Parameter3";
            additionalStringValue[3] = abmb.tranAppletPara.Additional_StringParameter3;
            additionalStringValueMin[3] = 0;
            additionalStringValueMax[3] = 100;

            additionalStringPrompt[4] = "Parameter4";
            additionalStringValue[4] = abmb.tranAppletPara.Additional_StringParameter4;
            additionalStringValueMin[4] = 0;
            additionalStringValueMax[4] = 100;

            additionalStringPrompt[5] = "Parameter5";
            additionalStringValue[5] = abmb.tranAppletPara.Additional_StringParameter5;
            additionalStringValueMin[5] = 0;
            additionalStringValueMax[5] = 100;

            additionalStringPrompt[6] = "Parameter6";
            additionalStringValue[6] = abmb.tranAppletPara.Additional_StringParameter6;
            additionalStringValueMin[6] = 0;
            additionalStringValueMax[6] = 100;

            additionalStringPrompt[7] = "Parameter7";
            additionalStringValue[7] = abmb.tranAppletPara.Additional_StringParameter7;
            additionalStringValueMin[7] = 0;
            additionalStringValueMax[7] = 100;

            additionalStringPrompt[8] = "Parameter8";
            additionalStringValue[8] = abmb.tranAppletPara.Additional_StringParameter8;
            additionalStringValueMin[8] = 0;
            additionalStringValueMax[8] = 100;

            additionalStringPrompt[9] = "Parameter9";
            additionalStringValue[9] = abmb.tranAppletPara.Additional_StringParameter9;
            additionalStringValueMin[9] = 0;
            additionalStringValueMax[9] = 100;

            additionalStringPrompt[10] = "Parameter10";
            additionalStringValue[10] = abmb.tranAppletPara.Additional_StringParameter10;
            additionalStringValueMin[10] = 0;
            additionalStringValueMax[10] = 100;

            additionalStringPrompt[11] = "Parameter11";
            additionalStringValue[11] = abmb.tranAppletPara.Additional_StringParameter11;
            additionalStringValueMin[11] = 0;
            additionalStringValueMax[11] = 100;

            additionalStringPrompt[12] = "Parameter12";
            additionalStringValue[12] = abmb.tranAppletPara.Additional_StringParameter12;
            additionalStringValueMin[12] = 0;
            additionalStringValueMax[12] = 100;

            additionalStringPrompt[13] = "Parameter13";
            additionalStringValue[13] = abmb.tranAppletPara.Additional_StringParameter13;
            additionalStringValueMin[13] = 0;
            additionalStringValueMax[13] = 100;

            additionalStringPrompt[14] = "Parameter14";
            additionalStringValue[14] = abmb.tranAppletPara.Additional_StringParameter14;
            additionalStringValueMin[14] = 0;
            additionalStringValueMax[14] = 100;

            additionalStringPrompt[15] = "Parameter15";
            additionalStringValue[15] = abmb.tranAppletPara.Additional_StringParameter15;
            additionalStringValueMin[15] = 0;
            additionalStringValueMax[15] = 100;

            additionalStringPrompt[16] = "Parameter16";
            additionalStringValue[16] = abmb.tranAppletPara.Additional_StringParameter16;
            additionalStringValueMin[16] = 0;
            additionalStringValueMax[16] = 100;

            additionalStringPrompt[17] = "Parameter17";
            additionalStringValue[17] = abmb.tranAppletPara.Additional_StringParameter17;
            additionalStringValueMin[17] = 0;
            additionalStringValueMax[17] = 100;

            additionalStringPrompt[18] = "Parameter18";
            additionalStringValue[18] = abmb.tranAppletPara.Additional_StringParameter18;
            additionalStringValueMin[18] = 0;
            additionalStringValueMax[18] = 100;

            additionalStringPrompt[19] = "Parameter19";
            additionalStringValue[19] = abmb.tranAppletPara.Additional_StringParameter19;
            additionalStringValueMin[19] = 0;
            additionalStringValueMax[19] = 100;
        }
        /// <summary>
        /// Writes "[additionalString]", then Parameter1 through Parameter19 with their text values.
        /// The last line uses i after the loop, which is 19 for 20 entries.
        /// </summary>
        internal void PrintDataadditionalString(StringBuilder sb)
        {
            int i = 0;
            sb.Append(additionalStringPrompt[0] + "\n\t");
            i = 1;

            for (; i < additionalStringPrompt.Length-1; i++)
            {
                sb.Append(additionalStringPrompt[i] + "=" + additionalStringValue[i] + "\n\t");
            }
            sb.Append(additionalStringPrompt[i] + "=" + additionalStringValue[i] + "\n");
        }

        /// <summary>
        /// Maps true to 1 and false to 0, the reverse direction of getBool.
        /// </summary>
        private int getInt(bool b)
        {
            if (b) return 1;
            return 0;
        }
        /// <summary>
        /// Treats any positive int as true, and zero or a negative value as false. For example,
        /// getBool(5) is true, so getInt(getBool(5)) gives 1: a round trip collapses every positive
        /// value to 1.
        /// </summary>
        private bool getBool(int i)
        {
            if (i <= 0) return false;
            return true;
        }

        /// <summary>
        /// Forwards to abmb.a.h70.appendText. createArrays and getDataHeader use it to report
        /// exceptions, so those reports need abmb.a and its h70 to be set.
        /// </summary>
        internal void appendText(string s)
        {
            abmb.a.h70.appendText(s);
        }
        /// <summary>
        /// Forwards to abmb.a.h70.setText, so it depends on the same chain of objects being set as
        /// appendText.
        /// </summary>
        internal void setText(string s)
        {
            abmb.a.h70.setText(s);
        }
        /// <summary>
        /// Returns whatever abmb.a.h70.getText returns, with no change made here.
        /// </summary>
        internal string getText()
        {
            return abmb.a.h70.getText();
        }
    }
}
