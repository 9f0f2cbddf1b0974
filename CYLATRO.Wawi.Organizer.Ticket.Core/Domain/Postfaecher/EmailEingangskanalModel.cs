using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mailing;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher
{
    /// <summary>An incoming mailbox (IMAP or POP3) the service desk fetches mail from.</summary>
    public sealed class EmailEingangskanalModel : EmailChannelModelBase
    {
        public EmailEingangskanalModel()
        {
            Key = new EmailEingangskanalKey();
            Protocol = Protocol.Imap;
        }

        public EmailEingangskanalModel(EmailEingangskanalKey key, string name, Protocol protocol, string serverAddress, int serverPort,
            VerschluesselungsTyp cryptography, string username, string userPassword, int intervalInMinutes, int maxAgeOfMailInDays,
            string emailAddress, StatusKey statusNeueNachricht, StatusKey statusNeueAntwort, bool geleseneNachrichtenAbholen,
            LoeschModus nachrichtenNachDemAbholenLoeschen, long? neuesteUniqueIdImap)
        {
            Key = key;
            Name = name;
            Protocol = protocol;
            ServerAddress = serverAddress;
            ServerPort = serverPort;
            Cryptography = cryptography;
            Username = username;
            UserPassword = userPassword;
            IntervalInMinutes = intervalInMinutes;
            MaxAgeOfMailInDays = maxAgeOfMailInDays;
            EmailAddress = emailAddress;
            StatusNeueNachricht = statusNeueNachricht;
            StatusNeueAntwort = statusNeueAntwort;
            GeleseneNachrichtenAbholen = geleseneNachrichtenAbholen;
            NachrichtenNachDemAbholenLoeschen = nachrichtenNachDemAbholenLoeschen;
            NeuesteUniqueIdImap = neuesteUniqueIdImap;
        }

        public EmailEingangskanalKey Key { get; set; }

        /// <summary>Minutes between two fetches; 0 fetches only on demand.</summary>
        public int IntervalInMinutes { get; set; }

        /// <summary>Only mail younger than this many days is fetched; 0 fetches mail of any age.</summary>
        public int MaxAgeOfMailInDays { get; set; }

        public StatusKey StatusNeueNachricht { get; set; }

        public StatusKey StatusNeueAntwort { get; set; }

        public bool GeleseneNachrichtenAbholen { get; set; }

        public LoeschModus NachrichtenNachDemAbholenLoeschen { get; set; }

        /// <summary>Highest IMAP UID already fetched; null fetches from the start.</summary>
        public long? NeuesteUniqueIdImap { get; set; }

        /// <summary>The outgoing mailbox replies to mail of this mailbox go out through.</summary>
        public EmailAusgangskanalKey EmailAusgangskanal { get; set; }

        public IList<Data.Contracts.Keys.LabelKey> GruppeKeys { get; } = new List<Data.Contracts.Keys.LabelKey>();

        public void ResetNeuesteUniqueIdImap() => NeuesteUniqueIdImap = null;
    }
}
