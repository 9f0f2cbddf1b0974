/*
 * Declares one operation that takes a set of ticket keys to respond to, with no return value.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public interface IRespondToMultipleTicketsWithUiService
    {
        void RespondToSelectedTickets(ISet<TicketKey> selectedTickets);
    }
}
