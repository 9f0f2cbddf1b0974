/*
 * Reads the mail settings for fetching and sending: incoming and outgoing mailboxes with their
 * server, login and authentication data, the ticket groups of each incoming mailbox, and the uids
 * of mails already fetched. It also records a mailbox's newest IMAP uid. Both row readers fill the
 * shared authentication fields through ReadAuthentication, so each mailbox query must select
 * nAuthentifizierung, nOauthProvider and kOauthToken. Each query runs through TicketsystemDatabase
 * on its own, without a transaction.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mailing;
using CYLATRO.Shared.Obfuscation;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication
{
    /// <summary>Reads the mailboxes from Ticketsystem.tEmailEingangskanal/tEmailAusgangskanal and the fetched uids from tEmailUid.</summary>
    public sealed class ExternalCommunicationRepository : IExternalCommunicationService
    {
        /// <summary>
        /// The column list must cover every name that ReadEingangskanal and ReadAuthentication
        /// read.
        /// </summary>
        internal const string SelectEingangskanaele = @"SELECT kEmailEingangskanal, cName, nProtokoll, cServer, nPort, nVerschluesselung, cBenutzer, cPasswort,
    cEmailAdresse, nIntervallMinuten, nMaxAlterTage, kStatusNeueNachricht, kStatusNeueAntwort, nGeleseneAbholen, nLoeschModus,
    nNeuesteUidImap, kEmailAusgangskanal, nAuthentifizierung, nOauthProvider, kOauthToken
FROM Ticketsystem.tEmailEingangskanal ORDER BY cName";

        internal const string SelectEingangskanalGruppen = "SELECT kEmailEingangskanal, kGruppe FROM Ticketsystem.tEmailEingangskanalGruppe";

        internal const string SelectAusgangskanaele = @"SELECT kEmailAusgangskanal, cName, cServer, nPort, nVerschluesselung, cBenutzer, cPasswort,
    cEmailAdresse, nStandard, kStatusNachAntwort, nAuthentifizierung, nOauthProvider, kOauthToken
FROM Ticketsystem.tEmailAusgangskanal ORDER BY cName";

        /// <summary>The incoming mailboxes with their groups; each names its reply mailbox by a model holding the key.</summary>
        public IList<EmailEingangskanalModel> GetAllReceiveChannels()
        {
            // Groups are read in a second query and attached to the loaded channels; the ?. call
            // ignores a link row whose mailbox is not in the list. Each link row searches the
            // whole list, so the work grows with mailboxes times links.
            var channels = TicketsystemDatabase.Query(SelectEingangskanaele, ReadEingangskanal);
            foreach (var gruppe in TicketsystemDatabase.Query(SelectEingangskanalGruppen, r => (Kanal: r.GetInt("kEmailEingangskanal"), Gruppe: r.GetInt("kGruppe"))))
            {
                channels.FirstOrDefault(c => c.Key.Identifier == gruppe.Kanal)?.GruppeKeys.Add(new Data.Contracts.Keys.LabelKey(gruppe.Gruppe));
            }

            return channels;
        }

        public IList<EmailAusgangskanalModel> GetAllSendChannels() => TicketsystemDatabase.Query(SelectAusgangskanaele, ReadAusgangskanal);

        /// <summary>
        /// Each stored cUid is turned into a uid of the given protocol, and the set keeps one entry
        /// per equal uid, as EmailUid defines equality.
        /// </summary>
        public ISet<EmailUid> GetKnownEMailUids(EmailEingangskanalKey postfachKey, Protocol protocol) =>
            new HashSet<EmailUid>(TicketsystemDatabase.Query(
                "SELECT cUid FROM Ticketsystem.tEmailUid WHERE kEmailEingangskanal = @kEmailEingangskanal",
                r => EmailUid.FromStored(protocol, r.GetString("cUid")),
                ("@kEmailEingangskanal", postfachKey.Identifier)));

        /// <summary>
        /// Only POP3 mailboxes are read, grouped by mailbox. A mailbox with no stored uids has no
        /// entry, so callers must treat a missing key as an empty set.
        /// </summary>
        public IDictionary<EmailEingangskanalKey, ISet<EmailUid>> GetKnownPop3EMailUids() =>
            TicketsystemDatabase.Query(
                    @"SELECT u.kEmailEingangskanal, u.cUid FROM Ticketsystem.tEmailUid u
JOIN Ticketsystem.tEmailEingangskanal e ON e.kEmailEingangskanal = u.kEmailEingangskanal
WHERE e.nProtokoll = @nProtokoll",
                    r => (Key: new EmailEingangskanalKey(r.GetInt("kEmailEingangskanal")), Uid: (EmailUid)new Pop3EmailUid(r.GetString("cUid"))),
                    ("@nProtokoll", (int)Protocol.Pop3))
                .GroupBy(x => x.Key)
                .ToDictionary(g => g.Key, g => (ISet<EmailUid>)new HashSet<EmailUid>(g.Select(x => x.Uid)));

        /// <summary>
        /// Stores the IMAP uid as the mailbox's newest one; ReadEingangskanal reads it back as a
        /// nullable long.
        /// </summary>
        public void MarkStartingPointForPostfach(EmailEingangskanalKey postfachKey, ImapEmailUid uid) =>
            TicketsystemDatabase.Execute(
                "UPDATE Ticketsystem.tEmailEingangskanal SET nNeuesteUidImap = @nNeuesteUidImap WHERE kEmailEingangskanal = @kEmailEingangskanal",
                ("@nNeuesteUidImap", uid.ImapUid), ("@kEmailEingangskanal", postfachKey.Identifier));

        internal static EmailEingangskanalModel ReadEingangskanal(IDataRecord r)
        {
            // A kEmailAusgangskanal of 0 means no reply mailbox; any other value gives a model
            // with only Key set.
            var ausgangskanal = r.GetInt("kEmailAusgangskanal");
            var model = new EmailEingangskanalModel(
                new EmailEingangskanalKey(r.GetInt("kEmailEingangskanal")),
                r.GetString("cName"),
                (Protocol)r.GetInt("nProtokoll"),
                r.GetString("cServer"),
                r.GetInt("nPort"),
                (VerschluesselungsTyp)r.GetInt("nVerschluesselung"),
                r.GetString("cBenutzer"),
                Obfuscator.Deobfuscate(r.GetString("cPasswort")),
                r.GetInt("nIntervallMinuten"),
                r.GetInt("nMaxAlterTage"),
                r.GetString("cEmailAdresse"),
                new StatusKey(r.GetInt("kStatusNeueNachricht")),
                new StatusKey(r.GetInt("kStatusNeueAntwort")),
                r.GetBool("nGeleseneAbholen"),
                (LoeschModus)r.GetInt("nLoeschModus"),
                r.GetNullableLong("nNeuesteUidImap"))
            {
                EmailAusgangskanal = ausgangskanal > 0 ? new EmailAusgangskanalModel { Key = new EmailAusgangskanalKey(ausgangskanal) } : null,
            };
            ReadAuthentication(model, r);
            return model;
        }

        internal static EmailAusgangskanalModel ReadAusgangskanal(IDataRecord r)
        {
            // A kStatusNachAntwort of 0 gives no status to set after answering.
            var status = r.GetInt("kStatusNachAntwort");
            var model = new EmailAusgangskanalModel
            {
                Key = new EmailAusgangskanalKey(r.GetInt("kEmailAusgangskanal")),
                Name = r.GetString("cName"),
                ServerAddress = r.GetString("cServer"),
                ServerPort = r.GetInt("nPort"),
                Cryptography = (VerschluesselungsTyp)r.GetInt("nVerschluesselung"),
                Username = r.GetString("cBenutzer"),
                UserPassword = Obfuscator.Deobfuscate(r.GetString("cPasswort")),
                EmailAddress = r.GetString("cEmailAdresse"),
                Standard = r.GetBool("nStandard"),
                AutomatischerStatusNachDemAntworten = status > 0 ? new StatusKey(status) : null,
            };
            ReadAuthentication(model, r);
            return model;
        }

        /// <summary>
        /// Both readers use this. The two int columns are cast to their enums, and a kOauthToken of
        /// 0 or less gives OAuthTokenKey.None: 0 gives None, and 17 gives a key of 17.
        /// </summary>
        private static void ReadAuthentication(EmailChannelModelBase model, IDataRecord r)
        {
            model.AuthentificationMode = (AuthentificationMode)r.GetInt("nAuthentifizierung");
            model.OauthProvider = (CYLATRO.Mailing.Oauth.MailerOauthProvider)r.GetInt("nOauthProvider");
            model.OauthTokenKey = r.GetInt("kOauthToken") is var token and > 0 ? new CYLATRO.Framework.Core.OAuth.OAuthTokenKey(token) : CYLATRO.Framework.Core.OAuth.OAuthTokenKey.None;
        }
    }
}
