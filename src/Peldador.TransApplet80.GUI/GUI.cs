/*
 * Browses a set of image records in a PictureBox, one record at a time. Eight parallel ImageList80
 * cursors (absolute path, ID, name, path, X, Y, W and H) move together on first, next and
 * previous. Each move loads the current record's file as a Bitmap and writes its fields as text
 * through Helper80. GUI_Key fills the cursors from an InputList, so setInput and then setLists
 * must run before any button method. GUI_Results fills them from a Results_1N instead; it adds a
 * ninth score cursor and builds absolute paths by joining path and name, then resolving a leading
 * dot against a software directory. Failures return false and leave text for getMessage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Peldador.TransApplet80.InputList80;
using Peldador.TransApplet80.ImageList80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Results_1N80;


namespace Peldador.TransApplet80.GUI
{
    public class GUI_Key
    {
        /// <summary>
        /// Holds the bitmap currently assigned to pictureBox1, so the next navigation can dispose
        /// it once a replacement is shown.
        /// </summary>
        protected Bitmap bTrain;
        internal bool[] flags;

        /// <summary>
        /// After setLists this refers to the same array as libraryList.imageAbsoultePath, not a
        /// copy.
        /// </summary>
        internal string[] imageAbsoultePath;
        protected System.Windows.Forms.PictureBox pictureBox1;
        protected Helper80.Helper80 h80;
        public InputList libraryList = null;



        /// <summary>
        /// A null argument is rejected and leaves any previously set input in place.
        /// </summary>
        public bool setInput(InputList libraryList1)
        {
            if (libraryList1 == null)
            {
                return false;
            }
            libraryList = libraryList1;
            return true;

        }

        /// <summary>
        /// Returns true only when an input is set and its absolute-path array is not null. setLists
        /// dereferences libraryList without a check, so call it only after this returns true.
        /// </summary>
        public bool getStatus()
        {
            if (libraryList == null)
            {
                return false;
            }

            if (libraryList.imageAbsoultePath == null)
            {
                return false;
            }
            return true;
        }



        /// <summary>
        /// The getters trim the current-record fields. Before any navigation they return "" for the
        /// text fields and "0" for the coordinates.
        /// </summary>
        public string getCurrentImagePath()
        {
            return librarytheAbsoluete.Trim();
        }

        public string getCurrentID()
        {
            return librarytheID.Trim();
        }

        public string getCurrentName()
        {
            return librarytheName.Trim();
        }

        public string getCurrentPath()
        {
            return librarythePath.Trim();
        }

        public string getCurrentX()
        {
            return librarytheX.Trim();
        }

        public string getCurrentY()
        {
            return librarytheY.Trim();
        }

        public string getCurrentW()
        {
            return librarytheW.Trim();
        }

        public string getCurrentH()
        {
            return librarytheH.Trim();
        }


        /// <summary>
        /// These lists must hold arrays of equal length. Every navigation calls the same cursor
        /// method on all of them, and a record is the set of items at their shared position.
        /// </summary>
        public ImageList80.ImageList80 libraryimageAbsoultePathList = new ImageList80.ImageList80();
        public ImageList80.ImageList80 libraryimageIDList = new ImageList80.ImageList80();
        public ImageList80.ImageList80 libraryimageNameList = new ImageList80.ImageList80();
        public ImageList80.ImageList80 libraryimagePathList = new ImageList80.ImageList80();
        public ImageList80.ImageList80 libraryimageXList = new ImageList80.ImageList80();
        public ImageList80.ImageList80 libraryimageYList = new ImageList80.ImageList80();
        public ImageList80.ImageList80 libraryimageWList = new ImageList80.ImageList80();
        public ImageList80.ImageList80 libraryimageHList = new ImageList80.ImageList80();

        /// <summary>
        /// Fields of the record the cursors point at, refreshed by the data_*_Library methods. X,
        /// Y, W, H and Score start as "0".
        /// </summary>
        internal string librarytheAbsoluete = "";
        internal string librarytheID = "";
        internal string librarytheName = "";
        internal string librarythePath = "";
        internal string librarytheX = "0";
        internal string librarytheY = "0";
        internal string librarytheW = "0";
        internal string librarytheH = "0";
        internal string librarytheScore = "0";

        /// <summary>
        /// Written only on failure paths and never cleared on success, so getMessage can still
        /// return an older error.
        /// </summary>
        protected string message = "";

        public GUI_Key(PictureBox p1, Helper80.Helper80 h)
        {
            pictureBox1 = p1;
            h80 = h;

        }





        public string getMessage()
        {
            return message;
        }



        /// <summary>
        /// Hands each InputList array to its cursor, keeping the eight lists aligned by index.
        /// </summary>
        public void setLists()
        {

            imageAbsoultePath = this.libraryList.imageAbsoultePath;
            this.libraryimageAbsoultePathList.setList(this.libraryList.imageAbsoultePath);
            this.libraryimageIDList.setList(this.libraryList.imageID);
            this.libraryimageNameList.setList(this.libraryList.imageName);
            this.libraryimagePathList.setList(this.libraryList.imagePath);
            this.libraryimageXList.setList(this.libraryList.imageX);
            this.libraryimageYList.setList(this.libraryList.imageY);
            this.libraryimageWList.setList(this.libraryList.imageW);
            this.libraryimageHList.setList(this.libraryList.imageH);

        }



        /// <summary>
        /// Checks that the path cursor is ready, moves every cursor to the first record, loads its
        /// image and prints its fields. When printNewLine is false, the fields are appended to the
        /// existing text instead of replacing it. Everything sits inside the try, so any exception,
        /// including a missing or unreadable file in the Bitmap constructor, returns false with the
        /// path in the message.
        /// </summary>
        public bool Button_First(bool printNewLine)
        {

            try
            {
                if (this.libraryimageAbsoultePathList == null)
                {
                    message = "Display Image Fail!\nPlease specify folder!\n";
                    return false;
                }
                if (!this.libraryimageAbsoultePathList.getStatus())
                {
                    message = "Display Image Fail!\nPlease specify folder!\n";
                    return false;
                }

                // The fields are updated before the load, so if the load fails the message names
                // the record that could not be shown.
                data_First_Library();


                // The old bitmap is disposed only after the PictureBox holds the new one, so the
                // control never paints a disposed image.
                Bitmap shown = bTrain;
                bTrain = null;
                bTrain = new Bitmap(librarytheAbsoluete.Trim());
                pictureBox1.Image = bTrain;
                if (shown != null) shown.Dispose();

                if (printNewLine)
                {
                    h80.setText("");
                }
                this.printLibrary();


            }
            catch
            {
                message = "Invalid image: " + librarytheAbsoluete;
                return false;
            }

            return true;
        }


        /// <summary>
        /// All eight cursors take the same call so they stay on the same index.
        /// </summary>
        protected void data_First_Library()
        {
            
            librarytheAbsoluete = this.libraryimageAbsoultePathList.getFirst();
            librarytheID = this.libraryimageIDList.getFirst();
            librarytheName = this.libraryimageNameList.getFirst();
            librarythePath = this.libraryimagePathList.getFirst();
            librarytheX = this.libraryimageXList.getFirst();
            librarytheY = this.libraryimageYList.getFirst();
            librarytheW = this.libraryimageWList.getFirst();
            librarytheH = this.libraryimageHList.getFirst();


        }

        /// <summary>
        /// Appends four lines. The Segment line joins X, Y, W and H with spaces, e.g. "Segment: 10
        /// 20 30 40".
        /// </summary>
        protected void printLibrary()
        {

            h80.appendText("ID: " + this.librarytheID + "\n");
            h80.appendText("Name: " + this.librarytheName + "\n");
            h80.appendText("Path: " + this.librarythePath + "\n");
            h80.appendText("Segment: " + this.librarytheX + " " + this.librarytheY + " " + this.librarytheW + " " + this.librarytheH + "\n");
        }

        /// <summary>
        /// Drops the last character, then returns the text after the last backslash. For example,
        /// "C:\lib\cat\" becomes "C:\lib\cat", which yields "cat". With no backslash LastIndexOf
        /// gives -1, so the whole shortened string is returned. An empty input makes Substring
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        protected string getkeyword(string sInput)
        {

            string sOutput = sInput.Substring(0, sInput.Length - 1);
            int b = sOutput.LastIndexOf("\\");

            return sOutput.Substring(b + 1, sOutput.Length - b - 1);

        }


        /// <summary>
        /// Unlike Button_First, the readiness checks and the cursor move run outside the try, so
        /// only the image load is guarded. The text area is always cleared before printing.
        /// </summary>
        public bool Button_Next()
        {
            if (this.libraryimageAbsoultePathList == null)
            {
                message = "Display Image Fail!\nPlease specify folder!\n";
                return false;
            }
            if (!this.libraryimageAbsoultePathList.getStatus())
            {
                message = "Display Image Fail!\nPlease specify folder!\n";
                return false;
            }
            // The cursors advance before the load, so a failed load still leaves the position on
            // that record and the next call moves past it.
            data_Next_Library();

            try
            {

                Bitmap shown = bTrain;
                bTrain = null;
                bTrain = new Bitmap(librarytheAbsoluete.Trim());
                pictureBox1.Image = bTrain;
                if (shown != null) shown.Dispose();
            }
            catch
            {
                message = "Invalid image: " + librarytheAbsoluete;
                return false;
            }

            h80.setText("");
            this.printLibrary();

            return true;
        }


        /// <summary>
        /// Advances all eight cursors together; what happens at the end of the list is up to
        /// ImageList80.getNext.
        /// </summary>
        protected void data_Next_Library()
        {
            librarytheAbsoluete = this.libraryimageAbsoultePathList.getNext();
            librarytheID = this.libraryimageIDList.getNext();
            librarytheName = this.libraryimageNameList.getNext();
            librarythePath = this.libraryimagePathList.getNext();
            librarytheX = this.libraryimageXList.getNext();
            librarytheY = this.libraryimageYList.getNext();
            librarytheW = this.libraryimageWList.getNext();
            librarytheH = this.libraryimageHList.getNext();

        }

        /// <summary>
        /// Mirrors Button_Next, stepping the cursors backward.
        /// </summary>
        public bool Button_Previous()
        {
            if (this.libraryimageAbsoultePathList == null)
            {
                message = "Display Image Fail!\nPlease specify folder!\n";
                return false;
            }
            if (!this.libraryimageAbsoultePathList.getStatus())
            {
                message = "Display Image Fail!\nPlease specify folder!\n";
                return false;
            }
            data_Previous_Library();

            try
            {

                Bitmap shown = bTrain;
                bTrain = null;
                bTrain = new Bitmap(librarytheAbsoluete.Trim());
                pictureBox1.Image = bTrain;
                if (shown != null) shown.Dispose();
            }
            catch
            {
                message = "Invalid image: " + librarytheAbsoluete;
                return false;
            }

            h80.setText("");
            this.printLibrary();


            return true;
        }



        /// <summary>
        /// Steps all eight cursors back together so they keep the same index.
        /// </summary>
        protected void data_Previous_Library()
        {
            librarytheAbsoluete = this.libraryimageAbsoultePathList.getPrevious();
            librarytheID = this.libraryimageIDList.getPrevious();
            librarytheName = this.libraryimageNameList.getPrevious();
            librarythePath = this.libraryimagePathList.getPrevious();
            librarytheX = this.libraryimageXList.getPrevious();
            librarytheY = this.libraryimageYList.getPrevious();
            librarytheW = this.libraryimageWList.getPrevious();
            librarytheH = this.libraryimageHList.getPrevious();


        }




    }

    /// <summary>
    /// Adds no members, so it browses an InputList exactly as GUI_Key does.
    /// </summary>
    public class GUI_Search : GUI_Key
    {

        public GUI_Search(PictureBox p1, Helper80.Helper80 h)
            : base(p1, h)
        {




        }

    }

    /// <summary>
    /// Browses search results from a Results_1N and also shows a score for each record.
    /// </summary>
    public class GUI_Results : GUI_Key
    {

        /// <summary>
        /// Printed as the Keywords heading; this class only reads it, and callers set it.
        /// </summary>
        public string currentKey = "";

        /// <summary>
        /// Ninth cursor, moved in step with the inherited eight by this class's own button methods.
        /// </summary>
        ImageList80.ImageList80 libraryImageScoreList = new ImageList80.ImageList80();


        public GUI_Results(PictureBox p1, Helper80.Helper80 h)
            : base(p1, h)
        {


        }

        /// <summary>
        /// This hides the base method with new rather than overriding it. The inherited GUI_Key
        /// button methods still call the base version, and so do calls made through a GUI_Key
        /// reference. Those paths neither move the score cursor nor print the score.
        /// </summary>
        private new void printLibrary()
        {

            h80.appendText("Keywords: " + this.currentKey + "\n");
            h80.appendText("Sample images under this keyword:\n");
            h80.appendText("\tID: " + this.librarytheID + "\n");
            h80.appendText("\tName: " + this.librarytheName + "\n");
            h80.appendText("\tPath: " + this.librarythePath + "\n");
            h80.appendText("\tSegment: " + this.librarytheX + " " + this.librarytheY + " " + this.librarytheW + " " + this.librarytheH + "\n");
            h80.appendText("\tScore: " + this.librarytheScore + "\n");
        }




        /// <summary>
        /// Loads every cursor from the result arrays and builds the absolute paths by plain
        /// concatenation. For example, "./lib/" plus "a.jpg" gives "./lib/a.jpg". Returns false on
        /// null results or any exception while loading, and in those cases message is left
        /// unchanged. libraryList is not used here.
        /// </summary>
        public bool outputResults(Results_1N80.Results_1N results_1N, string softwareDir)
        {
            if (results_1N == null)
            {
                return false;
            }
            string[] tempList = null;
            try
            {
                this.libraryimageIDList.setList(results_1N.getImageID());
                this.libraryimageNameList.setList(results_1N.getImageName());
                this.libraryimagePathList.setList(results_1N.getImagePath());

                this.libraryimageXList.setList(results_1N.getX());
                this.libraryimageYList.setList(results_1N.getY());
                this.libraryimageWList.setList(results_1N.getW());
                this.libraryimageHList.setList(results_1N.getH());

                this.libraryImageScoreList.setList(results_1N.getScore());
                // The length comes from the image-path array, and each entry is joined with the
                // name at the same index.
                tempList = new string[results_1N.getImagePath().Length];

                for (int i = 0; i < tempList.Length; i++)
                {
                    tempList[i] = results_1N.getImagePath(i) + results_1N.getImageName(i);
                }

                this.libraryimageAbsoultePathList.setList(tempList);

            }
            catch
            {
                return false;
            }

            // the list holds tempList: its relative paths are made absolute in place
            if (!checkPath(tempList, softwareDir))
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Rewrites entries in place. With softwareDir "C:\app", "..\img\a.jpg" becomes
        /// "C:\app\img\a.jpg", ".\a.jpg" becomes "C:\app\a.jpg", and other paths are left
        /// unchanged. Any entry shorter than two characters, or a null entry, throws inside the
        /// loop, which stores the exception text and returns false. Entries before it are already
        /// rewritten by then.
        /// </summary>
        private bool checkPath(string[] outputImagePath, string softwareDir)
        {
            if (outputImagePath == null)
            {
                return false;
            }
            try
            {
                int _Count = outputImagePath.Length;
                for (int i = 0; i < _Count; i++)
                {
                    string sTemp = outputImagePath[i];
                    // The ".." case is tested first because a path starting with ".." also starts
                    // with ".".
                    if (sTemp.Substring(0, 2).Equals(".."))
                    {
                        sTemp = softwareDir + sTemp.Substring(2);
                    }
                    else
                    {
                        if (sTemp.Substring(0, 1).Equals("."))
                        {
                            sTemp = softwareDir + sTemp.Substring(1);
                        }
                    }
                    outputImagePath[i] = sTemp;
                }
            }
            catch (Exception a)
            {
                this.message = a.ToString();
                return false;
            }
            return true;

        }


        /// <summary>
        /// Same flow as the base Button_First, with the score cursor moved to its first item as
        /// well. Because it uses new, it runs only when called through a GUI_Results reference.
        /// </summary>
        new public bool Button_First(bool printNewLine)
        {

            try
            {
                if (this.libraryimageAbsoultePathList == null)
                {
                    message = "Display Image Fail!\nPlease specify folder!\n";
                    return false;
                }
                if (!this.libraryimageAbsoultePathList.getStatus())
                {
                    message = "Display Image Fail!\nPlease specify folder!\n";
                    return false;
                }

                data_First_Library();
                // Taken from the score cursor right after the other eight, so the printed score
                // belongs to the displayed record.
                this.librarytheScore = this.libraryImageScoreList.getFirst();

                Bitmap shown = bTrain;
                bTrain = null;
                bTrain = new Bitmap(librarytheAbsoluete.Trim());
                pictureBox1.Image = bTrain;
                if (shown != null) shown.Dispose();

                if (printNewLine)
                {
                    h80.setText("");
                }
                this.printLibrary();


            }
            catch
            {
                message = "Invalid image: " + librarytheAbsoluete;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Steps the eight record cursors and the score cursor back together, then reloads the
        /// image and prints the results text.
        /// </summary>
        new public bool Button_Previous()
        {
            if (this.libraryimageAbsoultePathList == null)
            {
                message = "Display Image Fail!\nPlease specify folder!\n";
                return false;
            }
            if (!this.libraryimageAbsoultePathList.getStatus())
            {
                message = "Display Image Fail!\nPlease specify folder!\n";
                return false;
            }
            data_Previous_Library();
            // Moved before the try together with the other cursors, so an exception from a cursor
            // propagates rather than becoming a message.
            this.librarytheScore = this.libraryImageScoreList.getPrevious();
            try
            {

                Bitmap shown = bTrain;
                bTrain = null;
                bTrain = new Bitmap(librarytheAbsoluete.Trim());
                pictureBox1.Image = bTrain;
                if (shown != null) shown.Dispose();
            }
            catch
            {
                message = "Invalid image: " + librarytheAbsoluete;
                return false;
            }

            h80.setText("");
            this.printLibrary();


            return true;
        }


        /// <summary>
        /// Advances the eight record cursors and the score cursor together, then shows the image
        /// and prints the keyword, record fields and score.
        /// </summary>
        new public bool Button_Next()
        {
            if (this.libraryimageAbsoultePathList == null)
            {
                message = "Display Image Fail!\nPlease specify folder!\n";
                return false;
            }
            if (!this.libraryimageAbsoultePathList.getStatus())
            {
                message = "Display Image Fail!\nPlease specify folder!\n";
                return false;
            }
            data_Next_Library();
            // Keeps the score cursor on the same index as the record cursors; skipping this would
            // pair each record with another record's score.
            this.librarytheScore = this.libraryImageScoreList.getNext();

            try
            {

                Bitmap shown = bTrain;
                bTrain = null;
                bTrain = new Bitmap(librarytheAbsoluete.Trim());
                pictureBox1.Image = bTrain;
                if (shown != null) shown.Dispose();
            }
            catch
            {
                message = "Invalid image: " + librarytheAbsoluete;
                return false;
            }

            h80.setText("");
            this.printLibrary();

            return true;
        }
    }
}
