/*
 * Holds only the key of the ticket a note is written for; the factory builds it from a TicketForUi
 * by copying its Key.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateNote
{
    internal sealed class CreateNoteModel
    {
        public CreateNoteModel(TicketKey key)
        {
            Key = key;
        }

        public TicketKey Key { get; }
    }

    internal static class CreateNoteModelFactory
    {
        internal static CreateNoteModel CreateFrom(TicketForUi currentSelectedTicket)
        {
            return new CreateNoteModel(currentSelectedTicket.Key);
        }
    }
}
