/*
 * Outcome of saving message data: Success, InternalError or KeinAusgangspostfachSelektiert.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView
{
 internal enum SaveMessageDataResult
 {
  Success,
  InternalError,
  KeinAusgangspostfachSelektiert
 }
}
