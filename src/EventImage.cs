/*
 * Shows an event's image in a picture box under a text label, scaled to fit, with the event's
 * bounding box drawn over it. SetEvent fills in the image, label text and box from an IEvent,
 * moving to the UI thread first when it is called from another thread. Painting is done by hand in
 * the picture box's Paint handler: the background is filled, the image is drawn with the
 * colour-order attributes chosen by ImageFormat, and the box is scaled by the same stretch factor
 * as the image so the two line up. GetCompleteImageStream produces the same overlay at full size
 * as a JPEG, without needing a control.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SelvoVan.XmlObjectInterfaceVersion1_2;
using SelvoVan.CommonClasses;
using System.Diagnostics;

namespace SelvoVan.RetrievalControls {
    public partial class EventImage : UserControl {
        /// <summary>
        /// Held in image pixel coordinates and scaled to the control only while painting; an empty
        /// rectangle means no box is drawn.
        /// </summary>
        private Rectangle boundingBox = Rectangle.Empty;
        private RGBColorOrder imageFormat;
        private Color boxForeColor = Color.Red;
        private Color boxBackColor = Color.Pink;
        private delegate void SetEventDelegate(IEvent iEvent);

        /// <summary>
        /// Width of the inner box line; the outline under it is two pixels wider, so the back
        /// colour shows one pixel on each side.
        /// </summary>
        private static int boxPenWidth = 1;

        public EventImage() {
            InitializeComponent();
            // These three styles make the control paint only in its own paint handlers and into an
            // off-screen buffer, which avoids flicker when the image is redrawn.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void SetEvent(IEvent iEvent) {
            // Windows Forms controls may only be changed on the thread that created them; other
            // threads go through Invoke below, which blocks until the call has run on that thread.
            if (!InvokeRequired) {
                // Clearing first means no box or image from the previous event stays on screen if
                // the new event has none.
                BoundingBox = Rectangle.Empty;
                Image = null;
                if (iEvent != null) {
                    Image bdeImage = iEvent.GetBDEImage();
                    if (bdeImage != null) {
                        LabelVisible = true;
                        // Without a first object the box stays empty, and only the image and label
                        // are shown.
                        if (iEvent.Object1 != null)
                            BoundingBox = iEvent.Object1.BoundingBox.GetRectangle();
                        // Image is set after BoundingBox, so the repaint the picture box starts
                        // for a new image already sees the new box.
                        Image = bdeImage;
                        Text = iEvent.ToString();
                        return;
                    }
                }
                // Reached for a null event or for one without an image; the control is cleared and
                // the label is hidden.
                Trace.WriteLine((iEvent == null) ? "iEvent is null" : "GetBDEImage() returned null");
                LabelVisible = false;
                Text = string.Empty;
                Image = null;
                BoundingBox = Rectangle.Empty;
            }
            else {
                Invoke(new SetEventDelegate(SetEvent), iEvent);
            }
        }

        private void SetImageFormat(float namespaceVersion) {
            imageFormat = RGBColorOrder.RGB;
        }

        /// <summary>
        /// The control's Text is the label's text, so setting it changes what the label shows.
        /// </summary>
        public override string Text {
            get { return eventImageAlarmLabel.Text; }
            set { eventImageAlarmLabel.Text = value; }
        }

        public bool LabelVisible {
            get { return eventImageAlarmLabel.Visible; }
            set { eventImageAlarmLabel.Visible = value; }
        }

        public Image Image {
            get { return pictureBox.Image; }
            set { pictureBox.Image = value; }
        }

        public PictureBoxSizeMode SizeMode {
            get { return pictureBox.SizeMode; }
            set { pictureBox.SizeMode = value; }
        }

        public RGBColorOrder ImageFormat {
            get { return imageFormat; }
            set { imageFormat = value; }
        }

        /// <summary>
        /// Setting this alone does not repaint; call Invalidate or set Image afterwards to see the
        /// change.
        /// </summary>
        public Rectangle BoundingBox {
            get { return boundingBox; }
            set { boundingBox = value; }
        }

        public void StartFlashingLabel() {
            eventImageAlarmLabel.StartFlashing();
        }

        /// <summary>
        /// Runs after the picture box's own drawing and paints over it: the background first to
        /// wipe it, then the image, then the box on top.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e) {
            DrawBackgroundRectangle(e.Graphics);
            DrawImage(e.Graphics);
            DrawBoundingBox(e.Graphics);
        }

        /// <summary>
        /// Works on a full-size copy of the image, so the box is drawn at its unscaled coordinates
        /// and no colour-order attributes are applied.
        /// </summary>
        public static void GetCompleteImageStream(MemoryStream memoryStream, Image image, Rectangle boundingBox, Color boxForeColor, Color boxBackColor) {
            Bitmap bitmap = new Bitmap(image);
            Graphics graphics = Graphics.FromImage(bitmap);
            DrawBoundingBox(graphics, boundingBox, boxForeColor, boxBackColor, boxPenWidth);
            bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
            graphics.Dispose();
            bitmap.Dispose();
        }

        private void DrawBackgroundRectangle(Graphics graphics) {
            SolidBrush brush = new SolidBrush(pictureBox.BackColor);
            graphics.FillRectangle(brush, 0, 0, pictureBox.Size.Width, pictureBox.Size.Height);
            brush.Dispose();
        }

        private void DrawImage(Graphics graphics) {
            ImageAttributes attributes = null;
            // Any value other than BGR is drawn as RGB.
            switch (imageFormat) {
                case RGBColorOrder.RGB:
                    attributes = SelvoVan.CommonClasses.ImageConverter.RGBImageAttributes;
                    break;
                case RGBColorOrder.BGR:
                    attributes = SelvoVan.CommonClasses.ImageConverter.BGRImageAttributes;
                    break;
                default:
                    attributes = SelvoVan.CommonClasses.ImageConverter.RGBImageAttributes;
                    break;
            }
            Size pictureBoxSizeAdjustedForAspectRatio = GetAdjustedSize();
            if (pictureBox.Image != null) {
                // The image is drawn at the top-left corner at the adjusted size, so with
                // StretchImage it keeps its aspect ratio and any spare width or height stays in
                // the back colour.
                graphics.DrawImage(pictureBox.Image, new Rectangle(new Point(0, 0), pictureBoxSizeAdjustedForAspectRatio), 0, 0, pictureBox.Image.Width, pictureBox.Image.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        private Size GetAdjustedSize() {
            if (pictureBox.Image != null)
                return GetAdjustedSize(pictureBox.Image.Size, pictureBox.Bounds.Size);
            else
                return pictureBox.Bounds.Size;
        }

        /// <summary>
        /// For example, a 640x480 image in a 150x131 picture box gets a factor of 0.234375 and is
        /// drawn at 150x112.
        /// </summary>
        private Size GetAdjustedSize(Size image, Size control) {
            float stretchFactor = GetStretchFactor(image, control);
            return new Size((int)(image.Width * stretchFactor), (int)(image.Height * stretchFactor));
        }

        private void DrawBoundingBox(Graphics graphics) {
            if (!boundingBox.IsEmpty) {
                float stretchFactor = GetStretchFactor();
                // Scaled by the image's stretch factor and truncated: with a factor of 0.234375, a
                // box at (320, 240) sized 64x48 becomes (75, 56) sized 15x11.
                Rectangle adjustedBoundingBox = new Rectangle((int)(boundingBox.X * stretchFactor), (int)(boundingBox.Y * stretchFactor), (int)(boundingBox.Width * stretchFactor), (int)(boundingBox.Height * stretchFactor));
                // The wider back-colour pen is drawn first and the narrow fore-colour pen over it,
                // so the fore-colour line has a back-colour edge on each side.
                Pen pen = new Pen(boxBackColor, boxPenWidth + 2);
                graphics.DrawRectangle(pen, adjustedBoundingBox);
                pen.Dispose();
                pen = new Pen(boxForeColor, boxPenWidth);
                graphics.DrawRectangle(pen, adjustedBoundingBox);
                pen.Dispose();
            } 
        }

        private static void DrawBoundingBox(Graphics graphics, Rectangle boundingBox, Color boxForeColor, Color boxBackColor, int boxPenWidth) {
            if (!boundingBox.IsEmpty) {
                Pen pen = new Pen(boxBackColor, boxPenWidth + 2);
                graphics.DrawRectangle(pen, boundingBox);
                pen.Dispose();
                pen = new Pen(boxForeColor, boxPenWidth);
                graphics.DrawRectangle(pen, boundingBox);
                pen.Dispose();
            }
        }

        public Color BoxForeColor {
            get { return boxForeColor; }
            set { boxForeColor = value; }
        }

        public Color BoxBackColor {
            get { return boxBackColor; }
            set { boxBackColor = value; }
        }

        private float GetStretchFactor() {
            if (pictureBox.Image != null) 
                return GetStretchFactor(pictureBox.Image.Size, pictureBox.Bounds.Size);
            else
                return 1;
        }

        private float GetStretchFactor(Size image, Size control) {
            // Only StretchImage scales; the smaller of the width and height ratios is used so the
            // whole image fits inside the control.
            if (pictureBox.SizeMode == PictureBoxSizeMode.StretchImage) {
                float widthStretchFactor = (float)control.Width / image.Width;
                float heightStretchFactor = (float)control.Height / image.Height;
                return Math.Min(widthStretchFactor, heightStretchFactor);
            }
            else
                return 1;
        }

        /// <summary>
        /// The stretch factor depends on the picture box's size, so a resize has to redraw both the
        /// image and the box.
        /// </summary>
        private void pictureBox_SizeChanged(object sender, EventArgs e) {
            Invalidate(true);
        }

        private void EventImage_Paint(object sender, PaintEventArgs e) {
            // Repainting the control also repaints the picture box, which holds all of the custom
            // drawing.
            pictureBox.Invalidate();
        }
    }
}
