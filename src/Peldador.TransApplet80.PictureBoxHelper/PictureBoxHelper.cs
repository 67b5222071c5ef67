/*
 * Shows a bitmap in a PictureBox and repaints it, moving the work onto the control's own thread
 * when called from another thread.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Peldador.TransApplet80.PictureBoxHelper
{
    public class PictureBoxHelper
    {
        #region delegate methods
        private delegate void setPictureBoxDelegate(Bitmap bTmp, PictureBox pictureBox1);
        public void setPictureBox(Bitmap bTmp, PictureBox pictureBox1)
        {
            if (pictureBox1.InvokeRequired == true)
            {
                setPictureBoxDelegate dlgTmp = this.setPictureBox;
                // Invoke blocks until the control's thread reruns this method, where
                // InvokeRequired is false, so the image is set and refreshed there.
                pictureBox1.Invoke(dlgTmp, new object[2] { bTmp, pictureBox1 });
            }
            else
            {
                pictureBox1.Image = bTmp;
                pictureBox1.Refresh();
            }
        }
        #endregion
    }
}
