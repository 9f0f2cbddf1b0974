/*
 * Fills an answer with its plain and HTML text, files and writer, and picks its sender address:
 * the address stored for its outgoing mailbox when that mailbox is known, else the response
 * address of its sender, else null.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication
{
    /// <summary>Completes an answer with its text (HTML and plain), files, writer and the sending mailbox's address.</summary>
    public sealed class OutgoingMessageBuilder
    {
        /// <summary>
        /// An answer without an outgoing mailbox key, or with one missing from the dictionary,
        /// falls back to its sender's response address.
        /// </summary>
        public TicketResponseData CreateMessageFrom(TicketResponseData responseData, string plainTextContent, string htmlContent, List<AttachmentFile> attachments,
            User creator, Dictionary<AusgangskanalKey, string> mailadressesOfAusgangskanaele) =>
            responseData.WithMessage(plainTextContent, htmlContent, attachments, creator,
                responseData.AusgangskanalKey is not null && mailadressesOfAusgangskanaele.TryGetValue(responseData.AusgangskanalKey, out var address)
                    ? address
                    : responseData.Absender?.ResponseAddress);
    }
}
