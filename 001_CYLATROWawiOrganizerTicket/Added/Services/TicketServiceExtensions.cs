using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    /// <summary>The ticket service as the screens call it: with the signed-in user's account.</summary>
    internal static class TicketServiceExtensions
    {
        internal static ISet<TicketAggregate> GetTickets(this TicketService ticketService, ISet<TicketKey> ticketKeys, IUserAccount user,
            IAnhangWhitelistAggregate anhangWhitelistAggregate) =>
            ticketService.GetTickets(ticketKeys, user.BenutzerKey, anhangWhitelistAggregate);
    }
}
