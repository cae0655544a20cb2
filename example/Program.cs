using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SelvoVan.RetrievalControls.Example
{
    /// <summary>
    /// The library's example host: one form with the event list, the alarm details and the event
    /// picture, joined as a host joins them, fed with the events of the file named on the command
    /// line.
    /// </summary>
    public static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example.exe EVENTS_FILE");
                Environment.Exit(2);
            }
            Application.EnableVisualStyles();
            using (Form form = CreateForm(args[0]))
            {
                Application.Run(form);
            }
        }

        public static Form CreateForm(string eventsFile)
        {
            Form form = new Form { Text = "Events", ClientSize = new Size(900, 560) };
            EventDataGridView eventList = new EventDataGridView { Name = "eventList", Dock = DockStyle.Top, Height = 240 };
            // The alarm details size themselves, so they sit undocked in a column of their width.
            AlarmDetails alarmDetails = new AlarmDetails { Name = "alarmDetails", Anchor = AnchorStyles.Top | AnchorStyles.Left };
            EventImage eventImage = new EventImage { Name = "eventImage", Dock = DockStyle.Fill };
            TableLayoutPanel details = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            details.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            details.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            details.Controls.Add(alarmDetails, 0, 0);
            details.Controls.Add(eventImage, 1, 0);
            form.Controls.Add(details);
            form.Controls.Add(eventList);

            eventList.OnSelectedIndexChanged += (sender, e) =>
            {
                alarmDetails.SetEvent(e.IEvent);
                eventImage.SetEvent(e.IEvent);
                eventImage.StartFlashingLabel();
            };
            eventList.OnItemAcknowledged += (sender, e) => alarmDetails.UpdateAcknowledgementTime(e.IEvent);
            eventList.InitializeBdePurgeTimer();

            // The controls build their grids on Load, so the events go in once the form is shown.
            form.Shown += (sender, e) =>
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(eventsFile));
                foreach (string line in File.ReadAllLines(eventsFile))
                {
                    if (line.Trim().Length > 0)
                    {
                        eventList.Insert(0, new SampleEvent(line, folder));
                    }
                }
            };
            return form;
        }
    }
}
