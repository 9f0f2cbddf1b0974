/*
 * Message reporting that a set of tickets now has one status, given both as a key and as a name.
 * The constructor parameter named ticket fills TicketKeys, and that set is kept as passed.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Messages
{
    internal sealed class TicketStatusChangedMessage
    {
        public TicketStatusChangedMessage(ISet<TicketKey> ticket, StatusKey statusKey, string statusName)
        {
            TicketKeys = ticket;
            StatusKey = statusKey;
            StatusName = statusName;
        }

        public ISet<TicketKey> TicketKeys { get; }
        public StatusKey StatusKey { get; }
        public string StatusName { get; }
    }
}
