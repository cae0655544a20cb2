// Stand-in for the maker's library SelvoVan.XmlObjectInterfaceVersion1_2, which can't be had:
// only the members that the controls and the example call. The host implements IEvent.
using System;
using System.Drawing;

namespace SelvoVan.XmlObjectInterfaceVersion1_2
{
    /// <summary>
    /// An alarm or event as the host hands it to the controls. ToString() gives the event text.
    /// </summary>
    public interface IEvent
    {
        /// <summary>The time of the event, in UTC.</summary>
        DateTime TimeCode { get; }

        /// <summary>DateTime.MinValue while the event is not acknowledged.</summary>
        DateTime AcknowledgedTimeCode { get; set; }

        int Camera { get; }
        string CameraName { get; }
        int Severity { get; }
        string Object1Type { get; }
        string Object2Type { get; }
        string BDEImageFileName { get; }

        /// <summary>The object the event is about, or null when there is none.</summary>
        EventObject Object1 { get; }

        /// <summary>The event's image, or null when it has none.</summary>
        Image GetBDEImage();
    }

    /// <summary>An object found in an event's image.</summary>
    public class EventObject
    {
        private BoundingBox boundingBox;

        public EventObject(BoundingBox boundingBox)
        {
            this.boundingBox = boundingBox;
        }

        public BoundingBox BoundingBox
        {
            get { return boundingBox; }
        }
    }

    /// <summary>An object's box in image pixels.</summary>
    public class BoundingBox
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public Rectangle GetRectangle()
        {
            return new Rectangle(X, Y, Width, Height);
        }
    }

    public class EventObjectEventArgs : EventArgs
    {
        private IEvent iEvent;

        public EventObjectEventArgs(IEvent iEvent)
        {
            this.iEvent = iEvent;
        }

        public IEvent IEvent
        {
            get { return iEvent; }
        }
    }
}
