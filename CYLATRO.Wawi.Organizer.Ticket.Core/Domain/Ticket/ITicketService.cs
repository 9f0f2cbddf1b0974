using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>Loads tickets with their messages and saves what was added to them (messages, status).</summary>
    public interface ITicketService
    {
        ISet<TicketAggregate> GetTickets(IEnumerable<TicketKey> ticketKeys, BenutzerKey benutzer);

        void EditTickets(IEnumerable<TicketAggregate> tickets, BenutzerKey benutzer);
    }
}
