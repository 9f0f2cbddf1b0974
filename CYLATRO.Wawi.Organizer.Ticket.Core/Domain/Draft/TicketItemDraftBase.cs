using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Draft
{
    /// <summary>An unsent answer, note or call of a user on one ticket (Ticketsystem.tEntwurf).</summary>
    public abstract class TicketItemDraftBase
    {
        protected TicketItemDraftBase(int identifier, TicketKey ticketKey, string htmlContent)
        {
            Identifier = identifier;
            TicketKey = ticketKey;
            HtmlContent = htmlContent;
        }

        /// <summary>kEntwurf; 0 while the draft is not stored.</summary>
        internal int Identifier { get; }

        public TicketKey TicketKey { get; }

        public string HtmlContent { get; }
    }
}
