/*
 * Carries the ticket keys whose priority changed and the new priority. UpdatePriority publishes it
 * after the write, and the key set is stored as passed.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;

public sealed class TicketPriorityChangedMessage
{
    public TicketPriorityChangedMessage(
        ISet<TicketKey> ticketKeys,
        TicketPriority newPriority)
    {
        TicketKeys = ticketKeys;
        NewPriority = newPriority;
    }

    public ISet<TicketKey> TicketKeys { get; }

    public TicketPriority NewPriority { get; }
}
