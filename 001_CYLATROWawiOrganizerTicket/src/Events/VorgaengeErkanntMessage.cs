/*
 * Takes a concrete HashSet of ticket item keys but exposes it only through the ISet interface.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;

public class VorgaengeErkanntMessage
{
    public VorgaengeErkanntMessage(HashSet<TicketItemKey> updatedMessages)
    {
        UpdatedMessages = updatedMessages;
    }

    public ISet<TicketItemKey> UpdatedMessages { get; }
}
