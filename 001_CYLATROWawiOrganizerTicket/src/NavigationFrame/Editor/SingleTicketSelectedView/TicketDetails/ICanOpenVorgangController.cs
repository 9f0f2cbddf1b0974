/*
 * Contract for opening whatever a DevExpress rich-edit Hyperlink in a document refers to.
 */
using DevExpress.XtraRichEdit.API.Native;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails
{
    public interface ICanOpenVorgangController
    {
        void Open(Hyperlink parameterHyperlink);
    }
}
