using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelvoVan.RetrievalControls.Example;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SelvoVan.RetrievalControls.Tests
{
    /// <summary>
    /// The example's form, shown with no events of its file, and its three controls.
    /// </summary>
    internal sealed class Host : IDisposable
    {
        public readonly Form Form;
        public readonly EventDataGridView EventList;
        public readonly AlarmDetails Details;
        public readonly EventImage EventImage;

        private static readonly string localData = Path.Combine(Path.GetTempPath(), "RetrievalControls.Tests");

        static Host()
        {
            // Settings and the image store go to a folder of the tests' own.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", localData);
        }

        /// <summary>Shows the example's form; with fresh set, no settings saved before are read.</summary>
        public Host(bool fresh = true)
        {
            if (fresh && Directory.Exists(localData))
            {
                Directory.Delete(localData, true);
            }
            Form = Program.CreateForm(Path.GetTempFileName());
            EventList = (EventDataGridView)Form.Controls.Find("eventList", true).Single();
            Details = (AlarmDetails)Form.Controls.Find("alarmDetails", true).Single();
            EventImage = (EventImage)Form.Controls.Find("eventImage", true).Single();
            Form.Show();
            Pump();
        }

        public DataGridView Grid
        {
            get { return (DataGridView)EventList.Controls[0]; }
        }

        public DataGridView DetailsGrid
        {
            get { return (DataGridView)Details.Controls[0]; }
        }

        public EventImageAlarmLabel Label
        {
            get { return EventImage.Controls.OfType<EventImageAlarmLabel>().Single(); }
        }

        public PictureBox Picture
        {
            get { return EventImage.Controls.OfType<PictureBox>().Single(); }
        }

        public static void Pump(int milliseconds = 50)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (stopwatch.ElapsedMilliseconds < milliseconds);
        }

        /// <summary>Pumps until condition holds or milliseconds have passed; returns the condition.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (!condition() && stopwatch.ElapsedMilliseconds < milliseconds)
            {
                Pump(20);
            }
            return condition();
        }

        /// <summary>A left click in the middle of a cell.</summary>
        public static void Click(DataGridView grid, int column, int row)
        {
            Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            Call(grid, "OnMouseDown", click);
            Call(grid, "OnMouseUp", click);
            Pump();
        }

        public static void Key(Control control, Keys key)
        {
            Call(control, "OnKeyDown", new KeyEventArgs(key));
            Pump();
        }

        /// <summary>The menu item of that text, in strip or in any of its drop-downs.</summary>
        public static ToolStripMenuItem Item(ToolStrip strip, string text)
        {
            foreach (ToolStripMenuItem item in strip.Items.OfType<ToolStripMenuItem>())
            {
                ToolStripMenuItem found = item.Text == text ? item : item.HasDropDownItems ? Item(item.DropDown, text) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Calls a protected method, as the control's own input handling does.</summary>
        public static void Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null, args.Select(a => a.GetType()).ToArray(), null);
            info.Invoke(target, args);
        }

        /// <summary>
        /// Answers the next dialog as a user would: fill fills it in, then its OK button is
        /// pressed.
        /// </summary>
        public static void Answer(Action<Form> fill)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                if (dialog != null)
                {
                    timer.Dispose();
                    fill(dialog);
                    Controls<Button>(dialog).First(button => button.Text == "OK").PerformClick();
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next colour dialog with color, typed into its red, green and blue boxes.</summary>
        public static void AnswerColor(Color color)
        {
            Answer(dialog =>
            {
                TextBox[] rgb = Controls<TextBox>(dialog).OrderByDescending(box => box.Left).Take(3).OrderBy(box => box.Top).ToArray();
                Type(rgb[0], color.R.ToString());
                Type(rgb[1], color.G.ToString());
                Type(rgb[2], color.B.ToString());
            });
        }

        /// <summary>Answers the next font dialog with the size typed into its size box.</summary>
        public static void AnswerFontSize(float size)
        {
            Answer(dialog => Type(Controls<TextBox>(dialog).OrderByDescending(box => box.Left).First(), size.ToString()));
        }

        /// <summary>Types text into box: a key press, then the box's new text.</summary>
        public static void Type(TextBox box, string text)
        {
            Call(box, "OnKeyPress", new KeyPressEventArgs(text[0]));
            box.Text = text;
        }

        public static IEnumerable<T> Controls<T>(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)(object)child;
                }
                foreach (T grandChild in Controls<T>(child))
                {
                    yield return grandChild;
                }
            }
        }

        public void Dispose()
        {
            Form.Dispose();
            Pump();
        }
    }
}
