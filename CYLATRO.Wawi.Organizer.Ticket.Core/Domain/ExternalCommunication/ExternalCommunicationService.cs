/*
 * Defines the reads and writes for stored mailboxes and the uids of mails already fetched from
 * them, and a static facade that forwards every call to one shared implementation held in Store.
 * Store is read anew on each call, so assigning a different implementation redirects all later
 * calls from every caller. The facade also tells whether an outgoing mailbox has a matching IMAP
 * mailbox, with a null list counted as empty, and loads both mailbox lists together on a pool
 * thread.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication
{
    /// <summary>The stored mailboxes and the uids of the mails already fetched from them.</summary>
    public interface IExternalCommunicationService
    {
        /// <summary>
        /// The outgoing (sending) mailboxes as stored.
        /// </summary>
        IList<EmailAusgangskanalModel> GetAllSendChannels();

        /// <summary>
        /// The incoming mailboxes of every protocol as stored.
        /// </summary>
        IList<EmailEingangskanalModel> GetAllReceiveChannels();

        /// <summary>
        /// Uids already stored for one incoming mailbox, in the uid form of the given protocol.
        /// </summary>
        ISet<EmailUid> GetKnownEMailUids(EmailEingangskanalKey postfachKey, Protocol protocol);

        /// <summary>
        /// Stored POP3 uids grouped by incoming mailbox, for checking several mailboxes at once.
        /// </summary>
        IDictionary<EmailEingangskanalKey, ISet<EmailUid>> GetKnownPop3EMailUids();

        /// <summary>
        /// Takes only an IMAP uid, so it applies only to IMAP mailboxes.
        /// </summary>
        void MarkStartingPointForPostfach(EmailEingangskanalKey postfachKey, ImapEmailUid uid);
    }

    /// <summary>Static access to the stored mailboxes, as the input channels use it.</summary>
    public static class ExternalCommunicationService
    {
        /// <summary>
        /// Settable inside the assembly, so the facade can be given another implementation; the
        /// default is an ExternalCommunicationRepository.
        /// </summary>
        internal static IExternalCommunicationService Store { get; set; } = new ExternalCommunicationRepository();

        public static IList<EmailEingangskanalModel> GetAllReceiveChannels() => Store.GetAllReceiveChannels();

        public static IList<EmailAusgangskanalModel> GetAllSendChannels() => Store.GetAllSendChannels();

        public static ISet<EmailUid> GetKnownEMailUids(EmailEingangskanalKey postfachKey, Protocol protocol) => Store.GetKnownEMailUids(postfachKey, protocol);

        public static IDictionary<EmailEingangskanalKey, ISet<EmailUid>> GetKnownPop3EMailUids() => Store.GetKnownPop3EMailUids();

        public static void MarkStartingPointForPostfach(EmailEingangskanalKey postfachKey, ImapEmailUid uid) => Store.MarkStartingPointForPostfach(postfachKey, uid);

        /// <summary>True when an IMAP mailbox belongs to the outgoing mailbox (replies to its mails come back there).</summary>
        public static bool MatchingEingangskanalExists(EmailAusgangskanalModel ausgangskanal, IList<EmailEingangskanalModel> eingangskanaele) =>
            OutboundCommunication.MatchingImapChannelForSmtpChannelService.GetMatchingEingangskanal(ausgangskanal, eingangskanaele ?? new List<EmailEingangskanalModel>()) is not null;

        /// <summary>
        /// Both reads run one after the other on a single pool thread, so the caller's thread does
        /// not block; an exception from either read faults the returned task.
        /// </summary>
        public static Task<(IList<EmailEingangskanalModel> Eingangskanaele, IList<EmailAusgangskanalModel> Ausgangskanaele)> GetAllChannelsAsync() =>
            Task.Run(() => (Store.GetAllReceiveChannels(), Store.GetAllSendChannels()));
    }
}
