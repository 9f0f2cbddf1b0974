/*
 * Holds the set of ticket keys currently selected; the set is stored as given, not copied.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView
{
    internal sealed class MultipleTicketsSelectedModel
    {
        public MultipleTicketsSelectedModel(ISet<TicketKey> keys)
        {
            Keys = keys;
        }
        public ISet<TicketKey> Keys { get; }
    }
}
