/*
 * Holds only the key of the ticket a telefonat is being created for; the key cannot change after
 * construction.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat
{
    internal sealed class CreateTelefonatModel
    {
        public CreateTelefonatModel(TicketKey key)
        {
            Key = key;
        }

        public TicketKey Key { get; }
    }
}
