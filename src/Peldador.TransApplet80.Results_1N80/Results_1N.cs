/*
 * Stores match rows as parallel lists of strings. addSignature adds one whole row, and the add*
 * methods add to one column at a time. Every read goes through row(), which returns "" for an
 * index past a column's end, so a short column reads as blanks rather than failing. Because the
 * row count is the score column's length, a row counts only once its score is added. sortWithKeys
 * returns a new, reordered result, and toString hands formatting to ToStrings.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.Results_1N80
{
    /**
     *  The rows of a match result as parallel string columns: ID, name, path,
     *  score, X, Y, W, H, R and ten keys. The score column counts the rows;
     *  a column that a row was not added to reads back "".
    */
    public class Results_1N
    {
        /// <summary>
        /// The display messages go to; a MessageWindow with no display when it is built with null,
        /// and sortWithKeys hands its display3 on to the sorted copy.
        /// </summary>
        internal MessageWindow msg;

        private List<string> imageID = new List<string>();
        private List<string> imageName = new List<string>();
        private List<string> imagePath = new List<string>();
        private List<string> score = new List<string>();
        private List<string> x = new List<string>();
        private List<string> y = new List<string>();
        private List<string> w = new List<string>();
        private List<string> h = new List<string>();
        private List<string> r = new List<string>();
        /// <summary>
        /// The array starts with ten null entries; the constructor fills each one with an empty
        /// list.
        /// </summary>
        private List<string>[] keys = new List<string>[10];

        // the links that ToStrings.toStringHtmlFile_display_web prints: the key, each match, and two more
        public string linkLabel = "", linkPath = "";
        public string linkLabel1 = "", linkPath1 = "";
        public string linkLabel2 = "", linkPath2 = "";
        public string linkLabel3 = "", linkPath3 = "";

        /// <summary>
        /// Leads to the display constructor with null, so msg gets a MessageWindow with no display.
        /// </summary>
        public Results_1N() : this(null)
        {
        }

        public Results_1N(RichTextBox display)
        {
            msg = display == null ? new MessageWindow() : new MessageWindow(display);
            for (int i = 0; i < keys.Length; i++) keys[i] = new List<string>();
        }

        public void addImageID(string s) { imageID.Add(s); }
        public void addImageName(string s) { imageName.Add(s); }
        public void addImagePath(string s) { imagePath.Add(s); }
        public void addScore(string s) { score.Add(s); }
        public void addX(string s) { x.Add(s); }
        public void addY(string s) { y.Add(s); }
        public void addW(string s) { w.Add(s); }
        public void addH(string s) { h.Add(s); }
        public void addR(string s) { r.Add(s); }
        public void addKey0(string s) { keys[0].Add(s); }
        public void addKey1(string s) { keys[1].Add(s); }
        public void addKey2(string s) { keys[2].Add(s); }
        public void addKey3(string s) { keys[3].Add(s); }
        public void addKey4(string s) { keys[4].Add(s); }
        public void addKey5(string s) { keys[5].Add(s); }
        public void addKey6(string s) { keys[6].Add(s); }
        public void addKey7(string s) { keys[7].Add(s); }
        public void addKey8(string s) { keys[8].Add(s); }
        public void addKey9(string s) { keys[9].Add(s); }

        // a matching engine's row: the signature's image, segment and score, and its ten keys for signature type 1
        internal void addSignature(ImageSignature80.ImageSignature80 s, long score, int signatureType)
        {
            addImageID(s.getID()); addImageName(s.getImageName()); addImagePath(s.getImagePath()); addScore("" + score);
            addX(s.getImageX()); addY(s.getImageY()); addW(s.getImageW()); addH(s.getImageH());
            // Keys are added only for signature type 1, and R is never added here; for other rows
            // those columns stay short and read back "".
            if (signatureType == 1) for (int k = 0; k < keys.Length; k++) keys[k].Add(s.getKeyWords(k));
        }

        private static string row(List<string> column, int i)
        {
            // Any index out of range, negative included, gives "" instead of an exception; this is
            // what lets columns of unequal length be read row by row.
            if (i < 0 || i >= column.Count) return "";
            return column[i];
        }

        public string getImageID(int i) { return row(imageID, i); }
        public string getImageName(int i) { return row(imageName, i); }
        public string getImagePath(int i) { return row(imagePath, i); }
        public string getScore(int i) { return row(score, i); }
        public string getX(int i) { return row(x, i); }
        public string getY(int i) { return row(y, i); }
        public string getW(int i) { return row(w, i); }
        public string getH(int i) { return row(h, i); }
        public string getR(int i) { return row(r, i); }
        public string getKey0(int i) { return row(keys[0], i); }
        public string getKey1(int i) { return row(keys[1], i); }
        public string getKey2(int i) { return row(keys[2], i); }
        public string getKey3(int i) { return row(keys[3], i); }
        public string getKey4(int i) { return row(keys[4], i); }
        public string getKey5(int i) { return row(keys[5], i); }
        public string getKey6(int i) { return row(keys[6], i); }
        public string getKey7(int i) { return row(keys[7], i); }
        public string getKey8(int i) { return row(keys[8], i); }
        public string getKey9(int i) { return row(keys[9], i); }

        // a whole column, one entry a row
        private string[] column(List<string> c)
        {
            // The length comes from the score count, so a longer column is cut and a shorter one
            // is padded: with 3 scores and names "a","b", getImageName() gives "a","b","".
            string[] t = new string[getNumberOfMatches()];
            for (int i = 0; i < t.Length; i++) t[i] = row(c, i);
            return t;
        }

        public string[] getImageID() { return column(imageID); }
        public string[] getImageName() { return column(imageName); }
        public string[] getImagePath() { return column(imagePath); }
        public string[] getScore() { return column(score); }
        public string[] getX() { return column(x); }
        public string[] getY() { return column(y); }
        public string[] getW() { return column(w); }
        public string[] getH() { return column(h); }

        public string[] getKey0()
        {
            // Unlike the other column getters, this returns null when no key0 value was ever
            // added, instead of an array of "".
            if (keys[0].Count == 0) return null;
            return column(keys[0]);
        }

        public int getNumberOfMatches()
        {
            // Only the score column sets the row count; values added to other columns without a
            // score add no row.
            return score.Count;
        }

        public int getN()
        {
            return getNumberOfMatches();
        }

        /// <summary>
        /// True when at least one scored row exists.
        /// </summary>
        public bool getStatus()
        {
            return getNumberOfMatches() > 0;
        }

        public void clear()
        {
            imageID.Clear(); imageName.Clear(); imagePath.Clear(); score.Clear();
            x.Clear(); y.Clear(); w.Clear(); h.Clear(); r.Clear();
            for (int i = 0; i < keys.Length; i++) keys[i].Clear();
        }

        // a copy sorted by score, highest first, every column moving with its row
        public Results_1N sortWithKeys()
        {
            int n = getNumberOfMatches();
            int[] order = new int[n];
            long[] s = new long[n];
            for (int i = 0; i < n; i++)
            {
                order[i] = i;
                // A score that does not parse as a long sorts as 0, since TryParse sets its output
                // to 0 when it fails.
                long.TryParse(score[i], out s[i]);
            }
            // Sorts by score, highest first, and breaks ties by original index so equal scores
            // keep their order: scores "5","9","5" give order 1, 0, 2.
            System.Array.Sort(order, (p, q) => s[q] != s[p] ? s[q].CompareTo(s[p]) : p.CompareTo(q));

            // The copy is new and this object is left unchanged; its nine fixed columns each get
            // exactly one value per scored row.
            Results_1N sorted = new Results_1N(msg.display3);
            foreach (int i in order)
            {
                sorted.addImageID(getImageID(i)); sorted.addImageName(getImageName(i)); sorted.addImagePath(getImagePath(i));
                sorted.addScore(getScore(i)); sorted.addX(getX(i)); sorted.addY(getY(i)); sorted.addW(getW(i)); sorted.addH(getH(i));
                sorted.addR(getR(i));
                // Key columns that were never filled stay empty in the copy (so getKey0 still
                // returns null), while a filled but short one is padded with "".
                for (int k = 0; k < keys.Length; k++)
                    if (keys[k].Count > 0) sorted.keys[k].Add(row(keys[k], i));
            }
            return sorted;
        }

        public string toString()
        {
            // ToStrings does all the formatting from this object's rows.
            return new ToStrings(this).toString();
        }

        public string getLinkLabel() { return linkLabel; }
        public string getLinkPath() { return linkPath; }
        public string getLinkLabel1() { return linkLabel1; }
        public string getLinkPath1() { return linkPath1; }
        public string getLinkLabel2() { return linkLabel2; }
        public string getLinkPath2() { return linkPath2; }
        public string getLinkLabel3() { return linkLabel3; }
        public string getLinkPath3() { return linkPath3; }
    }
}
