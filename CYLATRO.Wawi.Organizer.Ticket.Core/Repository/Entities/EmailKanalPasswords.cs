using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Repository.Entities
{
    /// <summary>A password of an incoming mailbox as older versions kept it in the local secure vault.</summary>
    public sealed class EmailEingangskanalPassword
    {
        public EmailEingangskanalKey EmailEingangskanalKey { get; set; }

        public string Password { get; set; }
    }

    /// <summary>A password of an outgoing mailbox as older versions kept it in the local secure vault.</summary>
    public sealed class EmailAusgangskanalPassword
    {
        public EmailAusgangskanalKey EmailAusgangskanalKey { get; set; }

        public string Password { get; set; }
    }
}
