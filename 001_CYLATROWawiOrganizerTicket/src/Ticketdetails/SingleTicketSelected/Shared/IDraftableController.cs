/*
 * Contract for a controller that can discard the draft it currently holds.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.Shared
{
    internal interface IDraftableController
    {
        void DropCurrentDraft();
    }
}
