/*
 * Message published on the hub after ticket priorities change. It carries the affected ticket keys
 * and the priority that was set. The key set is stored as passed, so subscribers see the same set
 * instance the publisher built.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    public sealed class TicketPriorityChangedMessage
    {
        public TicketPriorityChangedMessage(ISet<TicketKey> ticketKeys, TicketPriority newPriority)
        {
            TicketKeys = ticketKeys;
            NewPriority = newPriority;
        }

        public ISet<TicketKey> TicketKeys { get; }

        public TicketPriority NewPriority { get; }
    }
}
