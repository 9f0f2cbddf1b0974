namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A message of the history with its contents, attachments and how its images may show.</summary>
    public sealed class TicketdetailsNachrichtMitInhalt
    {
        public TicketdetailsNachricht Nachricht { get; init; }

        /// <summary>The HTML as it came (or was written).</summary>
        public string HtmlContentsVorVorgangserkennung { get; init; }

        /// <summary>The HTML with the recognised business records turned into links.</summary>
        public string HtmlContentNachVorgangserkennung { get; init; }

        public string PlainTextContent { get; init; }

        public bool IstVonVertrauenswuerdigemAbsender { get; init; }

        public bool BilderAnzeigen { get; init; }

        public bool HatRemoteBilderInHtml { get; init; }

        public IReadOnlyList<MessageAttachment> Anhaenge { get; init; } = Array.Empty<MessageAttachment>();
    }
}
