/*
 * Outcome of saving message data, including the case where no outgoing mailbox was selected.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected
{
    internal enum SaveMessageDataResult
    {
        Success, 
        InternalError, 
        KeinAusgangspostfachSelektiert,
        ResponseFailed
    }
}
