using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;

namespace Peldador.TransApplet80.Input80
{
    /**
     *  Image lists as absolute paths from a folder, a folder and its subfolders,
     *  a text file (one image a line; with segment X Y W H; with segment and ten
     *  keywords, tab-separated), an Access database (an SQL query giving the path
     *  or path X Y W H). After a list, the parallel columns ID, name,
     *  folder and segment; after a key list also the keyword columns.
    */
    public class Input80
    {
        internal Helper80.Helper80 h80;
        private static readonly string[] imageExtensions = { ".jpg", ".jpeg", ".gif", ".bmp", ".png", ".tif", ".tiff" };

        private string[] ID, name, path, x, y, w, h;
        private string[][] keys;

        public Input80(RichTextBox display)
        {
            h80 = new Helper80.Helper80(display);
        }

        public string[] getDirList(string folder)
        {
            return getFolderList(folder, SearchOption.TopDirectoryOnly);
        }

        public string[] getSubDirList(string folder)
        {
            return getFolderList(folder, SearchOption.AllDirectories);
        }

        private string[] getFolderList(string folder, SearchOption option)
        {
            if (!Directory.Exists(folder))
            {
                h80.appendText("Cannot find folder: " + folder + "\n");
                return null;
            }
            List<string> list = new List<string>();
            foreach (string f in Directory.GetFiles(folder, "*", option))
                if (Array.IndexOf(imageExtensions, Path.GetExtension(f).ToLower()) >= 0)
                    list.Add(Path.GetFullPath(f));
            list.Sort(StringComparer.Ordinal);
            if (list.Count == 0)
            {
                h80.appendText("No images in folder: " + folder + "\n");
                return null;
            }
            return setRecords(list.ConvertAll(f => new string[] { f }), 1);
        }

        public string[] getFileList(string file)
        {
            return getTextList(file, 1);
        }

        public string[] getFileSegmentList(string file)
        {
            return getTextList(file, 5);
        }

        public string[] getFileSegmentKeyList(string file)
        {
            return getTextList(file, 15);
        }

        // a text file with one record a line: path, then X Y W H, then ten keywords, as many fields as given
        private string[] getTextList(string file, int fields)
        {
            if (!File.Exists(file))
            {
                h80.appendText("Cannot find file: " + file + "\n");
                return null;
            }
            List<string[]> records = new List<string[]>();
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0) continue;
                string[] t = line.Split('\t');
                if (t.Length < fields)
                {
                    h80.appendText("Record needs " + fields + " fields: " + line + "\n");
                    return null;
                }
                records.Add(t);
            }
            if (records.Count == 0)
            {
                h80.appendText("Empty list: " + file + "\n");
                return null;
            }
            return setRecords(records, fields);
        }

        public string[] getAccessList(string db, string sql)
        {
            return getAccessRecords(db, sql, 1);
        }

        public string[] getAccessSegmentList(string db, string sql)
        {
            return getAccessRecords(db, sql, 5);
        }

        // the first fields columns of each row of the query, read by position through the MDBTools ODBC driver
        private string[] getAccessRecords(string db, string sql, int fields)
        {
            List<string[]> records = new List<string[]>();
            try
            {
                using (OdbcConnection c = new OdbcConnection("Driver={MDBTools};DBQ=" + db))
                {
                    c.Open();
                    using (OdbcCommand cmd = new OdbcCommand(sql, c))
                    using (OdbcDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            string[] t = new string[fields];
                            for (int i = 0; i < fields; i++) t[i] = r.GetValue(i).ToString();
                            records.Add(t);
                        }
                }
            }
            catch (Exception e)
            {
                h80.appendText(db + ": " + e.Message + "\n");
                return null;
            }
            if (records.Count == 0)
            {
                h80.appendText("Empty list: " + db + "\n" + sql + "\n");
                return null;
            }
            return setRecords(records, fields);
        }

        // records of path and, from fields > 1, X Y W H and, from fields > 5, ten keywords
        internal string[] setRecords(List<string[]> records, int fields)
        {
            int n = records.Count;
            string[] list = new string[n];
            ID = new string[n]; name = new string[n]; path = new string[n];
            x = new string[n]; y = new string[n]; w = new string[n]; h = new string[n];
            keys = fields > 5 ? new string[10][] : null;
            for (int k = 0; keys != null && k < 10; k++) keys[k] = new string[n];
            for (int i = 0; i < n; i++)
            {
                string[] t = records[i];
                list[i] = Path.GetFullPath(t[0].Trim());
                name[i] = Path.GetFileName(list[i]);
                ID[i] = Path.GetFileNameWithoutExtension(list[i]);
                path[i] = Path.GetDirectoryName(list[i]) + Path.DirectorySeparatorChar;
                x[i] = fields > 1 ? t[1].Trim() : "0";
                y[i] = fields > 1 ? t[2].Trim() : "0";
                w[i] = fields > 1 ? t[3].Trim() : "0";
                h[i] = fields > 1 ? t[4].Trim() : "0";
                for (int k = 0; keys != null && k < 10; k++) keys[k][i] = t[5 + k].Trim();
            }
            return list;
        }

        public string[] getID() { return ID; }
        public string[] getName() { return name; }
        public string[] getPath() { return path; }
        public string[] getX() { return x; }
        public string[] getY() { return y; }
        public string[] getW() { return w; }
        public string[] getH() { return h; }

        public string[] getID_key() { return keys == null ? null : ID; }
        public string[] getName_key() { return keys == null ? null : name; }
        public string[] getPath_key() { return keys == null ? null : path; }
        public string[] getX_key() { return keys == null ? null : x; }
        public string[] getY_key() { return keys == null ? null : y; }
        public string[] getW_key() { return keys == null ? null : w; }
        public string[] getH_key() { return keys == null ? null : h; }
        public string[] getkey0_key() { return keys == null ? null : keys[0]; }
        public string[] getkey1_key() { return keys == null ? null : keys[1]; }
        public string[] getkey2_key() { return keys == null ? null : keys[2]; }
        public string[] getkey3_key() { return keys == null ? null : keys[3]; }
        public string[] getkey4_key() { return keys == null ? null : keys[4]; }
        public string[] getkey5_key() { return keys == null ? null : keys[5]; }
        public string[] getkey6_key() { return keys == null ? null : keys[6]; }
        public string[] getkey7_key() { return keys == null ? null : keys[7]; }
        public string[] getkey8_key() { return keys == null ? null : keys[8]; }
        public string[] getkey9_key() { return keys == null ? null : keys[9]; }
    }
}
