using System.Drawing;
using System.Windows.Forms;

namespace ImageFinder80
{
    // ImageFinder 8.0: the start program of TransApplet 80.
    public class MainForm : Form
    {
        internal RichTextBox display;
        internal PictureBox pictureBox1;
        internal Peldador.TransApplet80.Helper80.Helper80 h80;

        public MainForm()
        {
            Text = "ImageFinder 8.0";
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            ClientSize = new Size(800, 600);

            pictureBox1 = new PictureBox();
            pictureBox1.Dock = DockStyle.Left;
            pictureBox1.Width = 400;
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            display = new RichTextBox();
            display.Dock = DockStyle.Fill;
            Controls.Add(display);
            Controls.Add(pictureBox1);

            h80 = new Peldador.TransApplet80.Helper80.Helper80(display);
            h80.setText("[ImageFinder 8.0]\n");
        }
    }
}
