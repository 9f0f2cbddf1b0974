using System.Text.RegularExpressions;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A message of a ticket (Ticketsystem.tNachricht) with its addresses and linked business records.</summary>
    public sealed class Message
    {
        private static readonly Regex RemoteImage = new(@"<img\b[^>]*\bsrc\s*=\s*[""']?\s*(https?:)?//", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public TicketItemKey Key { get; init; }

        public DateTime CreationDate { get; init; }

        public MessageDirection Direction { get; init; }

        public MessageSubject Subject { get; init; }

        public string PlainTextContent { get; init; }

        public string HtmlContent { get; init; }

        /// <summary>The writer of an outgoing message; null for mails that came in.</summary>
        public User Creator { get; init; }

        public ResponseChannel AbsenderAntwortkanal { get; init; }

        public IReadOnlyList<ResponseChannel> AntwortAnAntwortkanal { get; init; } = Array.Empty<ResponseChannel>();

        public IReadOnlyList<ResponseChannel> Empfaenger { get; init; } = Array.Empty<ResponseChannel>();

        public IReadOnlyList<ResponseChannel> Cc { get; init; } = Array.Empty<ResponseChannel>();

        public EmailEingangskanalKey EmailEingangskanalKey { get; init; }

        public AusgangskanalKey EmailAusgangskanalKey { get; init; }

        public bool EingebetteteBilderAnzeigen { get; init; }

        public IReadOnlyList<ZugeordneterVorgang> Vorgaenge { get; init; } = Array.Empty<ZugeordneterVorgang>();

        /// <summary>True when the HTML loads images from the internet (which can tell the sender the mail was read).</summary>
        public bool HasRemoteImagesInContent() => HasRemoteImages(HtmlContent);

        internal static bool HasRemoteImages(string html) => !string.IsNullOrEmpty(html) && RemoteImage.IsMatch(html);
    }
}
