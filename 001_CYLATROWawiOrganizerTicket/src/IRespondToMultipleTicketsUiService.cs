/*
 * Declares one operation that acts on a set of selected ticket keys to respond to them.
 */
namespace CYLATRO.Wawi.Organizer.Ticket
{
    using System.Collections.Generic;
    using CYLATRO.Data.Contracts.Keys.Ticketsystem;

    public interface IRespondToMultipleTicketsUiService
    {
        void RespondToSelectedTickets(ISet<TicketKey> selectedTickets);
    }
}
