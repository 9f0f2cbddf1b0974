/*
 * Opens a Vorgang from a hyperlink in a DevExpress rich-edit document.
 */
using DevExpress.XtraRichEdit.API.Native;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
 public interface ICanOpenVorgangController
 {
  void Open(Hyperlink parameterHyperlink);
 }
}
