/*
 * Carries where an outgoing mail goes, wraps copy and blind copy addresses, and sends a mail.
 * OutboundCommunicationService turns its copy and blind copy channel lists into these wrappers
 * from each channel's Recipient and hands them to EMailOutputService. That service sends through
 * the channel's own mailer when it has one, else through a mailer built by its factory from the
 * channel's mailbox options. Null lists and null attachments become empty ones before sending.
 */
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication
{
    /// <summary>Where one outgoing mail goes: recipient and sender, sent through a mailer or the mailbox's options.</summary>
    public sealed class EmailOutputChannel
    {
        /// <summary>
        /// The options are taken from the mailer, so a null mailer leaves both null; Name stays
        /// null with this constructor.
        /// </summary>
        public EmailOutputChannel(Mailer mailer, string recipient, string sender)
        {
            Mailer = mailer;
            Options = mailer?.Options;
            Recipient = recipient;
            Sender = sender;
        }

        /// <summary>
        /// Without a mailer, each send through this channel builds a new one from these options.
        /// </summary>
        public EmailOutputChannel(PostfachOptions options, string recipient, string sender, string name)
        {
            Options = options;
            Recipient = recipient;
            Sender = sender;
            Name = name;
        }

        public Mailer Mailer { get; }

        public PostfachOptions Options { get; }

        public string Recipient { get; }

        public string Sender { get; }

        public string Name { get; }
    }

    public sealed class CopyRecipient
    {
        public CopyRecipient(string address)
        {
            Address = address;
        }

        public string Address { get; }
    }

    public sealed class BlindCopyRecipient
    {
        public BlindCopyRecipient(string address)
        {
            Address = address;
        }

        public string Address { get; }
    }

    /// <summary>Sends a mail through the channel's mailer, or one made from the channel's mailbox options.</summary>
    public sealed class EMailOutputService
    {
        /// <summary>
        /// Called with the channel's options whenever the channel carries no mailer.
        /// </summary>
        private readonly Func<PostfachOptions, Mailer> _mailerFactory;

        public EMailOutputService(Func<PostfachOptions, Mailer> mailerFactory)
        {
            _mailerFactory = mailerFactory;
        }

        public Task SendMessageAsync(EmailOutputChannel outputChannel, IEnumerable<CopyRecipient> ccRecipients, IEnumerable<BlindCopyRecipient> bccRecipients,
            string subject, string message, IReadOnlyCollection<string> attachments)
        {
            // A channel's own mailer takes precedence over the factory.
            var mailer = outputChannel.Mailer ?? _mailerFactory(outputChannel.Options);
            // The mail has exactly one To address, the channel's recipient; copy lists are reduced
            // to their addresses.
            return mailer.SendAsync(outputChannel.Sender, new[] { outputChannel.Recipient },
                (ccRecipients ?? Enumerable.Empty<CopyRecipient>()).Select(x => x.Address),
                (bccRecipients ?? Enumerable.Empty<BlindCopyRecipient>()).Select(x => x.Address),
                subject, message, attachments ?? Array.Empty<string>());
        }
    }

    /// <summary>The outgoing mailboxes and sending through them.</summary>
    public interface IOutboundCommunicationService
    {
        IList<EmailAusgangskanalModel> GetAllSendChannels();

        Task SendMessageAsync(EmailOutputChannel outputChannel, List<EmailOutputChannel> ccChannels, List<EmailOutputChannel> bccChannels, string subject, string message);

        Task SendMessageWithAttachmentsAsync(EmailOutputChannel outputChannel, List<EmailOutputChannel> ccChannels, List<EmailOutputChannel> bccChannels,
            string subject, string message, IReadOnlyCollection<string> attachments);
    }

    public sealed class OutboundCommunicationService : IOutboundCommunicationService
    {
        /// <summary>
        /// Builds a fresh mailer from the mailbox options for each send without a mailer.
        /// </summary>
        private readonly EMailOutputService _outputService = new EMailOutputService(options => new Mailer(options));

        /// <summary>
        /// Goes through the static facade, so it uses whatever implementation is set there.
        /// </summary>
        public IList<EmailAusgangskanalModel> GetAllSendChannels() => ExternalCommunicationService.GetAllSendChannels();

        /// <summary>
        /// Same as sending with an empty attachment list.
        /// </summary>
        public Task SendMessageAsync(EmailOutputChannel outputChannel, List<EmailOutputChannel> ccChannels, List<EmailOutputChannel> bccChannels, string subject, string message) =>
            SendMessageWithAttachmentsAsync(outputChannel, ccChannels, bccChannels, subject, message, Array.Empty<string>());

        /// <summary>
        /// Of each copy and blind copy channel only its recipient is used; its sender, mailer and
        /// options are ignored.
        /// </summary>
        public Task SendMessageWithAttachmentsAsync(EmailOutputChannel outputChannel, List<EmailOutputChannel> ccChannels, List<EmailOutputChannel> bccChannels,
            string subject, string message, IReadOnlyCollection<string> attachments) =>
            _outputService.SendMessageAsync(outputChannel,
                (ccChannels ?? new List<EmailOutputChannel>()).Select(x => new CopyRecipient(x.Recipient)),
                (bccChannels ?? new List<EmailOutputChannel>()).Select(x => new BlindCopyRecipient(x.Recipient)),
                subject, message, attachments);
    }
}
