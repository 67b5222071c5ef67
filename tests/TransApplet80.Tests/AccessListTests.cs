/*
 * Checks the InputModule's Access database loaders against the DateTest table of a test .mdb file.
 * Each test builds an InputModule over a RichTextBox and runs a query through setAccessList or
 * setAccessSegmentList. It then reads the resulting InputList, or the messages left in the box
 * when the query fails.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.InputList80;
using Peldador.TransApplet80.InputModule80;
using Xunit;

namespace TransApplet80.Tests
{
    public class AccessListTests
    {
        /// <summary>
        /// The database is looked up in a data folder under the run directory, so it must be
        /// deployed with the test build output.
        /// </summary>
        static readonly string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "DateTestDatabase.mdb");

        [Fact]
        public void AccessListGivesTheRowsInOrder()
        {
            InputModule input = new InputModule(new RichTextBox());
            Assert.True(input.setAccessList(db, "SELECT ShortTextCol FROM DateTest"));
            InputList list = input.getList();
            Assert.Equal(new[] { "Hello", "Year 1999", "Pre-1900 years", "Pre-1000 years",
                "Escaped new line \\r\\n in field", "No new line" }, list.imageName);
            // A bare name from the query becomes an absolute path through Path.GetFullPath, so it
            // is resolved against the current directory; the ID column holds the same text as the
            // name.
            Assert.Equal(Path.GetFullPath("Hello"), list.imageAbsoultePath[0]);
            Assert.Equal("Year 1999", list.imageID[1]);
            // A plain list has no segment columns, so X is "0" in every row, down to the last one.
            Assert.Equal("0", list.imageX[5]);
        }

        [Fact]
        public void AccessSegmentListFillsTheSegment()
        {
            InputModule input = new InputModule(new RichTextBox());
            // IDCol is given four times, so X, Y, W and H of each row all take that row's ID; the
            // third row's ID is 3.
            Assert.True(input.setAccessSegmentList(db, "SELECT ShortTextCol, IDCol, IDCol, IDCol, IDCol FROM DateTest"));
            InputList list = input.getList();
            Assert.Equal(6, list.imageAbsoultePath.Length);
            Assert.Equal(new[] { "3", "3", "3", "3" },
                new[] { list.imageX[2], list.imageY[2], list.imageW[2], list.imageH[2] });
        }

        [Fact]
        public void MissingTableGivesTheMessageAndFalse()
        {
            RichTextBox display = new RichTextBox();
            InputModule input = new InputModule(display);
            Assert.False(input.setAccessList(db, "SELECT ShortTextCol FROM Nope"));
            Assert.Contains("Couldn't parse SQL", display.Text);
            Assert.Contains("Data Source fails!", display.Text);
        }
    }
}
