/*
 * Drives an AlarmDetails inside a Host and reads the results back from its grid. SetEvent and
 * UpdateAcknowledgementTime fill the second column, and the column and grid context menus restyle
 * the details. Disposing one Host and building another carries the layout over. Column flattens
 * one grid column so that a whole column is compared in one assertion.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SelvoVan.RetrievalControls.Tests
{
    /// <summary>The alarm details.</summary>
    public class AlarmDetailsTests
    {
        /// <summary>
        /// Values come in row order: column 0 holds the item labels and column 1 the details.
        /// </summary>
        private static object[] Column(Host host, int column)
        {
            return host.DetailsGrid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[column].Value).ToArray();
        }

        [Fact]
        public void SetEventShowsTheSevenDetailsAndTheAcknowledgementOfTheEventShown()
        {
            using (Host host = new Host())
            {
                TestEvent shown = new TestEvent("Shown", 4);
                host.Details.SetEvent(shown);

                // The Ack row is index 6, the index read when acknowledgements are checked.
                Assert.Equal(new object[] { "Date / Time:", "Channel:", "Event:", "Severity:", "Object 1:", "Object 2:", "Ack:" }, Column(host, 0));
                // The expected time is formatted with the same current culture as the control's,
                // so the test holds under any culture. An unacknowledged event shows an empty Ack
                // cell.
                Assert.Equal(new object[] { shown.TimeCode.ToLocalTime().ToString("G"), "4", "Shown", "2", "Person", "Vehicle", "" }, Column(host, 1));

                shown.AcknowledgedTimeCode = new DateTime(2026, 12, 14, 9, 30, 0);
                host.Details.UpdateAcknowledgementTime(shown);
                // The acknowledgement time is expected as given, with no ToLocalTime, unlike the
                // event time in row 0.
                Assert.Equal(shown.AcknowledgedTimeCode.ToString("G"), Column(host, 1)[6]);
            }
        }

        [Fact]
        public void NullBlanksTheDetailsAndAnEventNoLongerShownIsNotUpdated()
        {
            using (Host host = new Host())
            {
                TestEvent before = new TestEvent("Before", 1), after = new TestEvent("After", 2);
                host.Details.SetEvent(before);
                host.Details.SetEvent(after);
                before.AcknowledgedTimeCode = new DateTime(2026, 12, 14, 9, 30, 0);
                // The acknowledged event is no longer the one shown, so the Ack cell stays empty
                // and the shown text stays "After".
                host.Details.UpdateAcknowledgementTime(before);
                Assert.Equal("", Column(host, 1)[6]);
                Assert.Equal("After", Column(host, 1)[2]);

                host.Details.SetEvent(null);
                // Null blanks every detail cell to an empty string, not to null.
                Assert.All(Column(host, 1), value => Assert.Equal("", value));
            }
        }

        [Fact]
        public void TheColumnAndGridMenusRestyleAndResizeTheDetails()
        {
            using (Host host = new Host())
            {
                host.Details.SetEvent(new TestEvent("Shown", 4));
                // item is the label column's menu and detail the value column's menu; the grid has
                // a third menu of its own.
                ToolStrip item = host.DetailsGrid.Columns[0].ContextMenuStrip, detail = host.DetailsGrid.Columns[1].ContextMenuStrip;
                int height = host.Details.Height;

                // Each Answer call comes before the click whose dialog result the assertions below
                // expect.
                Host.AnswerFontSize(14);
                Host.Item(item, "Font...").PerformClick();
                Host.Item(detail, "Right").PerformClick();
                Host.AnswerColor(Color.FromArgb(200, 0, 0));
                Host.Item(detail, "Text Color...").PerformClick();
                Host.AnswerColor(Color.FromArgb(0, 0, 200));
                // "Background Color..." is on both a column menu and the grid menu. Here it sets
                // the label cells' BackColor; on the grid menu it sets the grid's BackgroundColor.
                Host.Item(item, "Background Color...").PerformClick();
                Host.AnswerColor(Color.FromArgb(0, 150, 0));
                Host.Item(host.DetailsGrid.ContextMenuStrip, "Grid Color...").PerformClick();
                Host.AnswerColor(Color.FromArgb(90, 90, 90));
                Host.Item(host.DetailsGrid.ContextMenuStrip, "Background Color...").PerformClick();
                // Widening a column by hand still leaves the control at GetMinimumWidth after the
                // pump, so the control resizes itself to its columns.
                host.DetailsGrid.Columns[1].Width = 300;
                Host.Pump();

                DataGridViewCell itemCell = host.DetailsGrid.Rows[0].Cells[0], detailCell = host.DetailsGrid.Rows[0].Cells[1];
                Assert.Equal(14, itemCell.InheritedStyle.Font.Size);
                Assert.Equal(DataGridViewContentAlignment.MiddleRight, detailCell.InheritedStyle.Alignment);
                Assert.Equal(Color.FromArgb(200, 0, 0), detailCell.InheritedStyle.ForeColor);
                Assert.Equal(Color.FromArgb(0, 0, 200), itemCell.InheritedStyle.BackColor);
                Assert.Equal(Color.FromArgb(0, 150, 0), host.DetailsGrid.GridColor);
                Assert.Equal(Color.FromArgb(90, 90, 90), host.DetailsGrid.BackgroundColor);
                Assert.Equal(host.Details.GetMinimumWidth(), host.Details.Width);
                // The 14-point font makes the rows taller, so the height changes and settles at
                // GetMinimumHeight.
                Assert.NotEqual(height, host.Details.Height);
                Assert.Equal(host.Details.GetMinimumHeight(), host.Details.Height);
            }
        }

        [Fact]
        public void TheSettingsAreSavedOnDisposeAndRestoredOnLoad()
        {
            Size size;
            using (Host host = new Host())
            {
                host.DetailsGrid.Columns[0].Width = 150;
                Host.AnswerFontSize(14);
                Host.Item(host.DetailsGrid.Columns[1].ContextMenuStrip, "Font...").PerformClick();
                Host.Item(host.DetailsGrid.Columns[0].ContextMenuStrip, "Center").PerformClick();
                Host.AnswerColor(Color.FromArgb(0, 0, 200));
                Host.Item(host.DetailsGrid.Columns[1].ContextMenuStrip, "Background Color...").PerformClick();
                Host.AnswerColor(Color.FromArgb(0, 150, 0));
                Host.Item(host.DetailsGrid.ContextMenuStrip, "Grid Color...").PerformClick();
                // The size is read inside the block, before Dispose, and the second Host must
                // match it.
                size = host.Details.Size;
            }
            // The first Host is disposed before this one is built, so every value checked here
            // comes from what the first one left.
            using (Host host = new Host(false))
            {
                DataGridViewCell itemCell = host.DetailsGrid.Rows[0].Cells[0], detailCell = host.DetailsGrid.Rows[0].Cells[1];
                Assert.Equal(size, host.Details.Size);
                Assert.Equal(150, host.DetailsGrid.Columns[0].Width);
                Assert.Equal(14, detailCell.InheritedStyle.Font.Size);
                Assert.Equal(DataGridViewContentAlignment.MiddleCenter, itemCell.InheritedStyle.Alignment);
                Assert.Equal(Color.FromArgb(0, 0, 200), detailCell.InheritedStyle.BackColor);
                Assert.Equal(Color.FromArgb(0, 150, 0), host.DetailsGrid.GridColor);
            }
        }
    }
}
