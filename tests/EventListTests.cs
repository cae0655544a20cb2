/*
 * Tests the event grid through a Host form. Events are inserted at index 0, the message loop is
 * pumped, and the grid's rows, cells, styles and context menu are inspected. Each row's Tag holds
 * the IEvent, so row order is read back through the event's ToString. Clicks and keys reach the
 * grid through its protected mouse and key handlers, dialogs opened from the menu are answered
 * ahead of time by Host timers, and a second Host built without wiping settings checks what the
 * first one saved. The purge test reaches the private purgeTimer by reflection to fire it at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelvoVan.CommonClasses;
using SelvoVan.XmlObjectInterfaceVersion1_2;
using Xunit;

namespace SelvoVan.RetrievalControls.Tests
{
    /// <summary>The event list.</summary>
    public class EventListTests
    {
        /// <summary>
        /// These are the grid's column indexes as the row check below lays them out: acknowledged
        /// flag, time, text, camera name, severity, both object types, then acknowledgement date at
        /// index 7.
        /// </summary>
        private const int Ack = 0, Event = 2, Severity = 4, AckDate = 7;

        private static void Insert(Host host, params TestEvent[] events)
        {
            foreach (TestEvent iEvent in events)
            {
                // Every event goes in at index 0, yet the tests expect newest-first rows, so
                // argument order does not decide row order: inserting minutes 1, 2, 3 still gives
                // rows 3, 2, 1.
                host.EventList.Insert(0, iEvent);
            }
            // Pumping lets any insert posted to the UI thread finish before rows are read.
            Host.Pump();
        }

        private static string[] Texts(Host host)
        {
            // This relies on every row's Tag being set, since a null Tag would throw here.
            return host.Grid.Rows.Cast<DataGridViewRow>().Select(row => row.Tag.ToString()).ToArray();
        }

        private static int[] DisplayOrder(Host host)
        {
            // Gives each column's DisplayIndex in column-index order, for comparing layouts
            // between two Host instances.
            return host.Grid.Columns.Cast<DataGridViewColumn>().Select(column => column.DisplayIndex).ToArray();
        }

        [Fact]
        public void InsertFromAnotherThreadAddsAnAlarmRowSortedNewestFirst()
        {
            using (Host host = new Host())
            {
                TestEvent older = new TestEvent("Older", 1);
                Insert(host, new TestEvent("Newer", 5));
                // This insert runs off the UI thread, and WaitFor pumps messages so it can finish.
                Task insert = Task.Run(() => host.EventList.Insert(0, older));
                Assert.True(Host.WaitFor(() => insert.IsCompleted, 5000));

                // Minute 5 sorts above minute 1, so the rows are newest first whatever the
                // insertion order.
                Assert.Equal(new[] { "Newer", "Older" }, Texts(host));
                DataGridViewRow row = host.Grid.Rows[1];
                // The time cell holds the UTC time code shown in local time, and the
                // acknowledgement date is empty until the event is acknowledged.
                Assert.Equal(new object[] { false, older.TimeCode.ToLocalTime(), "Older", "Camera 1", 2, "Person", "Vehicle", "" },
                             row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value).ToArray());
                // An unacknowledged row's event cell has a red background.
                Assert.Equal(Color.Red, row.Cells[Event].InheritedStyle.BackColor);
                // Both rows are unacknowledged, so the alarm count is 2.
                Assert.Equal(2, host.EventList.AlarmRecordCount);
            }
        }

        [Fact]
        public void AcknowledgingByClickOrByTheHostIsOneWay()
        {
            using (Host host = new Host())
            {
                TestEvent clicked = new TestEvent("Clicked", 2), fromHost = new TestEvent("From host", 1);
                Insert(host, fromHost, clicked);
                List<IEvent> acknowledged = new List<IEvent>();
                host.EventList.OnItemAcknowledged += (sender, e) => acknowledged.Add(e.IEvent);
                // This first click selects row 0, the newer Clicked event, so the details grid
                // shows it for the check further down.
                Host.Click(host.Grid, Event, 0);

                // A second click on the checked box must not undo it: acknowledgement goes one way
                // only, and the event is raised once.
                Host.Click(host.Grid, Ack, 0);
                Host.Click(host.Grid, Ack, 0);

                DataGridViewRow row = host.Grid.Rows[0];
                Assert.Equal(true, row.Cells[Ack].Value);
                Assert.IsType<DateTime>(row.Cells[AckDate].Value);
                // The acknowledged row loses the alarm red and turns white.
                Assert.Equal(Color.White, row.Cells[Event].InheritedStyle.BackColor);
                Assert.Equal(new IEvent[] { clicked }, acknowledged);
                // The date written into the cell is also stored on the event.
                Assert.Equal(row.Cells[AckDate].Value, clicked.AcknowledgedTimeCode);
                // The example shows the acknowledgement of the event shown in the details.
                Assert.Equal(clicked.AcknowledgedTimeCode.ToString("G"), host.DetailsGrid.Rows[6].Cells[1].Value);

                // Acknowledging from the host marks the row, raises no OnItemAcknowledged and
                // leaves the event's AcknowledgedTimeCode at DateTime.MinValue; the repeat call
                // changes nothing more.
                host.EventList.AcknowledgeEvent(fromHost);
                host.EventList.AcknowledgeEvent(fromHost);

                Assert.Equal(true, host.Grid.Rows[1].Cells[Ack].Value);
                Assert.Single(acknowledged);
                Assert.Equal(DateTime.MinValue, fromHost.AcknowledgedTimeCode);
                // With both rows acknowledged, no alarms remain.
                Assert.Equal(0, host.EventList.AlarmRecordCount);
            }
        }

        [Fact]
        public void ClickKeysAndSelectEventSelectARow()
        {
            using (Host host = new Host())
            {
                TestEvent first = new TestEvent("First", 3), second = new TestEvent("Second", 2), third = new TestEvent("Third", 1);
                Insert(host, third, second, first);
                List<IEvent> selected = new List<IEvent>();
                host.EventList.OnSelectedIndexChanged += (sender, e) => selected.Add(e.IEvent);

                // The rows are first, second, third from newest, so clicking row 0 and then row 1
                // selects first and then second.
                Host.Click(host.Grid, Event, 0);
                Host.Click(host.Grid, Event, 1);
                Assert.Equal(new[] { 1 }, host.Grid.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index));
                // Down moves to third and Up back to second, each raising OnSelectedIndexChanged,
                // which makes four recorded selections.
                Host.Key(host.Grid, Keys.Down);
                Host.Key(host.Grid, Keys.Up);

                Assert.Equal(new IEvent[] { first, second, third, second }, selected);
                Assert.Equal(new[] { 1 }, host.Grid.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index));
                // The example shows the selected event in the details and the picture.
                Assert.Equal("Second", host.DetailsGrid.Rows[2].Cells[1].Value);

                host.EventList.SelectEvent(third);
                Assert.Equal(new[] { 2 }, host.Grid.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index));
                // An event found in no row clears the selection rather than keeping the old one.
                host.EventList.SelectEvent(new TestEvent("In no row", 4));
                Assert.Empty(host.Grid.SelectedRows);

                Assert.Equal(3, host.EventList.Count);
                // Clear empties both the rows and the alarm count.
                host.EventList.Clear();
                Assert.Equal(0, host.EventList.Count);
                Assert.Equal(0, host.EventList.AlarmRecordCount);
            }
        }

        [Fact]
        public void TheGridMenuChangesColumnsColoursFontAlignmentAndLimit()
        {
            using (Host host = new Host())
            {
                Insert(host, new TestEvent("Alarm", 1));
                ContextMenuStrip menu = host.Grid.ContextMenuStrip;

                // Host.Answer arms a timer before the click that opens the modal dialog; the
                // handler then unticks Severity and presses OK.
                Host.Answer(dialog =>
                {
                    CheckedListBox columns = Host.Controls<CheckedListBox>(dialog).Single();
                    columns.SetItemChecked(columns.Items.IndexOf("Severity"), false);
                });
                Host.Item(menu, "Columns...").PerformClick();
                Host.AnswerColor(Color.FromArgb(0, 0, 200));
                Host.Item(menu, "Alarm Background Color...").PerformClick();
                Host.AnswerFontSize(14);
                Host.Item(menu, "Grid Font...").PerformClick();
                // Items such as Right and 25 are found by text in nested drop-downs; 25 is the
                // displayed-records limit, as the limit test below shows.
                Host.Item(menu, "Right").PerformClick();
                Host.AnswerColor(Color.FromArgb(0, 150, 0));
                Host.Item(menu, "Grid Color...").PerformClick();
                Host.Item(menu, "25").PerformClick();
                // Pumping lets the changes made through the dialogs and menu reach the grid before
                // it is checked.
                Host.Pump();

                Assert.False(host.Grid.Columns[Severity].Visible);
                // The unacknowledged row now shows the chosen blue in place of the default red.
                Assert.Equal(Color.FromArgb(0, 0, 200), host.Grid.Rows[0].Cells[Event].InheritedStyle.BackColor);
                Assert.Equal(14, host.Grid.Columns[Event].DefaultCellStyle.Font.Size);
                Assert.Equal(DataGridViewContentAlignment.MiddleRight, host.Grid.Columns[Event].DefaultCellStyle.Alignment);
                Assert.Equal(Color.FromArgb(0, 150, 0), host.Grid.GridColor);
                // The limit items are checked one at a time: checking 25 leaves 100 unchecked.
                Assert.True(Host.Item(menu, "25").Checked);
                Assert.False(Host.Item(menu, "100").Checked);
            }
        }

        [Fact]
        public void TheLayoutIsSavedOnDisposeAndRestoredOnLoad()
        {
            int[] order;
            using (Host host = new Host())
            {
                host.Grid.Columns[Event].Width = 150;
                host.Grid.Columns[Severity].DisplayIndex = 1;
                Insert(host, new TestEvent("Y", 1), new TestEvent("Z", 2));
                host.Grid.Sort(host.Grid.Columns[Event], System.ComponentModel.ListSortDirection.Ascending);
                // The list item at the AckDate index is unticked, and the check after restoring
                // expects that column hidden.
                Host.Answer(dialog => Host.Controls<CheckedListBox>(dialog).Single().SetItemChecked(AckDate, false));
                Host.Item(host.Grid.ContextMenuStrip, "Columns...").PerformClick();
                Host.AnswerColor(Color.FromArgb(0, 150, 0));
                Host.Item(host.Grid.ContextMenuStrip, "Grid Color...").PerformClick();
                Host.Item(host.Grid.ContextMenuStrip, "Center").PerformClick();
                Host.Item(host.Grid.ContextMenuStrip, "25").PerformClick();
                order = DisplayOrder(host);
                // The saved order has to differ from the default 0 to 7, or the restore check
                // below would prove nothing.
                Assert.NotEqual(Enumerable.Range(0, 8), order);
            }
            // Host(false) keeps the settings saved by the first form.
            using (Host host = new Host(false))
            {
                Insert(host, new TestEvent("A", 1), new TestEvent("B", 2));

                Assert.Equal(150, host.Grid.Columns[Event].Width);
                Assert.Equal(order, DisplayOrder(host));
                Assert.False(host.Grid.Columns[AckDate].Visible);
                Assert.Equal(Color.FromArgb(0, 150, 0), host.Grid.GridColor);
                Assert.Equal(DataGridViewContentAlignment.MiddleCenter, host.Grid.Columns[Event].DefaultCellStyle.Alignment);
                Assert.True(Host.Item(host.Grid.ContextMenuStrip, "25").Checked);
                // A before B shows the ascending sort by event text was restored, since by time
                // the newer B would come first.
                Assert.Equal(new[] { "A", "B" }, Texts(host));
            }
        }

        [Fact]
        public void ThePurgeTimerDeletesTheImagesThatNoRowReferences()
        {
            using (Host host = new Host())
            {
                Directory.CreateDirectory(BinaryDatabase.Folder);
                foreach (string name in new[] { "kept.png", "also kept.png", "dropped.png" })
                {
                    File.WriteAllText(Path.Combine(BinaryDatabase.Folder, name), name);
                }
                // Two rows share kept.png, and the third delays each read of its image name by 300
                // ms.
                Insert(host, new TestEvent("Kept", 1) { BDEImageFileName = "kept.png" },
                             new TestEvent("Also kept", 2) { BDEImageFileName = "also kept.png" },
                             new TestEvent("Kept again", 3) { BDEImageFileName = "kept.png", ReadMilliseconds = 300 });

                // The example started the hourly timer: it is made to fire now.
                System.Threading.Timer timer = (System.Threading.Timer)typeof(EventDataGridView)
                    .GetField("purgeTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host.EventList);
                // A due time of 0 with an infinite period fires the callback once, right away.
                timer.Change(0, Timeout.Infinite);
                // The list is cleared while the timer reads the first row's image name.
                Thread.Sleep(100);
                // The list is cleared while a read is still delayed; the assertion below expects
                // only dropped.png deleted and both referenced files kept.
                host.EventList.Clear();
                // The result is not asserted here, because the directory check below decides.
                Host.WaitFor(() => !File.Exists(Path.Combine(BinaryDatabase.Folder, "dropped.png")), 2000);

                // The names are ordered before comparing, since Directory.GetFiles does not
                // guarantee an order.
                Assert.Equal(new[] { "also kept.png", "kept.png" },
                             Directory.GetFiles(BinaryDatabase.Folder).Select(Path.GetFileName).OrderBy(name => name));
            }
        }

        [Fact]
        public void TheDisplayedRecordsLimitDropsTheOldestRowsAndKeepsTheAlarmCount()
        {
            using (Host host = new Host())
            {
                Host.Item(host.Grid.ContextMenuStrip, "25").PerformClick();
                // Events 0 to 24 at minutes 0 to 24 fill the grid newest first, so row 24 holds
                // Event 0.
                Insert(host, Enumerable.Range(0, 25).Select(minute => new TestEvent("Event " + minute, minute)).ToArray());
                // Event 0, the oldest, is acknowledged, which leaves 24 alarms.
                host.EventList.AcknowledgeEvent((IEvent)host.Grid.Rows[24].Tag);

                // Event 25 makes 26 rows, over the limit, and the oldest, the acknowledged Event
                // 0, is dropped: 24 + 1 = 25 alarms.
                Insert(host, new TestEvent("Event 25", 25));
                Assert.Equal(25, host.EventList.AlarmRecordCount);
                // Event 26 raises the alarm count to 26, and dropping Event 1, an alarm, brings it
                // back to 25.
                Insert(host, new TestEvent("Event 26", 26));

                Assert.Equal(25, host.EventList.Count);
                Assert.Equal("Event 26", Texts(host).First());
                // Events 0 and 1 are gone, so Event 2 is the last row.
                Assert.Equal("Event 2", Texts(host).Last());
                Assert.Equal(25, host.EventList.AlarmRecordCount);
            }
        }
    }
}
