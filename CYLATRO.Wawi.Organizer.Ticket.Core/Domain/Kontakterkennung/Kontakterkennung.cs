using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository.Entities;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kontakterkennung
{
    /// <summary>Which part of a message an address was taken from.</summary>
    public enum NachrichtTyp
    {
        Absender = 0,
        Empfaenger = 1,
        Kopie = 2,
        AntwortAn = 3,

        /// <summary>Blind copy (only of messages sent).</summary>
        Blindkopie = 4,
    }

    /// <summary>A mail address a ticket's messages name, to look for the customer or supplier behind it.</summary>
    public sealed class AnsprechpartnerMailAdress : IEquatable<AnsprechpartnerMailAdress>
    {
        public AnsprechpartnerMailAdress(TicketKey key, string mailadress, NachrichtTyp typ)
        {
            Key = key;
            Mailadress = mailadress;
            Typ = typ;
        }

        public TicketKey Key { get; }

        public string Mailadress { get; }

        public NachrichtTyp Typ { get; }

        public bool Equals(AnsprechpartnerMailAdress other) =>
            other is not null && Equals(Key, other.Key) && Mailadress == other.Mailadress && Typ == other.Typ;

        public override bool Equals(object obj) => Equals(obj as AnsprechpartnerMailAdress);

        public override int GetHashCode() => HashCode.Combine(Key, Mailadress, Typ);
    }

    /// <summary>The one customer or supplier an address belongs to.</summary>
    public sealed class MatchingKundeOrLieferant
    {
        public MatchingKundeOrLieferant(KundeKey kunde, LieferantKey lieferant)
        {
            Kunde = kunde;
            Lieferant = lieferant;
        }

        public KundeKey Kunde { get; }

        public LieferantKey Lieferant { get; }
    }

    public interface IKontakterkennungKontaktMatcher
    {
        /// <summary>Per mail address (lower case) the contact it clearly belongs to; ambiguous addresses are left out.</summary>
        Dictionary<string, MatchingKundeOrLieferant> GetMatchingKundeOrLieferantByEntity(IEnumerable<LieferantKundeEmailMatchEntity> entities);
    }

    /// <summary>
    /// An address belongs to a customer when exactly one customer has it; else to a supplier when no customer and
    /// exactly one supplier has it. Addresses shared by several customers (or, without customer, by several
    /// suppliers) are not recognised.
    /// </summary>
    public sealed class KontakterkennungKontaktMatcher : IKontakterkennungKontaktMatcher
    {
        public Dictionary<string, MatchingKundeOrLieferant> GetMatchingKundeOrLieferantByEntity(IEnumerable<LieferantKundeEmailMatchEntity> entities)
        {
            var result = new Dictionary<string, MatchingKundeOrLieferant>();
            foreach (var byMail in entities.Where(e => !string.IsNullOrWhiteSpace(e.Email)).GroupBy(e => e.Email.Trim().ToLowerInvariant()))
            {
                var kunden = byMail.Where(e => e.KundeKey is not null && !e.KundeKey.IsNew()).Select(e => e.KundeKey).Distinct().ToList();
                var lieferanten = byMail.Where(e => e.LieferantKey is not null && !e.LieferantKey.IsNew()).Select(e => e.LieferantKey).Distinct().ToList();
                if (kunden.Count == 1)
                {
                    result[byMail.Key] = new MatchingKundeOrLieferant(kunden[0], null);
                }
                else if (kunden.Count == 0 && lieferanten.Count == 1)
                {
                    result[byMail.Key] = new MatchingKundeOrLieferant(null, lieferanten[0]);
                }
            }

            return result;
        }
    }
}
