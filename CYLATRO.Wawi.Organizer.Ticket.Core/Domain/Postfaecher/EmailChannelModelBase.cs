using CYLATRO.Mailing;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher
{
    /// <summary>Server and login data shared by incoming and outgoing mailboxes.</summary>
    public abstract class EmailChannelModelBase
    {
        public string Name { get; set; } = string.Empty;

        public Protocol Protocol { get; set; }

        public string ServerAddress { get; set; } = string.Empty;

        public int ServerPort { get; set; }

        public VerschluesselungsTyp Cryptography { get; set; }

        public string Username { get; set; } = string.Empty;

        public string UserPassword { get; set; } = string.Empty;

        public string EmailAddress { get; set; } = string.Empty;
    }
}
