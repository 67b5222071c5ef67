/*
 * Drives the first menu of MainForm through PerformClick, as a user would, and reads the form's
 * first RichTextBox after each click. One test checks that Save 1 and Open 1 keep edited batch
 * text, and that an out-of-range EdgeFilter stops Save 2 with a message. The other saves a batch
 * with code 2001, signs three images, and checks that Run refuses before Train and lists sq0 first
 * after it.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ImageFinder80;
using Xunit;

namespace TransApplet80.Tests
{
    // The start's Batch menu, clicked as a user clicks it
    public class StartMenuTests
    {
        static string Click(MainForm f, string item)
        {
            ((ToolStripMenuItem)f.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();
            return f.Controls.OfType<RichTextBox>().First().Text;
        }

        static void Edit(MainForm f, string from, string to)
        {
            RichTextBox box = f.Controls.OfType<RichTextBox>().First();
            // The edit only changes the box text, so nothing is stored until a Save click.
            box.Text = box.Text.Replace(from, to);
        }

        [Fact]
        public void SaveKeepsTheEditedText()
        {
            string d = TestData.NewFolder();
            // The batch files go in the folder d, where batch2.txt is looked for later.
            MainForm f = new MainForm(d, 0);
            Click(f, "Example");
            Edit(f, "ExecutionCode=0", "ExecutionCode=1002");
            Edit(f, "\tEdgeFilter=2", "\tEdgeFilter=3");
            Click(f, "Save 1");
            // Clicking Example again resets the text, so the edits seen after Open 1 must come
            // from the saved file.
            Click(f, "Example");
            string text = Click(f, "Open 1");
            Assert.Contains("ExecutionCode=1002", text);
            Assert.Contains("\tEdgeFilter=3", text);
            Edit(f, "\tEdgeFilter=3", "\tEdgeFilter=25");
            Assert.Contains("Image Processing Filter: 1th filter is out of range!", Click(f, "Save 2"));
            // The failed save leaves no batch2.txt.
            Assert.False(File.Exists(d + "batch2.txt"));
        }

        [Fact]
        public void Code2001RunsAfterTheStartSignsAndTrains()
        {
            string d = TestData.NewFolder();
            TestData.Shapes(200, 200, new Rectangle(50, 50, 100, 100)).Save(d + "sq0.jpg");
            // sq1 is sq0 moved 4 pixels to the right, and bar.jpg holds a different shape.
            TestData.Shapes(200, 200, new Rectangle(54, 50, 100, 100)).Save(d + "sq1.jpg");
            TestData.Shapes(200, 200, new Rectangle(0, 0, 200, 60)).Save(d + "bar.jpg");
            File.WriteAllText(d + "match.txt", "1\n1\tsq0\tsq1\n");
            MainForm f = new MainForm(d, 0);
            Click(f, "Example");
            Edit(f, "ExecutionCode=0", "ExecutionCode=2001");
            Edit(f, "keyFileName=None", "keyFileName=" + d + "sq0.jpg");
            Edit(f, "searchSource=None", "searchSource=" + d);
            Click(f, "Save 1");
            Assert.Contains("Number of Records: 3", Click(f, "Sign a1"));
            Click(f, "Open 1");
            // Before Train, Run reports that the filter is not trained.
            Assert.Contains("BioFilter: not trained", Click(f, "Run"));
            Click(f, "Train");
            string text = Click(f, "Run");
            // The first row after the last results header starts with sq0.
            Assert.StartsWith("sq0\tsq0.jpg", text.Substring(text.LastIndexOf("ID\tName\tPath\tScore")).Split('\n')[1]);
        }
    }
}
