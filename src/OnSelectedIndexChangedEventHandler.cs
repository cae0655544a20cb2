using SelvoVan.XmlObjectInterfaceVersion1_2;

namespace SelvoVan.RetrievalControls
{
    /// <summary>
    /// Standard sender and arguments pattern for selection notifications.
    /// </summary>
    public delegate void OnSelectedIndexChangedEventHandler(object sender, EventObjectEventArgs e);
}
