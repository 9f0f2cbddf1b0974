using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mailing;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher
{
    /// <summary>An outgoing (SMTP) mailbox replies are sent through; one of them is the standard mailbox.</summary>
    public sealed class EmailAusgangskanalModel : EmailChannelModelBase
    {
        public EmailAusgangskanalModel()
        {
            Key = new EmailAusgangskanalKey();
            Protocol = Protocol.Smtp;
        }

        public EmailAusgangskanalKey Key { get; set; }

        public bool Standard { get; set; }

        /// <summary>Status a ticket gets after a reply through this mailbox; null keeps the status.</summary>
        public StatusKey AutomatischerStatusNachDemAntworten { get; set; }
    }
}
