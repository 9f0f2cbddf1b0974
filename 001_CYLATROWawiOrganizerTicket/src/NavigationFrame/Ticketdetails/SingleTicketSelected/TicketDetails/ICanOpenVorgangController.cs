/*
 * Declares an Open operation that receives a hyperlink from a DevExpress rich-edit document.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails
{
    using DevExpress.XtraRichEdit.API.Native;

    public interface ICanOpenVorgangController
    {
        void Open(Hyperlink parameterHyperlink);
    }
}
