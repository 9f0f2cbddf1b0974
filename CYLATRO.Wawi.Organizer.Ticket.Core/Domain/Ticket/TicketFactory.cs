using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>Builds the messages that are added to a ticket before it is saved with <see cref="ITicketService.EditTickets"/>.</summary>
    public static class TicketFactory
    {
        /// <summary>
        /// A message as Ticketsystem.tNachricht stores it: text, addresses, mailboxes, direction, subject, writer and date
        /// (<paramref name="createdAt"/> when given). The other values have no place in a stored message and are not kept.
        /// </summary>
        public static Message CreateMessage(TicketItemKey messageItemKey, string content, string markdownContent, ChangeTrackingCollection<MessageAttachment> attachments,
            bool internalNote, DateTime creationDate, ResponseChannel responseChannel, List<ResponseChannel> ccChannels, List<ResponseChannel> bccChannels,
            MessageDirection direction, MessageSubject subject, User creator, DateTime? createdAt, DateTime? removedAt, EmailEingangskanalKey emailIncomingChannel,
            AusgangskanalKey outputChannelKey) =>
            new Message
            {
                Key = messageItemKey,
                PlainTextContent = content,
                CreationDate = createdAt ?? creationDate,
                Direction = direction,
                Subject = subject,
                Creator = creator,
                Empfaenger = responseChannel is null ? Array.Empty<ResponseChannel>() : new[] { responseChannel },
                Cc = ccChannels ?? new List<ResponseChannel>(),
                EmailEingangskanalKey = emailIncomingChannel,
                EmailAusgangskanalKey = outputChannelKey,
            };
    }
}
