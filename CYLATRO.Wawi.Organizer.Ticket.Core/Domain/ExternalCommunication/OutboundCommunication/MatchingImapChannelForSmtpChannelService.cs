using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication
{
    /// <summary>Finds the IMAP mailbox an answer sent through an outgoing mailbox belongs to (the replies come back there).</summary>
    public static class MatchingImapChannelForSmtpChannelService
    {
        /// <summary>The IMAP mailbox that answers through the outgoing one, else the one with its address; null when none.</summary>
        public static EmailEingangskanalKey GetMatchingEingangskanal(EmailAusgangskanalModel ausgangskanal, IList<EmailEingangskanalModel> eingangskanaele)
        {
            var imap = eingangskanaele.Where(e => e.Protocol == Protocol.Imap).ToList();
            return (imap.FirstOrDefault(e => e.HasMatchingAusgangskanal(ausgangskanal))
                    ?? imap.FirstOrDefault(e => !string.IsNullOrEmpty(e.EmailAddress) &&
                                                string.Equals(e.EmailAddress, ausgangskanal.EmailAddress, StringComparison.OrdinalIgnoreCase)))?.Key;
        }
    }
}
