using System.Data;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.InboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication
{
    /// <summary>Reads the mailboxes from Ticketsystem.tEmailEingangskanal/tEmailAusgangskanal and the fetched uids from tEmailUid.</summary>
    public sealed class ExternalCommunicationRepository : IExternalCommunicationService
    {
        internal const string SelectEingangskanaele = @"SELECT kEmailEingangskanal, cName, nProtokoll, cServer, nPort, nVerschluesselung, cBenutzer, cPasswort,
    cEmailAdresse, nIntervallMinuten, nMaxAlterTage, kStatusNeueNachricht, kStatusNeueAntwort, nGeleseneAbholen, nLoeschModus,
    nNeuesteUidImap, kEmailAusgangskanal
FROM Ticketsystem.tEmailEingangskanal ORDER BY cName";

        internal const string SelectAusgangskanaele = @"SELECT kEmailAusgangskanal, cName, cServer, nPort, nVerschluesselung, cBenutzer, cPasswort,
    cEmailAdresse, nStandard, kStatusNachAntwort
FROM Ticketsystem.tEmailAusgangskanal ORDER BY cName";

        public IList<EmailEingangskanalModel> GetAllReceiveChannels() => TicketsystemDatabase.Query(SelectEingangskanaele, ReadEingangskanal);

        public IList<EmailAusgangskanalModel> GetAllSendChannels() => TicketsystemDatabase.Query(SelectAusgangskanaele, ReadAusgangskanal);

        public ISet<EmailUid> GetKnownEMailUids(EmailEingangskanalKey postfachKey, Protocol protocol) =>
            new HashSet<EmailUid>(TicketsystemDatabase.Query(
                "SELECT cUid FROM Ticketsystem.tEmailUid WHERE kEmailEingangskanal = @kEmailEingangskanal",
                r => EmailUid.FromStored(protocol, r.GetString("cUid")),
                ("@kEmailEingangskanal", postfachKey.Identifier)));

        public IDictionary<EmailEingangskanalKey, ISet<EmailUid>> GetKnownPop3EMailUids() =>
            TicketsystemDatabase.Query(
                    @"SELECT u.kEmailEingangskanal, u.cUid FROM Ticketsystem.tEmailUid u
JOIN Ticketsystem.tEmailEingangskanal e ON e.kEmailEingangskanal = u.kEmailEingangskanal
WHERE e.nProtokoll = @nProtokoll",
                    r => (Key: new EmailEingangskanalKey(r.GetInt("kEmailEingangskanal")), Uid: (EmailUid)new Pop3EmailUid(r.GetString("cUid"))),
                    ("@nProtokoll", (int)Protocol.Pop3))
                .GroupBy(x => x.Key)
                .ToDictionary(g => g.Key, g => (ISet<EmailUid>)new HashSet<EmailUid>(g.Select(x => x.Uid)));

        public void MarkStartingPointForPostfach(EmailEingangskanalKey postfachKey, ImapEmailUid uid) =>
            TicketsystemDatabase.Execute(
                "UPDATE Ticketsystem.tEmailEingangskanal SET nNeuesteUidImap = @nNeuesteUidImap WHERE kEmailEingangskanal = @kEmailEingangskanal",
                ("@nNeuesteUidImap", uid.ImapUid), ("@kEmailEingangskanal", postfachKey.Identifier));

        internal static EmailEingangskanalModel ReadEingangskanal(IDataRecord r)
        {
            var ausgangskanal = r.GetInt("kEmailAusgangskanal");
            return new EmailEingangskanalModel(
                new EmailEingangskanalKey(r.GetInt("kEmailEingangskanal")),
                r.GetString("cName"),
                (Protocol)r.GetInt("nProtokoll"),
                r.GetString("cServer"),
                r.GetInt("nPort"),
                (VerschluesselungsTyp)r.GetInt("nVerschluesselung"),
                r.GetString("cBenutzer"),
                r.GetString("cPasswort"),
                r.GetInt("nIntervallMinuten"),
                r.GetInt("nMaxAlterTage"),
                r.GetString("cEmailAdresse"),
                new StatusKey(r.GetInt("kStatusNeueNachricht")),
                new StatusKey(r.GetInt("kStatusNeueAntwort")),
                r.GetBool("nGeleseneAbholen"),
                (LoeschModus)r.GetInt("nLoeschModus"),
                r.GetNullableLong("nNeuesteUidImap"))
            {
                EmailAusgangskanal = ausgangskanal > 0 ? new EmailAusgangskanalKey(ausgangskanal) : null,
            };
        }

        internal static EmailAusgangskanalModel ReadAusgangskanal(IDataRecord r)
        {
            var status = r.GetInt("kStatusNachAntwort");
            return new EmailAusgangskanalModel
            {
                Key = new EmailAusgangskanalKey(r.GetInt("kEmailAusgangskanal")),
                Name = r.GetString("cName"),
                ServerAddress = r.GetString("cServer"),
                ServerPort = r.GetInt("nPort"),
                Cryptography = (VerschluesselungsTyp)r.GetInt("nVerschluesselung"),
                Username = r.GetString("cBenutzer"),
                UserPassword = r.GetString("cPasswort"),
                EmailAddress = r.GetString("cEmailAdresse"),
                Standard = r.GetBool("nStandard"),
                AutomatischerStatusNachDemAntworten = status > 0 ? new StatusKey(status) : null,
            };
        }
    }
}
