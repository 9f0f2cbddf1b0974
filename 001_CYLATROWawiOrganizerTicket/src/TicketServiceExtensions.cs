/*
 * Adapts the screens' signed-in IUserAccount to the ticket service's own parameters. Reads pass on
 * only the account's BenutzerKey. Creating a note or a phone call wraps the key and the display
 * name in a Core.Contracts.Shared.User as the author.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    /// <summary>The ticket service as the screens call it: with the signed-in user's account.</summary>
    internal static class TicketServiceExtensions
    {
        /// <summary>
        /// Loads several tickets as seen by the account's BenutzerKey; the whitelist aggregate is
        /// passed on unchanged.
        /// </summary>
        internal static ISet<TicketAggregate> GetTickets(this TicketService ticketService, ISet<TicketKey> ticketKeys, IUserAccount user,
            IAnhangWhitelistAggregate anhangWhitelistAggregate) =>
            ticketService.GetTickets(ticketKeys, user.BenutzerKey, anhangWhitelistAggregate);

        internal static TicketAggregate GetTicket(this TicketService ticketService, TicketKey ticketKey, IUserAccount user,
            IAnhangWhitelistAggregate anhangWhitelistAggregate) =>
            ticketService.GetTicket(ticketKey, user.BenutzerKey, anhangWhitelistAggregate);

        /// <summary>
        /// A new User is built on each call from the account's current BenutzerKey and
        /// UserDisplayName.
        /// </summary>
        internal static Note CreateNoteAndAddToTicket(this TicketService ticketService, TicketKey ticketKey, string htmlContent, IEnumerable<string> filePaths,
            IUserAccount user) =>
            ticketService.CreateNoteAndAddToTicket(ticketKey, htmlContent, filePaths, new Core.Contracts.Shared.User(user.BenutzerKey, user.UserDisplayName));

        /// <summary>
        /// Same author handling as for notes; phone number, direction, HTML and file paths go
        /// straight through.
        /// </summary>
        internal static Telefonat CreateTelefonatAndAddToTicket(this TicketService ticketService, TicketKey ticketKey, string telefonnummer, string htmlContent,
            CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations.MessageDirection direction, IEnumerable<string> filePaths, IUserAccount user) =>
            ticketService.CreateTelefonatAndAddToTicket(ticketKey, telefonnummer, htmlContent, direction, filePaths,
                new Core.Contracts.Shared.User(user.BenutzerKey, user.UserDisplayName));
    }
}
