/*
 * Exposes the window-cropping engine to callers as one object. Every public method forwards to a
 * single ImageTargetListLayer created in the constructor, and that layer holds all the state.
 * Callers set the input bitmap, the grid size and the window size in any order. They then ask for
 * the crops, their positions or the files written. Messages go through the MessageWindow built
 * over the given RichTextBox.
 */
using System.Drawing;
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.ImageTargetList80
{
    /// <summary>
    /// Contract for the cropping engine; the class below also offers the file-writing list calls
    /// and the step getters, which the contract does not include.
    /// </summary>
    interface I_ImageTargetList80
    {
        bool setBitmap(Bitmap bInput);
        bool setN( int n1);
        int getN();
        bool setData(int NX1, int NY1);
        int getNX();
        int getNY();
        bool setWindow(int x1, int y1);
        int getWindowX();
        int getWindowY();
        Bitmap [] getImageList();
        int [] getXList();
        int [] getYList();
        int [] getWList();
         int [] getHList();
        Bitmap getElement(int ix, int iy);

        bool saveList(string folder, string filename);

        bool getStatus();
    }
    public class ImageTargetList80:I_ImageTargetList80
    {
        internal RichTextBox display;
        internal MessageWindow msg;
        internal ImageTargetListLayer myLayer;
        /// <summary>
        /// The layer receives this object so its messages come back through appendText and setText
        /// below.
        /// </summary>
        public ImageTargetList80(RichTextBox display1)
        {
            display = display1;
            msg = new MessageWindow(display);
            myLayer = new ImageTargetListLayer(this);
        }
        public bool setBitmap(Bitmap bInput)
        {
            return myLayer.setBitmap(bInput);
        }
        public bool setN(int n1)
        {
            return myLayer.setN(n1);
        }
        public int getN()
        {
            return myLayer.getN();
        }
        public bool setData(int NX1, int NY1)
        {
            return myLayer.setData(NX1, NY1);
        }
        public int getNX()
        {
            return myLayer.getNX();
        }
        public int getNY()
        {
            return myLayer.getNY();
        }
        public bool setWindow(int x1, int y1)
        {
            return myLayer.setWindow(x1, y1);
        }
        public int getWindowX()
        {
            return myLayer.getWindowX();
        }

        public int getWindowY()
        {
            return myLayer.getWindowY();
        }
        public Bitmap[] getImageList()
        {
            return myLayer.getList();
        }
        
        /// <summary>
        /// Returns the JPEG paths written, or null if settings are incomplete or anything fails;
        /// depositeFolter is joined straight to fileName, so it needs its own trailing separator.
        /// </summary>
        public string [] getImageListLarge(string depositeFolter, string fileName)
        {
            return myLayer.getListLarge(depositeFolter, fileName);
        }
        public bool getImageListLarge()
        {
            return myLayer.getListLarge();
        }
        /// <summary>
        /// These four return the layer's own arrays, not copies, so a caller's writes change the
        /// stored positions; each list call replaces them with new arrays.
        /// </summary>
        public int [] getXList() {
            return myLayer.xArray;
        }
        public int[] getYList() {
            return myLayer.yArray ;
        }
        public int[] getWList() {
            return myLayer.wArray ;
        }
        public int[] getHList() {
            return myLayer.hArray ;
        }
        public Bitmap getElement(int ix, int iy)
        {
            return myLayer.getElement(ix, iy);
        }
        public bool saveList(string folder, string filename)
        {
            return myLayer.saveList(folder, filename);
        }
        public bool getStatus()
        {
            return myLayer.getStatus();
        }
        /// <summary>
        /// Pixel step between neighbouring window origins, as set by the last list call that
        /// reached the grid computation; 0 on an axis with a single column or row.
        /// </summary>
        public  double getDeltaX()
        {
            return myLayer.deltaX;
        }
        public double getDeltaY()
        {
            return myLayer.deltaY;
        }
        /// <summary>
        /// Passed straight to the MessageWindow; its effect lies in that class.
        /// </summary>
        public bool IsWindowsVersion
        {
            get
            {
                return msg.IsWindowsVersion;
            }
            set
            {
                msg.IsWindowsVersion = value;
            }
        }
        internal void appendText(string s)
        {
            msg.appendText(s);
        }
        internal void setText(string s)
        {
            msg.setText(s);
        }
    }
}
