/*
 * Declares a handler signature taking a sender and EventObjectEventArgs.
 */
using SelvoVan.XmlObjectInterfaceVersion1_2;

namespace SelvoVan.RetrievalControls
{
    public delegate void OnItemAcknowledged(object sender, EventObjectEventArgs e);
}
