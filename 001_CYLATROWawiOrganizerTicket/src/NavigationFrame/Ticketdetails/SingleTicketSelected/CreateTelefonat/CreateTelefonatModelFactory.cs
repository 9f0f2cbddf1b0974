/*
 * Builds a CreateTelefonatModel from a UI ticket by copying only its Key.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat
{
    internal static class CreateTelefonatModelFactory
    {
        internal static CreateTelefonatModel CreateFrom(TicketForUi ticket) => new(ticket.Key);
    }
}
