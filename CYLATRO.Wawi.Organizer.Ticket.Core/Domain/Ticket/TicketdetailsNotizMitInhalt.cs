/*
 * Pairs a note's history entry with its HTML text and its file list. All three are assigned once
 * in the constructor and exposed read-only.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A note with its text and files.</summary>
    public sealed class TicketdetailsNotizMitInhalt
    {
        public TicketdetailsNotizMitInhalt(TicketdetailsNotiz notiz, string htmlContent, IReadOnlyList<TicketdetailsAnhang> attachments)
        {
            Notiz = notiz;
            HtmlContent = htmlContent;
            Attachments = attachments;
        }

        public TicketdetailsNotiz Notiz { get; }

        public string HtmlContent { get; }

        public IReadOnlyList<TicketdetailsAnhang> Attachments { get; }
    }
}
