/*
 * Keeps eleven separate string lists, one per column, that callers fill one value at a time and
 * read back whole. Nothing ties the columns together, so row i lines up across them only when
 * every row adds exactly one value to each column, in the same order. The get* methods give an
 * array of the current column, and clear empties every column together.
 */
using System.Collections.Generic;

namespace Peldador.TransApplet80.OutputTracking80
{
    /**
     *  OutputTracking80: the table TrackingAuto80 fills, one row an image (its first object):
     *  eleven string columns, each added to with add* and read back with get* as a string[].
    */
    public class OutputTracking80
    {
        /// <summary>
        /// The columns have no shared length; adding to some columns and not others shifts every
        /// later row in those columns.
        /// </summary>
        internal List<string> wNormalized = new List<string>(), hNormalized = new List<string>(), path = new List<string>(),
            name = new List<string>(), weight = new List<string>(), center_x = new List<string>(), center_y = new List<string>(),
            area = new List<string>(), length = new List<string>(), width = new List<string>(), height = new List<string>();

        public void addWNormalized(string s) { wNormalized.Add(s); }
        public void addHNormalized(string s) { hNormalized.Add(s); }
        public void addPath(string s) { path.Add(s); }
        public void addName(string s) { name.Add(s); }
        public void addWeight(string s) { weight.Add(s); }
        public void addCenter_x(string s) { center_x.Add(s); }
        public void addCenter_y(string s) { center_y.Add(s); }
        public void addArea(string s) { area.Add(s); }
        public void addLength(string s) { length.Add(s); }
        public void addWidth(string s) { width.Add(s); }
        public void addHeight(string s) { height.Add(s); }

        /// <summary>
        /// ToArray builds a new array on each call, so changing the returned array leaves the table
        /// as it was.
        /// </summary>
        public string[] getWNormalized() { return wNormalized.ToArray(); }
        public string[] getHNormalized() { return hNormalized.ToArray(); }
        public string[] getPath() { return path.ToArray(); }
        public string[] getName() { return name.ToArray(); }
        public string[] getWeight() { return weight.ToArray(); }
        public string[] getCenter_x() { return center_x.ToArray(); }
        public string[] getCenter_y() { return center_y.ToArray(); }
        public string[] getArea() { return area.ToArray(); }
        public string[] getLength() { return length.ToArray(); }
        public string[] getWidth() { return width.ToArray(); }
        public string[] getHeight() { return height.ToArray(); }

        /// <summary>
        /// Always returns true; clearing all eleven columns at once makes the next adds start again
        /// at row 0 in every column.
        /// </summary>
        public bool clear()
        {
            foreach (List<string> column in new[] { wNormalized, hNormalized, path, name, weight, center_x, center_y, area, length, width, height })
                column.Clear();
            return true;
        }
    }
}
