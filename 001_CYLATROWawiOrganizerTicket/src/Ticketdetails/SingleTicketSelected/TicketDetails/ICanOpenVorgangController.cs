/*
 * Contract for opening a Vorgang from a DevExpress rich-edit hyperlink.
 */
using DevExpress.XtraRichEdit.API.Native;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    public interface ICanOpenVorgangController
    {
        void Open(Hyperlink parameterHyperlink);
    }
}
