using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>What an answer to a ticket needs besides the user's input: the ticket number and the sending mailbox's address.</summary>
    public sealed class AdditionalRespondInfo
    {
        public AdditionalRespondInfo(TicketKey ticketKey, string eindeutigeId, string ausgangskanalMailadresse)
        {
            TicketKey = ticketKey;
            EindeutigeId = eindeutigeId;
            AusgangskanalMailadresse = ausgangskanalMailadresse;
        }

        public TicketKey TicketKey { get; }

        /// <summary>The ticket number.</summary>
        public string EindeutigeId { get; }

        public string AusgangskanalMailadresse { get; }
    }
}
