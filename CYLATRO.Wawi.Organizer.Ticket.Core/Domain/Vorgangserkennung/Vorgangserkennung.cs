using System.Text.RegularExpressions;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung
{
    /// <summary>A search term of a message, with the customer or supplier whose records are searched for it.</summary>
    public sealed class NachrichtKontakt
    {
        public NachrichtKontakt(TicketItemKey messageKey, KundeKey kunde, string suchbegriff)
        {
            MessageKey = messageKey;
            Kunde = kunde;
            Suchbegriff = suchbegriff;
        }

        public NachrichtKontakt(TicketItemKey messageKey, LieferantKey lieferant, string suchbegriff)
        {
            MessageKey = messageKey;
            Lieferant = lieferant;
            Suchbegriff = suchbegriff;
        }

        public TicketItemKey MessageKey { get; }

        public KundeKey Kunde { get; }

        public LieferantKey Lieferant { get; }

        public string Suchbegriff { get; }
    }

    /// <summary>A business record linked to a message.</summary>
    public interface IVorgangsVerknuepfung
    {
        VorgangsTyp Typ { get; }

        string Id { get; }

        string Nummer { get; }
    }

    public sealed class VorgangsVerknuepfung : IVorgangsVerknuepfung, IEquatable<VorgangsVerknuepfung>
    {
        public VorgangsVerknuepfung(VorgangsTyp typ, string id, string nummer)
        {
            Typ = typ;
            Id = id;
            Nummer = nummer;
        }

        public VorgangsTyp Typ { get; }

        public string Id { get; }

        public string Nummer { get; }

        public bool Equals(VorgangsVerknuepfung other) => other is not null && other.Typ == Typ && other.Id == Id;

        public override bool Equals(object obj) => Equals(obj as VorgangsVerknuepfung);

        public override int GetHashCode() => HashCode.Combine(Typ, Id);
    }

    /// <summary>Finds the words of a message that can be record numbers: tokens with at least one digit, 4 to 50 characters.</summary>
    public static class MailContentParser
    {
        private static readonly Regex Token = new Regex(@"[\p{L}\p{N}][\p{L}\p{N}\-/_.]*[\p{L}\p{N}]", RegexOptions.Compiled);

        public static List<string> GetSearchTermsFromMessage(string message) =>
            Token.Matches(message ?? string.Empty)
                .Select(m => m.Value)
                .Where(t => t.Length >= 4 && t.Length <= 50 && t.Any(char.IsDigit))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

        /// <summary>True for the links the details put on recognised records (<see cref="Ticket.TicketService.VorgangLinkScheme"/>).</summary>
        public static bool IsTicketsystemHyperlink(string uri) =>
            uri is not null && uri.StartsWith(Ticket.TicketService.VorgangLinkScheme, StringComparison.OrdinalIgnoreCase);

        /// <summary>The record a details link names: "scheme" + kind + "/" + id.</summary>
        public static VorgangsDefintion GetVorgangsDefinitionFromLink(string uri)
        {
            var parts = uri.Substring(Ticket.TicketService.VorgangLinkScheme.Length).Split('/', 2);
            return new VorgangsDefintion(Enum.Parse<VorgangsTyp>(parts[0], true), Uri.UnescapeDataString(parts.Length > 1 ? parts[1] : string.Empty));
        }
    }
}
