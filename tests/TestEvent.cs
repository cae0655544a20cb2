/*
 * Implements IEvent for the tests. Camera, severity and object types are fixed, and time, camera
 * number and camera name come from one minute value. ToString returns the given text, which
 * identifies rows and labels. Reading BDEImageFileName sleeps ReadMilliseconds first, so a test
 * can make that read slow.
 */
using System;
using System.Drawing;
using SelvoVan.XmlObjectInterfaceVersion1_2;

namespace SelvoVan.RetrievalControls.Tests
{
    /// <summary>The tests' own event, as a host hands one in.</summary>
    internal class TestEvent : IEvent
    {
        private readonly string text;

        public TestEvent(string text, int minute, Image image = null)
        {
            this.text = text;
            // The minute is the ordering key, a larger minute meaning a newer event, and it has to
            // be 0 to 59 or the DateTime constructor throws.
            TimeCode = new DateTime(2026, 12, 14, 8, minute, 0, DateTimeKind.Utc);
            Camera = minute;
            CameraName = "Camera " + minute;
            Severity = 2;
            Object1Type = "Person";
            Object2Type = "Vehicle";
            // Image may be null, and GetBDEImage then returns null, as for an event without a
            // picture.
            Image = image;
        }

        public Image Image;
        public DateTime TimeCode { get; set; }
        public DateTime AcknowledgedTimeCode { get; set; }
        public int Camera { get; set; }
        public string CameraName { get; set; }
        public int Severity { get; set; }
        public string Object1Type { get; set; }
        public string Object2Type { get; set; }
        public string BDEImageFileName
        {
            // The delay runs on every read, on whichever thread reads.
            get { System.Threading.Thread.Sleep(ReadMilliseconds); return bdeImageFileName; }
            set { bdeImageFileName = value; }
        }
        private string bdeImageFileName;
        /// <summary>How long a read of BDEImageFileName takes.</summary>
        public int ReadMilliseconds;
        public EventObject Object1 { get; set; }

        public Image GetBDEImage()
        {
            return Image;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
