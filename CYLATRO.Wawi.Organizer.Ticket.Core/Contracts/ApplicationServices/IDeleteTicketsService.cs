using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices
{
    /// <summary>Deletes tickets for good, with their messages, notes, calls, attachments, drafts and groups.</summary>
    public interface IDeleteTicketsService
    {
        Task DeleteTicketsAsync(ISet<TicketKey> tickets, CancellationToken cancellationToken);
    }
}
