/*
 * Builds the training records in GlobalData's bm_order, bm_index and bm_aux lists. htrain33 clears
 * all three, stores one record and appends a 65000 terminator to bm_order. hretrain33 walks the
 * existing records up to that terminator, then adds one more record and a new terminator.
 * SymmetryTrain picks a symmetry routine in SymHigh by iSym, and any other iSym value stores the
 * raw vector through InstallVector.
 */
using Peldador.TransApplet80.Helper80;
namespace Peldador.PolyApplet80
{
    class TrainHigh
    {
        /// <summary>
        /// Selector values for SymmetryTrain; values outside 1 to 6 select InstallVector.
        /// </summary>
        public const int SymxTranslation1D = 1;
        public const int SymxScaling1D = 2;
        public const int SymxyTranslation2D = 3;
        public const int SymxyScaling2D = 4;
        public const int SymzRotate2D = 5;
        public const int SymzRotatexyScaling2D = 6;
        private GlobalData gd;
        internal Helper80 h70;
        SymHigh sh;
        public TrainHigh(Helper80 h70a, GlobalData gd)
        {
            h70 = h70a;
            this.gd = gd;
            sh = new SymHigh(h70, gd);
        }

        public void SymmetryTrain(int iSym, int sum, char[] position)
        {
            switch (iSym)
            {
                case SymxTranslation1D: sh.bm_SymxTranslation1D(sum, position); break;
                case SymxyTranslation2D: sh.bm_Symxytranslation2D(sum, position); break;
                case SymxScaling1D: sh.bm_SymxScaling1D(sum, position); break;
                case SymxyScaling2D: sh.bm_SymxyScaling2D(sum, position); break;
                case SymzRotate2D: sh.bm_SymzRotate2D(sum, position); break;
                case SymzRotatexyScaling2D: sh.bm_SymzRotatexyScaling2D(sum, position); break;
                default: InstallVector(sum, position); break;
            }

        }
        public void Clear()
        {
            gd.bm_order.Clear(); gd.bm_index.Clear(); gd.bm_aux.Clear();
        }
        /// <summary>
        /// Stores one record: an index and value pair in bm_index for each set position, the count
        /// in bm_order, and five zeros in bm_aux.
        /// </summary>
        public void InstallVector(int sum, char[] position)
        {
            // Example with N = 4 and position "0120": bm_index gets 1,1,2,2 and, with sum 2,
            // bm_order gets 2. Positions at or past gd.N are ignored.
            for (int i = 0; i < gd.N; i++)
                if (position[i] >= '1')
                {

                    // position[i] - 48 turns the digit characters '1'..'9' into 1..9.
                    gd.bm_index.InsertAfter(i); gd.bm_index.InsertAfter(position[i] - 48);
                }
            gd.bm_order.InsertAfter(sum); gd.bm_aux.InsertAfter(0); gd.bm_aux.InsertAfter(0); gd.bm_aux.InsertAfter(0);
            gd.bm_aux.InsertAfter(0); gd.bm_aux.InsertAfter(0);
        }
        /// <summary>
        /// Always returns true, and drops any earlier records before writing this one.
        /// </summary>
        public bool htrain33(int iSym, int sum, char[] position)
        {
            Clear(); SymmetryTrain(iSym, sum, position);
            gd.bm_order.InsertAfter(65000);
            return true;
        }

        public bool hretrain33(int iSym, int sum, char[] position)
        {
            // Both cursors go back to the start so bm_order and bm_index are walked in step.
            gd.bm_order.Reset(); gd.bm_index.Reset();
            int j;
            while ((j = gd.bm_order.CurrentItem()) != 65000)
            {
                gd.bm_order.Advance();
                // Each bm_order entry j is followed by j index and value pairs in bm_index, so
                // skipping 2*j items reaches the next record.
                gd.bm_index.AdvanceN(j * 2);
            }
            // Both cursors move back one step from the terminator position before the new record
            // is written.
            gd.bm_order.backN(1); gd.bm_index.backN(1);
            SymmetryTrain(iSym, sum, position);
            // A new terminator goes after the added record, so the next retrain's walk still ends.
            gd.bm_order.InsertAfter(65000);
            return true;
        }
        private void error(string errorMsg)
        {
            appendText(errorMsg);
            
        }
        public string getAppletInfo()
        {
            return "http://appletvendor.example: What are you doing?";
        }

        public string toString()
        {
            return "http://appletvendor.example: What are you doing?";
        }
        private void appendText(string s)
        {
            h70.appendText(s);
        }
        private void setText(string s)
        {
            h70.setText(s);
        }

    }
} 
