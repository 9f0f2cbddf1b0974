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
            _storedProtocol = protocol;
            ServerAddress = serverAddress;
            ServerPort = serverPort;
            Cryptography = cryptography;
            Username = username;
            UserPassword = userPassword;
            IntervalInMinutes = intervalInMinutes;
            _maxAgeOfMailInDays = maxAgeOfMailInDays;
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

        private int _maxAgeOfMailInDays;

        /// <summary>Only mail younger than this many days is fetched; 0 fetches mail of any age. A change asks for <see cref="ResetNeuesteUniqueIdImap"/>.</summary>
        public int MaxAgeOfMailInDays
        {
            get => _maxAgeOfMailInDays;
            set
            {
                ResetNeuesteUniqueIdImap |= value != _maxAgeOfMailInDays;
                _maxAgeOfMailInDays = value;
            }
        }

        public StatusKey StatusNeueNachricht { get; set; }

        public StatusKey StatusNeueAntwort { get; set; }

        public bool GeleseneNachrichtenAbholen { get; set; }

        public LoeschModus NachrichtenNachDemAbholenLoeschen { get; set; }

        /// <summary>Highest IMAP UID already fetched; null fetches from the start.</summary>
        public long? NeuesteUniqueIdImap { get; set; }

        /// <summary>The outgoing mailbox replies to mail of this mailbox go out through (possibly one not saved yet).</summary>
        public EmailAusgangskanalModel EmailAusgangskanal { get; set; }

        /// <summary>The groups tickets from this mailbox get.</summary>
        public IList<Data.Contracts.Keys.LabelKey> GruppeKeys { get; } = new List<Data.Contracts.Keys.LabelKey>();

        /// <summary>Set when the mail age changed: the IMAP start point is dropped on saving, so mail is fetched anew.</summary>
        public bool ResetNeuesteUniqueIdImap { get; private set; }

        private readonly Protocol _storedProtocol;

        /// <summary>Set when a stored mailbox got another protocol: its fetched uids and IMAP start point are dropped on saving.</summary>
        public bool IsProtocolChanged => !Key.IsNew() && Protocol != _storedProtocol;

        public void AddGruppen(IEnumerable<Data.Contracts.Keys.LabelKey> gruppen)
        {
            foreach (var gruppe in gruppen.Where(g => !GruppeKeys.Contains(g)))
            {
                GruppeKeys.Add(gruppe);
            }
        }

        public void RemoveGruppen(IEnumerable<Data.Contracts.Keys.LabelKey> gruppen)
        {
            foreach (var gruppe in gruppen)
            {
                GruppeKeys.Remove(gruppe);
            }
        }

        /// <summary>True when replies go out through <paramref name="ausgangskanal"/>: the same instance, or the same stored mailbox.</summary>
        public bool HasMatchingAusgangskanal(EmailAusgangskanalModel ausgangskanal) =>
            EmailAusgangskanal is not null && ausgangskanal is not null &&
            (ReferenceEquals(EmailAusgangskanal, ausgangskanal) || (!ausgangskanal.Key.IsNew() && EmailAusgangskanal.Key == ausgangskanal.Key));
    }
}
