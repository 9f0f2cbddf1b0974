using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices
{
    /// <summary>Moves tickets into the paper bin and back; a ticket in the paper bin is kept until it is deleted.</summary>
    public interface ITicketPaperbinService
    {
        Task MoveTicketsToPaperbinAsync(ISet<TicketKey> tickets);

        Task MoveTicketsOutOfPaperbinAsync(ISet<TicketKey> tickets);
    }
}
