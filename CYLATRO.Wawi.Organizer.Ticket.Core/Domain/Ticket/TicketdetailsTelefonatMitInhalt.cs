/*
 * Pairs a phone call's history entry with its HTML text and its file list. All three are set once
 * in the constructor and exposed read-only.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A phone call with its text and files.</summary>
    public sealed class TicketdetailsTelefonatMitInhalt
    {
        public TicketdetailsTelefonatMitInhalt(TicketdetailsTelefonat telefonat, string htmlContent, IReadOnlyList<TicketdetailsAnhang> attachments)
        {
            Telefonat = telefonat;
            HtmlContent = htmlContent;
            Attachments = attachments;
        }

        public TicketdetailsTelefonat Telefonat { get; }

        public string HtmlContent { get; }

        public IReadOnlyList<TicketdetailsAnhang> Attachments { get; }
    }
}
