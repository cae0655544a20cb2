/*
 * Tests the event picture control through a Host form. Events are handed in with SetEvent, the
 * picture box is painted onto an off-screen bitmap by calling its protected OnPaint, and pixels of
 * that bitmap are compared with the expected image, box and background colours. The helpers build
 * solid-colour bitmaps and a 200 by 100 event whose object box sits at 20,10 and measures 40 by
 * 20, so expected pixel positions can be scaled from those numbers. Other tests drive the alarm
 * label through its context menu, then check flashing, colours, font and flashing times, including
 * in a second Host created without wiping settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelvoVan.CommonClasses;
using SelvoVan.XmlObjectInterfaceVersion1_2;
using Xunit;

namespace SelvoVan.RetrievalControls.Tests
{
    /// <summary>The event picture and its alarm label.</summary>
    public class EventImageTests
    {
        private static Bitmap Filled(int width, int height, Color color)
        {
            // The bitmap is returned undisposed and the caller owns it; WithImage hands it to the
            // event, which keeps it as its image.
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // Clear fills every pixel, so any pixel of the result reads back exactly as color,
                // which the exact pixel assertions rely on.
                graphics.Clear(color);
            }
            return bitmap;
        }

        private static TestEvent WithImage(Color color)
        {
            // The box lies inside the 200 by 100 image, with its left edge at x 20 and its top
            // edge at y 10, the two edges the drawing test samples.
            return new TestEvent("Person at the gate", 1, Filled(200, 100, color))
            {
                Object1 = new EventObject(new BoundingBox { X = 20, Y = 10, Width = 40, Height = 20 })
            };
        }

        /// <summary>The picture as it paints itself.</summary>
        private static Bitmap Paint(Host host)
        {
            // The canvas has the picture box's size, so painted coordinates map one to one onto
            // GetPixel positions.
            Bitmap canvas = new Bitmap(host.Picture.Width, host.Picture.Height);
            using (Graphics graphics = Graphics.FromImage(canvas))
            {
                // OnPaint is protected, so it is invoked by reflection through Host.Call, and
                // painting into this Graphics avoids reading the screen.
                Host.Call(host.Picture, "OnPaint", new PaintEventArgs(graphics, host.Picture.ClientRectangle));
            }
            return canvas;
        }

        [Fact]
        public void SetEventFromAnotherThreadDrawsTheImageToFitWithItsBoxAndText()
        {
            using (Host host = new Host())
            {
                // The call comes from a thread-pool thread, off the UI thread; WaitFor keeps
                // pumping messages on the test thread meanwhile, so any work posted to the UI
                // thread can run before the task is judged complete.
                Task setEvent = Task.Run(() => host.EventImage.SetEvent(WithImage(Color.Lime)));
                Assert.True(Host.WaitFor(() => setEvent.IsCompleted, 5000));

                Bitmap canvas = Paint(host);
                // The image is expected to be scaled uniformly to fit from the top-left corner:
                // for a 300 by 120 picture the factor is min(1.5, 1.2) = 1.2, so the drawn image
                // is 240 by 120.
                float factor = Math.Min(host.Picture.Width / 200f, host.Picture.Height / 100f);
                int width = (int)(200 * factor), height = (int)(100 * factor);
                // A pixel just inside the far corner of the scaled image must still be image
                // colour, which shows the image fills the whole fitted size.
                Assert.Equal(Color.Lime.ToArgb(), canvas.GetPixel(width - 2, height - 2).ToArgb());
                // Whichever side has spare room is sampled one pixel beyond the image; with 240 by
                // 120 inside 300 by 120, the point is (241, 1).
                Point outside = width < canvas.Width - 2 ? new Point(width + 1, 1) : new Point(1, height + 1);
                Assert.Equal(host.Picture.BackColor.ToArgb(), canvas.GetPixel(outside.X, outside.Y).ToArgb());
                // This is the midpoint of the box's left edge, scaled: for factor 1.2 it is x 24
                // and y 12 + 24 / 2 = 24, which must be red.
                Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel((int)(20 * factor), (int)(10 * factor) + (int)(20 * factor) / 2).ToArgb());
                // This is the midpoint of the box's top edge: for factor 1.2 it is x 24 + 48 / 2 =
                // 48 at y 12.
                Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel((int)(20 * factor) + (int)(40 * factor) / 2, (int)(10 * factor)).ToArgb());
                Assert.True(host.EventImage.LabelVisible);
                // The label text is expected to be the event's ToString, which TestEvent returns
                // as its text.
                Assert.Equal("Person at the gate", host.Label.Text);
            }
        }

        [Fact]
        public void AnEventWithoutImageOrNullHidesTheLabelAndClearsThePicture()
        {
            using (Host host = new Host())
            {
                host.EventImage.SetEvent(WithImage(Color.Lime));
                // An event whose GetBDEImage returns null must clear the image and box and hide
                // the label, even straight after an event with an image.
                host.EventImage.SetEvent(new TestEvent("No image", 2));
                Assert.False(host.EventImage.LabelVisible);
                Assert.Null(host.EventImage.Image);
                Assert.Equal(Rectangle.Empty, host.EventImage.BoundingBox);

                host.EventImage.SetEvent(WithImage(Color.Lime));
                // Null is accepted too, and it also empties the label text.
                host.EventImage.SetEvent(null);
                Assert.False(host.EventImage.LabelVisible);
                Assert.Equal("", host.Label.Text);
                Assert.Null(host.EventImage.Image);
            }
        }

        [Fact]
        public void BgrSwapsRedAndBlueWhenDrawing()
        {
            using (Host host = new Host())
            {
                host.EventImage.SetEvent(WithImage(Color.FromArgb(255, 0, 0)));
                // Pixel (2, 2) lies inside the image at any fit, so it reads the image colour; the
                // default order draws pure red as red.
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), Paint(host).GetPixel(2, 2).ToArgb());
                // Switching to BGR takes effect on the next paint without a new SetEvent, and the
                // red channel is then drawn as blue.
                host.EventImage.ImageFormat = RGBColorOrder.BGR;
                Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), Paint(host).GetPixel(2, 2).ToArgb());
            }
        }

        [Fact]
        public void GetCompleteImageStreamAppendsAJpegWithTheBoxAtImageScale()
        {
            Bitmap image = Filled(100, 80, Color.White);
            MemoryStream stream = new MemoryStream();
            // With three bytes already in the stream, the JPEG has to be appended after them for
            // the prefix check below to pass.
            stream.Write(new byte[] { 1, 2, 3 }, 0, 3);

            EventImage.GetCompleteImageStream(stream, image, new Rectangle(10, 10, 30, 20), Color.Red, Color.Pink);

            byte[] bytes = stream.ToArray();
            Assert.Equal(new byte[] { 1, 2, 3 }, bytes.Take(3));
            // The JPEG is decoded from offset 3, past the prefix; Image.FromStream needs its
            // stream open while the bitmap is used, and this MemoryStream is left open.
            Bitmap jpeg = (Bitmap)Image.FromStream(new MemoryStream(bytes, 3, bytes.Length - 3));
            Assert.Equal(new Size(100, 80), jpeg.Size);
            // At image scale, (10, 20) lies on the box's left edge, which runs at x 10 from y 10
            // to 30; a red or pink line keeps green below 200, far under white's 255, leaving room
            // for JPEG loss.
            Assert.True(jpeg.GetPixel(10, 20).G < 200);
            // (70, 60) is outside the box, which ends at x 40 and y 30, so it stays near white
            // after compression.
            Assert.True(jpeg.GetPixel(70, 60).G > 240);
            // The source bitmap is still white at that point, so the box was not drawn onto image
            // itself.
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(10, 20).ToArgb());
        }

        /// <summary>Types the label's flashing interval (ms) and duration (s) into its menu boxes, then closes the menu.</summary>
        private static void SetFlashing(Host host, string interval, string duration)
        {
            ContextMenuStrip menu = host.Label.ContextMenuStrip;
            // The menu is shown so its items can open their drop-downs as a user would.
            menu.Show(host.Label, Point.Empty);
            foreach (var box in new[] { Tuple.Create("Milliseconds", interval), Tuple.Create("Seconds", duration) })
            {
                // Host.Item searches nested drop-downs, so the Milliseconds and Seconds items are
                // found wherever they sit in the menu.
                ToolStripMenuItem item = Host.Item(menu, box.Item1);
                item.ShowDropDown();
                // The first drop-down item of each is taken as a ToolStripTextBox, and the cast
                // throws if it is not one.
                Host.Type(((ToolStripTextBox)item.DropDownItems[0]).TextBox, box.Item2);
            }
            // Closing the menu and then pumping lets any handler reacting to the close or to the
            // typed text run before the caller continues.
            menu.Close(ToolStripDropDownCloseReason.Keyboard);
            Host.Pump();
        }

        [Fact]
        public void StartFlashingLabelAlternatesForTheDurationThenRestsOnThePrimaryColours()
        {
            using (Host host = new Host())
            {
                // An interval of 50 ms and a duration of 1 s mean one run should end well within
                // the 1300 ms pumped below.
                SetFlashing(host, "50", "1");
                int uiThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                bool offThread = false;
                // Records whether any colour change happens off the UI thread.
                host.Label.BackColorChanged += (sender, e) => offThread |= System.Threading.Thread.CurrentThread.ManagedThreadId != uiThread;
                // Flashing is started twice, so a second start after a finished run must behave
                // the same as the first.
                foreach (int start in new[] { 1, 2 })
                {
                    host.EventImage.StartFlashingLabel();
                    // The alternate state, a black background with red text, must appear within
                    // 400 ms of the start.
                    Assert.True(Host.WaitFor(() => host.Label.BackColor == Color.Black && host.Label.ForeColor == Color.Red, 400));
                    Host.Pump(1300);
                    // After the run the label must rest on a red background with black text.
                    Assert.Equal(Color.Red, host.Label.BackColor);
                    Assert.Equal(Color.Black, host.Label.ForeColor);
                }
                Assert.False(offThread);
            }
        }

        [Fact]
        public void TheLabelMenuSettingsAreAppliedSavedAndRestored()
        {
            using (Host host = new Host())
            {
                ToolStrip menu = host.Label.ContextMenuStrip;
                // AnswerColor arms a timer that answers the dialog opened by the next click, so it
                // has to be called before PerformClick.
                Host.AnswerColor(Color.FromArgb(0, 0, 200));
                Host.Item(menu, "Primary Background Color...").PerformClick();
                Host.AnswerColor(Color.FromArgb(0, 150, 0));
                Host.Item(menu, "Secondary Text Color...").PerformClick();
                Host.AnswerFontSize(14);
                Host.Item(menu, "Select Font...").PerformClick();
                // The values 100 ms and 3 s are kept and read back later from the second Host's
                // menu.
                SetFlashing(host, "100", "3");
                // Text that is no interval or duration leaves the values as they were.
                SetFlashing(host, "-5", "long");

                // The secondary text colour is not shown at rest, so the text stays black while
                // the background is the chosen blue.
                Assert.Equal(Color.FromArgb(0, 0, 200), host.Label.BackColor);
                Assert.Equal(Color.Black, host.Label.ForeColor);
                Assert.Equal(14, host.Label.Font.Size);
            }
            // Host(false) keeps the settings folder, so this form reads what the first one left
            // there.
            using (Host host = new Host(false))
            {
                ToolStrip menu = host.Label.ContextMenuStrip;
                Assert.Equal(Color.FromArgb(0, 0, 200), host.Label.BackColor);
                Assert.Equal(Color.Black, host.Label.ForeColor);
                Assert.Equal(14, host.Label.Font.Size);
                // The boxes still show 100 and 3, because the entries -5 and long were not taken.
                Assert.Equal("100", ((ToolStripTextBox)Host.Item(menu, "Milliseconds").DropDownItems[0]).Text);
                Assert.Equal("3", ((ToolStripTextBox)Host.Item(menu, "Seconds").DropDownItems[0]).Text);
                host.EventImage.StartFlashingLabel();
                // Flashing uses the saved secondary text colour, green.
                Assert.True(Host.WaitFor(() => host.Label.ForeColor == Color.FromArgb(0, 150, 0), 400));
            }
        }
    }
}
