/*
 * Builds the integer code arrays used as signature filters.
 * SignatureGeneratorLayerData.initiateBioFilter fills its 20 filter slots from getFilter0 to
 * getFilter19, with initiateBioFilterTNS_16 in slot 16. SignatureArray.getTemplate then walks the
 * selected array and asks the Attributor for one value per entry; the array length sets the
 * signature length, but only the first 100 entries are queried. Each method allocates a new array.
 * Codes come in blocks based at 0, 100, 300, 400 and so on, and some arrays fill gaps with -1.
 */
namespace Peldador.PolyApplet80
{
	public class SigantureFilterGenerator
	{
		public SigantureFilterGenerator()
		{
		}
        /// <summary>
        /// Filters 0 to 9 are identity runs that differ only in length: getFilter0 gives 0..9, each
        /// next one adds 10 entries, and getFilter9 gives 0..99.
        /// </summary>
        internal int[] getFilter0()
        {
            int[] bioFilter = new int[10];
            for (int i = 0; i < bioFilter.Length; i++)
                bioFilter[i] = i;
            return bioFilter;
        }
        internal int[] getFilter1()
        {
            int[] bioFilter = new int[20];
            for (int i = 0; i < bioFilter.Length; i++)
                bioFilter[i] = i;
            return bioFilter;
        }
        internal int[] getFilter2()
        {
            int[] bioFilter = new int[30];
            for (int i = 0; i < bioFilter.Length; i++)
                bioFilter[i] = i;
            return bioFilter;
        }
        internal int[] getFilter3()
        {
            int[] bioFilter = new int[40];
            for (int i = 0; i < bioFilter.Length; i++)
                bioFilter[i] = i;
            return bioFilter;
        }
        internal int[] getFilter4()
        {
            int[] bioFilter = new int[50];
            for (int i = 0; i < bioFilter.Length; i++)
                bioFilter[i] = i;
            return bioFilter;
        }
        internal int[] getFilter5()
        {
            int[] bioFilter = new int[60];
            for (int i = 0; i < bioFilter.Length; i++)
                bioFilter[i] = i;
            return bioFilter;
        }
        internal int[] getFilter6()
        {
            int[] bioFilter = new int[70];
            for (int i = 0; i < bioFilter.Length; i++)
                bioFilter[i] = i;
            return bioFilter;
        }
        internal int[] getFilter7()
        {
            int[] bioFilter = new int[80];
            for (int i = 0; i < bioFilter.Length; i++)
                bioFilter[i] = i;
            return bioFilter;
        }
        internal int[] getFilter8()
        {
            int[] bioFilter = new int[90];
            for (int i = 0; i < bioFilter.Length; i++)
                bioFilter[i] = i;
            return bioFilter;
        }
        internal int[] getFilter9()
        {
            int[] bioFilter = new int[100];
            for (int i = 0; i < bioFilter.Length; i++)
                bioFilter[i] = i;
            return bioFilter;
        }
        /// <summary>
        /// Two blocks of 30: indices 0..29 hold 0..29 and indices 30..59 hold 100..129, because
        /// subtracting n restarts each block at its base.
        /// </summary>
        internal int[] getFilter10()
        {
            int[] bioFilter = new int[60];
            int n = 30;
            for (int i = 0; i < n; i++)
                bioFilter[i] = i;
            for (int i = n; i < bioFilter.Length; i++)
                bioFilter[i] = 100 + (i - n);
            return bioFilter;
        }
        /// <summary>
        /// Three blocks of 30 with bases 0, 100 and 300, giving 90 entries; index 60, for example,
        /// holds 300.
        /// </summary>
        internal int[] getFilter11()
        {
            int[] bioFilter = new int[90];
            int n = 30;
            for (int i = 0; i < n; i++)
                bioFilter[i] = i;
            for (int i = n; i < n * 2; i++)
                bioFilter[i] = 100 + (i - n);
            for (int i = n * 2; i < bioFilter.Length; i++)
                bioFilter[i] = 300 + (i - n * 2);
            return bioFilter;
        }
        /// <summary>
        /// Extends the getFilter11 layout with a fourth block based at 400, so indices 90..119 hold
        /// 400..429.
        /// </summary>
        internal int[] getFilter12()
        {
            int[] bioFilter = new int[120];
            int n = 30;
            for (int i = 0; i < n; i++)
                bioFilter[i] = i;
            for (int i = n; i < n * 2; i++)
                bioFilter[i] = 100 + (i - n);
            for (int i = n * 2; i < n * 3; i++)
                bioFilter[i] = 300 + (i - n * 2);
            for (int i = n * 3; i < bioFilter.Length; i++)
                bioFilter[i] = 400 + (i - n * 3);
            return bioFilter;
        }
        /// <summary>
        /// Five blocks of 30 with bases 0, 100, 300, 400 and 500, so indices 120..149 hold
        /// 500..529.
        /// </summary>
        internal int[] getFilter13()
        {
            int[] bioFilter = new int[150];
            int n = 30;
            for (int i = 0; i < n; i++)
                bioFilter[i] = i;
            for (int i = n; i < n * 2; i++)
                bioFilter[i] = 100 + (i - n);
            for (int i = n * 2; i < n * 3; i++)
                bioFilter[i] = 300 + (i - n * 2);
            for (int i = n * 3; i < n * 4; i++)
                bioFilter[i] = 400 + (i - n * 3);
            for (int i = n * 4; i < bioFilter.Length; i++)
                bioFilter[i] = 500 + (i - n * 4);
            return bioFilter;
        }
        /// <summary>
        /// Two blocks of 50: indices 0..49 hold 0..49 and indices 50..99 hold 100..149.
        /// </summary>
        internal int[] getFilter14()
        {
            int[] bioFilter = new int[100];
            int n = 50;
            for (int i = 0; i < n; i++)
                bioFilter[i] = i;
            for (int i = n; i < bioFilter.Length; i++)
                bioFilter[i] = 100 + (i - n);
            return bioFilter;
        }
        /// <summary>
        /// Three blocks of 50 with bases 0, 100 and 300; index 100 holds 300 and index 149 holds
        /// 349.
        /// </summary>
        internal int[] getFilter15()
        {
            int[] bioFilter = new int[150];
            int n = 50;
            for (int i = 0; i < n; i++)
                bioFilter[i] = i;
            for (int i = n; i < n * 2; i++)
                bioFilter[i] = 100 + (i - n);
            for (int i = n * 2; i < bioFilter.Length; i++)
                bioFilter[i] = 300 + (i - n * 2);
            return bioFilter;
        }

        /// <summary>
        /// Slot 16 of the filter table is taken from initiateBioFilterTNS_16 rather than from a
        /// getFilter method. This one has four blocks of 50 with bases 0, 100, 300 and 400, so
        /// index 199 holds 449.
        /// </summary>
        internal int[] getFilter17()
        {
            int[] bioFilter = new int[200];
            int n = 50;
            for (int i = 0; i < n; i++)
                bioFilter[i] = i;
            for (int i = n; i < n * 2; i++)
                bioFilter[i] = 100 + (i - n);
            for (int i = n * 2; i < n * 3; i++)
                bioFilter[i] = 300 + (i - n * 2);
            for (int i = n * 3; i < bioFilter.Length; i++)
                bioFilter[i] = 400 + (i - n * 3);
            return bioFilter;
        }
        internal int[] getFilter18()
        {
            int[] bioFilter = new int[200];
            for (int i = 0; i < bioFilter.Length; i++)
                bioFilter[i] = i;
            return bioFilter;
        }
        /// <summary>
        /// Blocks of unequal size: codes 0..199 at indices 0..199, then 300..339 at indices
        /// 200..239, then 400..439 at indices 240..279.
        /// </summary>
        internal int[] getFilter19()
        {
            int[] bioFilter = new int[280];
            int i = 0;
            for (i = 0; i < 200; i++)
                bioFilter[i] = i;
            for (i = 200; i < 240; i++)
                bioFilter[i] = 300 + (i - 200);
            for (i = 240; i < 280; i++)
                bioFilter[i] = 400 + (i - 240);
            return bioFilter;
        }



        /// <summary>
        /// Index 32 is never assigned and keeps the default 0, while indices 33 and 34 both hold
        /// 1000. The next loop fills indices 35..71 with 100..136. The last loop skips codes
        /// 137..156 and fills indices 72..101 with 157..186, which ends exactly at the final slot.
        /// </summary>
        public int[] initiateBioFilterCL10()
        {
            int count = 102;
            int n = 32;
            int[] bioFilter = new int[count];
            int i;
            for (i = 0; i < n; i++)
                bioFilter[i] = i;
            bioFilter[33] = 1000;
            bioFilter[34] = 1000;
            for (i = 0; i < 37; i++)
                bioFilter[35 + i] = 100 + i;
            for (i = 57; i < 87; i++)
                bioFilter[72 + (i - 57)] = 100 + i;
            return bioFilter;
        }

        /// <summary>
        /// Identity codes 0..30 come first, then indices 31..50 hold 54..73, so codes 31..53 are
        /// left out.
        /// </summary>
        public int[] initiateBioFilterCL11()
        {
            int count = 51;
            int n = 31;
            int[] bioFilter = new int[count];
            int i;
            for (i = 0; i < n; i++)
                bioFilter[i] = i;
            for (i = n; i < count; i++)
                bioFilter[i] = 54 + (i - n);
            return bioFilter;
        }

        /// <summary>
        /// The array is first built like initiateBioFilterTNS13, and then indices 33..53 are
        /// overwritten with fixed codes between 101 and 184. Those codes stay in the 100-based
        /// block as well, so 101, for example, appears at index 33 and again at index 75, while
        /// codes 33..53 no longer appear anywhere.
        /// </summary>
        public int[] initiateBioFilterTNS12()
        {
            int count = 163;
            int[] bioFilter = new int[count];
            int i;
            for (i = 0; i < 74; i++)
                bioFilter[i] = i;
            for (i = 74; i < count; i++)
                bioFilter[i] = 100 + (i - 74);
            bioFilter[33] = 101;
            bioFilter[34] = 107;
            bioFilter[35] = 116;
            bioFilter[36] = 110;
            bioFilter[37] = 113;
            bioFilter[38] = 119;
            bioFilter[39] = 125;
            bioFilter[40] = 128;
            bioFilter[41] = 134;
            bioFilter[42] = 122;
            bioFilter[43] = 131;
            bioFilter[44] = 157;
            bioFilter[45] = 166;
            bioFilter[46] = 160;
            bioFilter[47] = 163;
            bioFilter[48] = 169;
            bioFilter[49] = 175;
            bioFilter[50] = 178;
            bioFilter[51] = 184;
            bioFilter[52] = 172;
            bioFilter[53] = 181;
            return bioFilter;
        }
        /// <summary>
        /// Has 163 entries: 0..73 at indices 0..73, then 100..188 at indices 74..162.
        /// </summary>
        public int[] initiateBioFilterTNS13()
        {
            int count = 163;
            int[] bioFilter = new int[count];
            int i;
            for (i = 0; i < 74; i++)
                bioFilter[i] = i;
            for (i = 74; i < count; i++)
                bioFilter[i] = 100 + (i - 74);
            return bioFilter;
        }
        /// <summary>
        /// Uses the same first two blocks as initiateBioFilterTNS13, plus indices 163..187 holding
        /// 300..324; initiateBioFilterAP2_15 builds an identical array.
        /// </summary>
        public int[] initiateBioFilterAP1_14()
        {
            int count = 188;
            int[] bioFilter = new int[count];
            int i;
            for (i = 0; i < 74; i++)
                bioFilter[i] = i;
            for (i = 74; i < 163; i++)
                bioFilter[i] = 100 + (i - 74);
            for (i = 163; i < count; i++)
                bioFilter[i] = 300 + (i - 163);
            return bioFilter;
        }
        public int[] initiateBioFilterAP2_15()
        {
            int count = 188;
            int[] bioFilter = new int[count];
            int i;
            for (i = 0; i < 74; i++)
                bioFilter[i] = i;
            for (i = 74; i < 163; i++)
                bioFilter[i] = 100 + (i - 74);
            for (i = 163; i < count; i++)
                bioFilter[i] = 300 + (i - 163);
            return bioFilter;
        }
        /// <summary>
        /// begin and end move forward so that each block starts right after the previous one. The
        /// result is 0..73 at indices 0..73, -1 at 74..76, 100..209 at 77..186, -1 at 187..189,
        /// 300..324 at 190..214, and -1 in every slot from 215 to 249.
        /// </summary>
        public int[] initiateBioFilterTNS_17()
        {
            int count = 250;
            int[] bioFilter = new int[count];
            int k;
            int begin = 0;
            int end = 74;
            for (k = begin; k < end; k++)
                bioFilter[k] = k;
            bioFilter[end] = - 1;
            bioFilter[end + 1] = - 1;
            bioFilter[end + 2] = - 1;
            begin = end + 3;
            end = begin + 110;
            for (k = begin; k < end; k++)
                bioFilter[k] = 100 + (k - begin);
            bioFilter[end] = - 1;
            bioFilter[end + 1] = - 1;
            bioFilter[end + 2] = - 1;
            begin = end + 3;
            end = begin + 25;
            for (k = begin; k < end; k++)
                bioFilter[k] = 300 + (k - begin);

            begin = end;
            end = count;
            for (k = begin; k < end; k++)
                bioFilter[k] =  - 1;
            return bioFilter;
        }
        /// <summary>
        /// Matches initiateBioFilterTNS_17 up to index 214, then puts -1 at 215..217 and fills
        /// indices 218..249 with 400..431.
        /// </summary>
        public int[] initiateBioFilterTNS_18()
        {
            int count = 250;
            int[] bioFilter = new int[count];
            int k;
            int begin = 0;
            int end = 74;
            for (k = begin; k < end; k++)
                bioFilter[k] = k;
            bioFilter[end] = - 1;
            bioFilter[end + 1] = - 1;
            bioFilter[end + 2] = - 1;
            begin = end + 3;
            end = begin + 110;
            for (k = begin; k < end; k++)
                bioFilter[k] = 100 + (k - begin);
            bioFilter[end] = - 1;
            bioFilter[end + 1] = - 1;
            bioFilter[end + 2] = - 1;
            begin = end + 3;
            end = begin + 25;
            for (k = begin; k < end; k++)
                bioFilter[k] = 300 + (k - begin);
            bioFilter[end] = - 1;
            bioFilter[end + 1] = - 1;
            bioFilter[end + 2] = - 1;
            begin = end + 3;
            end = count;
            for (k = begin; k < end; k++)
                bioFilter[k] = 400 + (k - begin);
            return bioFilter;
        }
        
        /// <summary>
        /// Every slot starts at -1, and indices 0..19 then get 602..621. Indices 1..6 are then
        /// overwritten with 188, 189 and 196..199. The result is 602 at index 0, those six codes,
        /// 609..621 at indices 7..19, and -1 from index 20 onward.
        /// </summary>
        public int[] initiateBioFilterTNS_19()
        {
            int count = 250;
            int[] bioFilter = new int[count];
            int k;
            for (k = 0; k < bioFilter.Length; k++)
                bioFilter[k] = - 1;
            for (k = 0; k < 20; k++)
                bioFilter[k] = k + 602;

            bioFilter[1] = 188;
            bioFilter[2] = 189;
            bioFilter[3] = 196;
            bioFilter[4] = 197;
            bioFilter[5] = 198;
            bioFilter[6] = 199;
            return bioFilter;
        }
        /// <summary>
        /// Six consecutive blocks fill all 350 slots: 0..99, then 100..209, 300..324 at 210..234,
        /// 400..434 at 235..269, 500..529 at 270..299, and 590..639 at 300..349. begin2 and begin4
        /// record where the 100 and 500 blocks start so that the two swaps can reach them.
        /// </summary>
        public int[] initiateBioFilterTNS_16()
        {
            int n16 = 16;
            int count = 350;
            int[] bioFilter = new int[count];
            int i;
            int begin = 0;
            int end = 100;
            for (i = begin; i < end; i++)
                bioFilter[i] = i;
            begin = end;
            int begin2 = begin;
            end = begin + 110;
            for (i = begin; i < end; i++)
                bioFilter[i] = 100 + (i - begin);
            begin = end;
            end = begin + 25;
            for (i = begin; i < end; i++)
                bioFilter[i] = 300 + (i - begin);
            begin = end;
            end = begin + 35;
            for (i = begin; i < end; i++)
                bioFilter[i] = 400 + (i - begin);
            begin = end;
            int begin4 = begin;
            end = begin + 30;
            for (i = begin; i < end; i++)
                bioFilter[i] = 500 + (i - begin);
            begin = end;
            end = count;
            for (i = begin; i < end; i++)
                bioFilter[i] = 590 + (i - begin);
            // Indices 3..4 and 100..101 exchange contents, leaving 100, 101 at 3..4 and 3, 4 at
            // 100..101. Then indices 5..6 and 270..271 exchange, leaving 500, 501 at 5..6 and 5, 6
            // at 270..271.
            rearrangeOrder(bioFilter, n16, 3, begin2, 2);
            rearrangeOrder(bioFilter, n16, 5, begin4, 2);
            return bioFilter;
        }
        
        /// <summary>
        /// Swaps, in place, the length entries starting at start1 with those starting at start2. It
        /// returns with no change for a non-positive length, for a negative start, or when the
        /// start1 range runs past the end of the array.
        /// </summary>
        private void  rearrangeOrder(int[] bioFilter, int theIndex, int start1, int start2, int length)
        {
            if (length <= 0 || start1 < 0 || start2 < 0)
                return ;
            if (start1 + length > bioFilter.Length || start1 + length > bioFilter.Length)
                return ;
            // The start1 entries must be copied first, because the second loop overwrites them
            // before they are written to start2.
            int[] tempCode = new int[length];
            int i = 0;
            for (i = 0; i < length; i++)
                tempCode[i] = bioFilter[start1 + i];
            for (i = 0; i < length; i++)
                bioFilter[start1 + i] = bioFilter[start2 + i];
            for (i = 0; i < length; i++)
                bioFilter[start2 + i] = tempCode[i];
        }
	}
}
