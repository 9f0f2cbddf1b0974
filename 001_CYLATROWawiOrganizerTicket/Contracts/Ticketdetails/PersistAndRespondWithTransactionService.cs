using System.IO;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket
{
    /// <summary>
    /// Sends answers by mail through their outgoing mailbox and stores every answer that went out as a message of its ticket, all stored
    /// answers in one transaction (<see cref="IAddMessageService"/>). An answer whose mail fails is not stored.
    /// </summary>
    public sealed class PersistAndRespondWithTransactionService
    {
        private readonly IAddMessageService _addMessageService;
        private readonly OutgoingMessageBuilder _outgoingMessageBuilder = new();

        public PersistAndRespondWithTransactionService(IAddMessageService addMessageService, IRespondToMultipleTicketsService respondToMultipleTicketsService)
        {
            _addMessageService = addMessageService;
        }

        /// <summary>Creates the mailer of a mailbox; replaced in tests.</summary>
        internal Func<PostfachOptions, Mailer> MailerFactory { get; set; } = options => new Mailer(options);

        /// <summary>Sends one answer and stores it; false when the mail could not be sent.</summary>
        public async Task<bool> SendSingleMessageAndSaveToDatabaseAsync(TicketResponseData responseData, string plainTextContent, string htmlContent,
            List<AttachmentFile> attachments, HashSet<TicketKey> ticketKeys, Dictionary<AusgangskanalKey, string> mailadressesOfAusgangskanaele,
            (IList<EmailEingangskanalModel> Eingangskanaele, IList<EmailAusgangskanalModel> Ausgangskanaele) channels, User user)
        {
            var message = _outgoingMessageBuilder.CreateMessageFrom(responseData, plainTextContent, htmlContent, attachments, user, mailadressesOfAusgangskanaele);
            var (sent, _) = await SendAndSaveAsync(new List<TicketResponseData> { message }, null, channels.Ausgangskanaele, user.Key).ConfigureAwait(false);
            return sent;
        }

        /// <summary>Sends the answers and stores those sent; true when all went out. The status (if given) is set on the answered tickets.</summary>
        public Task<(bool SentSuccessfully, IReadOnlyList<TicketKey> FailedTickets)> SendMultipleMessagesAndSaveToDatabaseAsync(IStatusAggregate statusToUpdateTo,
            List<TicketResponseData> messages, ISet<TicketAggregate> tickets,
            (IList<EmailEingangskanalModel> Eingangskanaele, IList<EmailAusgangskanalModel> Ausgangskanaele) channels, BenutzerKey benutzer) =>
            SendAndSaveAsync(messages.Where(m => tickets.Any(t => t.Key == m.TicketKey)).ToList(), statusToUpdateTo?.StatusKey, channels.Ausgangskanaele, benutzer);

        private async Task<(bool, IReadOnlyList<TicketKey>)> SendAndSaveAsync(List<TicketResponseData> messages, StatusKey statusAfterwards,
            IList<EmailAusgangskanalModel> ausgangskanaele, BenutzerKey benutzer)
        {
            var sent = new List<TicketResponseData>();
            var failed = new List<TicketKey>();
            foreach (var message in messages)
            {
                try
                {
                    await SendAsync(message, ausgangskanaele).ConfigureAwait(false);
                    sent.Add(message);
                }
                catch (Exception)
                {
                    // The server refused the mail or could not be reached: the answer is not stored and the caller reports the failure.
                    failed.Add(message.TicketKey);
                }
            }

            _addMessageService.AddMessages(sent, statusAfterwards, benutzer);
            return (failed.Count == 0 && messages.Count > 0, failed);
        }

        private Task SendAsync(TicketResponseData message, IList<EmailAusgangskanalModel> ausgangskanaele)
        {
            var ausgangskanal = ausgangskanaele.FirstOrDefault(a => message.AusgangskanalKey is not null && a.Key.Identifier == message.AusgangskanalKey.Identifier)
                                ?? throw new InvalidOperationException("The answer's outgoing mailbox does not exist.");
            var options = ausgangskanal.AuthentificationMode == AuthentificationMode.Oauth
                ? new PostfachOptionsFactory().CreateOauthPostfachOptions(ausgangskanal.EmailAddress, ausgangskanal.ServerAddress, ausgangskanal.OauthTokenKey)
                : new PostfachOptionsFactory().CreateTicketPostfachOptions(ausgangskanal.Username, ausgangskanal.UserPassword, ausgangskanal.EmailAddress,
                    ausgangskanal.ServerAddress, ausgangskanal.ServerPort, ausgangskanal.Cryptography, TimeSpan.Zero);
            var attachmentPaths = message.Attachments.Select(ToPath).ToList();
            return MailerFactory(options).SendAsync(ausgangskanal.EmailAddress, message.ResponseChannels.Where(c => c is not null).Select(c => c.ResponseAddress),
                message.CcChannels.Where(c => c is not null).Select(c => c.ResponseAddress), message.BccChannels.Where(c => c is not null).Select(c => c.ResponseAddress),
                message.Subject?.ToString(), string.IsNullOrEmpty(message.HtmlContent) ? message.PlainTextContent : message.HtmlContent, attachmentPaths);
        }

        /// <summary>The file on disk; a file known only by its bytes is written to a temporary folder first.</summary>
        private static string ToPath(AttachmentFile file)
        {
            if (!string.IsNullOrEmpty(file.Path) && File.Exists(file.Path))
            {
                return file.Path;
            }

            var folder = Directory.CreateTempSubdirectory("ticketanhang").FullName;
            var path = Path.Combine(folder, file.GetFileName());
            File.WriteAllBytes(path, file.Contents ?? Array.Empty<byte>());
            return path;
        }
    }
}
