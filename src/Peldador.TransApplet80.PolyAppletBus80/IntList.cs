using System;
using System.Collections.Generic;

namespace Peldador.TransApplet80.PolyAppletBus80
{
    /* IntList is one list of the net's trained store (GlobalData's bm_order, bm_index, bm_aux):
       whole numbers with a cursor that training inserts at and matching walks along.
       Past the end, an insert goes last (retrain inserts after a match has walked bm_aux through). */
    public class IntList
    {
        private List<int> items = new List<int>();
        /// <summary>
        /// -1 until Reset, so CurrentItem before Reset, or past the end, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private int cursor = -1;

        public void Clear() { items.Clear(); cursor = -1; }
        public bool IsEmpty() { return items.Count == 0; }
        public void Reset() { cursor = 0; }
        public void Advance() { cursor++; }
        public void AdvanceN(int n) { cursor += n; }
        /// <summary>
        /// Not bounds-checked; the cursor can go below zero.
        /// </summary>
        public void backN(int n) { cursor -= n; }
        public int CurrentItem() { return items[cursor]; }

        public void InsertAfter(int x)
        {
            // On an empty list the cursor goes from -1 to 0. With 3 items and the cursor at 5, x
            // goes in at index 3.
            cursor = Math.Min(cursor + 1, items.Count);
            items.Insert(cursor, x);
        }
    }
}
