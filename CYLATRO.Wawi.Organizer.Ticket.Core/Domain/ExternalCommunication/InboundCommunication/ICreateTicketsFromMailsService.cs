using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication
{
    /// <summary>Turns fetched mails into new tickets or into messages of the tickets they answer.</summary>
    public interface ICreateTicketsFromMailsService
    {
        /// <summary>Only mails whose uid is in <paramref name="uidsOfNotCreatedTickets"/> (not yet stored) are taken.</summary>
        CreatedAndUpdatedTickets CreateTicketsAndMessagesFromMails(IList<Email> emails, EmailEingangskanalModel model, User currentUser,
            HashSet<EmailUid> uidsOfNotCreatedTickets);
    }
}
