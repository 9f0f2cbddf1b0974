using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication
{
    /// <summary>Stores sent answers as outgoing messages of their tickets.</summary>
    public interface IAddMessageService
    {
        /// <summary>Stores the answers in one transaction; the writer becomes the tickets' assignee, the status (if given) their status.</summary>
        IReadOnlyList<TicketItemKey> AddMessages(IReadOnlyList<TicketResponseData> messages, StatusKey statusAfterwards, BenutzerKey benutzer);
    }
}
