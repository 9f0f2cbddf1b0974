/*
 * Contract for answering several tickets with one response item and saving them; the flag chooses
 * whether a tickets-changed message is raised.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    public interface IRespondToMultipleTicketsService
    {
        Task<bool> RespondToTicketsAndSaveToDatabaseAsync(RespondToMultipleTicketsItem item, List<TicketAggregate> tickets, bool raiseTicketsChangedMessage);
    }
}
