/*
 * Lists three outcomes of saving message data, one of which is success.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected
{
    internal enum SaveMessageDataResult
    {
        Success,
        InternalError,
        KeinAusgangspostfachSelektiert,
    }
}
