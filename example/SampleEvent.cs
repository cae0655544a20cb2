/*
 * Turns one line of the events file into an IEvent for the controls. The constructor parses every
 * field at once and copies the event's image into BinaryDatabase.Folder. GetBDEImage later reads
 * the image back from that folder, so the image is found only while its file stays there.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using SelvoVan.CommonClasses;
using SelvoVan.XmlObjectInterfaceVersion1_2;

namespace SelvoVan.RetrievalControls.Example
{
    /// <summary>
    /// The example's own event, read from one line of an events file: time (ISO 8601, UTC);
    /// camera; camera name; event text; severity; object 1 type; object 2 type; image file;
    /// the object's box as x,y,width,height (empty: no object). The image is copied into the
    /// BinaryDatabase folder and read from there.
    /// </summary>
    internal class SampleEvent : IEvent
    {
        private readonly string text;

        public SampleEvent(string line, string folder)
        {
            // A line with fewer than nine fields throws at the first missing index, and a ';'
            // inside the event text shifts every later field.
            string[] fields = line.Split(';');
            // A time with no offset is taken as UTC and one with an offset is converted, so
            // 12:00+02:00 becomes 10:00 UTC.
            TimeCode = DateTime.Parse(fields[0], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            Camera = int.Parse(fields[1], CultureInfo.InvariantCulture);
            CameraName = fields[2];
            text = fields[3];
            Severity = int.Parse(fields[4], CultureInfo.InvariantCulture);
            Object1Type = fields[5];
            Object2Type = fields[6];
            if (fields[7].Length > 0)
            {
                // Only the file name is kept, so "img/a.png" is stored as "a.png", and a later
                // copy with the same name overwrites it.
                BDEImageFileName = Path.GetFileName(fields[7]);
                Directory.CreateDirectory(BinaryDatabase.Folder);
                File.Copy(Path.Combine(folder, fields[7]), Path.Combine(BinaryDatabase.Folder, BDEImageFileName), true);
            }
            // An empty box field leaves Object1 null.
            if (fields[8].Length > 0)
            {
                // The field needs four comma-separated integers; "10,20,30,40" gives X 10, Y 20,
                // Width 30, Height 40.
                string[] box = fields[8].Split(',');
                Object1 = new EventObject(new BoundingBox {
                    X = int.Parse(box[0], CultureInfo.InvariantCulture),
                    Y = int.Parse(box[1], CultureInfo.InvariantCulture),
                    Width = int.Parse(box[2], CultureInfo.InvariantCulture),
                    Height = int.Parse(box[3], CultureInfo.InvariantCulture) });
            }
        }

        public DateTime TimeCode { get; private set; }
        /// <summary>
        /// Left at its default, DateTime.MinValue, until a control sets it on acknowledgement.
        /// </summary>
        public DateTime AcknowledgedTimeCode { get; set; }
        public int Camera { get; private set; }
        public string CameraName { get; private set; }
        public int Severity { get; private set; }
        public string Object1Type { get; private set; }
        public string Object2Type { get; private set; }
        public string BDEImageFileName { get; private set; }
        public EventObject Object1 { get; private set; }

        public Image GetBDEImage()
        {
            string path = BDEImageFileName == null ? null : Path.Combine(BinaryDatabase.Folder, BDEImageFileName);
            if (path == null || !File.Exists(path))
            {
                return null;
            }
            // ReadAllBytes closes the file, so PurgeFiles can delete it. The MemoryStream is left
            // open because a GDI+ Image needs its stream for as long as it lives.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }

        public override string ToString()
        {
            return text;
        }
    }
}
