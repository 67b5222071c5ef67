/*
 * Exposes the image-list loading operations through the I_inputModule interface and forwards each
 * call unchanged to an InputModuleLayer. The constructor wraps the given RichTextBox in a Helper80
 * and builds the layer from that helper, so every message from the layer lands in the same box. A
 * caller loads a list with one of the set methods, checks its bool result, then reads the gathered
 * data with getList.
 */
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.InputList80;

namespace Peldador.TransApplet80.InputModule80
{
    /// <summary>
    /// Each set method picks a source kind and returns false when loading fails, and the two Access
    /// variants also take an SQL string. getList returns the result of the latest load.
    /// </summary>
    interface  I_inputModule
    {
        bool setDirList(string sInput);
        bool setSubDirList(string sInput);
        bool setFileList(string sInput);
        bool setFileSegmentList(string sInput);
        bool setFileSegmentKeyList(string sInput);
        bool setAccessList(string sInput,string sSQL);
        bool setAccessSegmentList(string sInput, string sSQL);
        InputList80.InputList getList();
    }
    public class InputModule:I_inputModule
    {
        internal Helper80.Helper80 h80;
        internal RichTextBox d;
        private InputModuleLayer inputLayer;
        public InputModule(RichTextBox d1)
        {
            d = d1;
            init();
        }

        /// <summary>
        /// Must run before any set call, because the layer is created here from the helper that
        /// writes to box d.
        /// </summary>
        private void init()
        {
            h80 = new Peldador.TransApplet80.Helper80.Helper80(d);
            inputLayer = new InputModuleLayer(h80);
        }
        public bool setDirList(string sInput)
        {
            return inputLayer.setDirList(sInput);
        }
        public bool setSubDirList(string sInput)
        {
            return inputLayer.setSubDirList(sInput);
        }
        public bool setFileList(string sInput)
        {
            return inputLayer.setFileList(sInput);
        }
        public bool setFileSegmentList(string sInput)
        {
            return inputLayer.setFileSegmentList(sInput);
        }
        public bool setFileSegmentKeyList(string sInput)
        {
            return inputLayer.setFileSegmentKeyList(sInput);
        }
        public bool setAccessList(string sInput, string sSQL)
        {
            return inputLayer.setAccessList(sInput, sSQL);
        }
        public bool setAccessSegmentList(string sInput, string sSQL)
        {
            return inputLayer.setAccessSegmentList(sInput, sSQL);
        }
        public InputList80.InputList getList()
        {
            return inputLayer.getList();
        }
    }
}
