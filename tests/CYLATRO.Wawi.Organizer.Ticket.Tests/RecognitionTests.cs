/*
 * Exercises three recognition steps without a database. KontakterkennungKontaktMatcher maps mail
 * addresses to one customer or supplier, AnsprechpartnerMailAdressesAggregate normalises and
 * filters contact addresses, and MailContentParser pulls record-number candidates out of message
 * text.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kontakterkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository.Entities;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>Contact recognition (which customer or supplier a mail address belongs to) and record recognition (search terms).</summary>
public sealed class RecognitionTests
{
    private static LieferantKundeEmailMatchEntity Kunde(string mail, int kunde) => new() { Email = mail, KundeKey = new KundeKey(kunde) };

    private static LieferantKundeEmailMatchEntity Lieferant(string mail, int lieferant) => new() { Email = mail, LieferantKey = new LieferantKey(lieferant) };

    /// <summary>
    /// Each row gives the match rows and the expected customer and supplier identifier. A customer
    /// beats a supplier on the same address, while two customers or two suppliers on one address
    /// are ambiguous and yield no entry at all.
    /// </summary>
    public static TheoryData<LieferantKundeEmailMatchEntity[], int?, int?> Matches => new()
    {
        { new[] { Kunde("A@Example.org", 5) }, 5, null },
        { new[] { Kunde("a@example.org", 5), Lieferant("a@example.org", 9) }, 5, null },
        { new[] { Lieferant("a@example.org", 9) }, null, 9 },
        { new[] { Kunde("a@example.org", 5), Kunde("a@example.org", 6) }, null, null },
        { new[] { Lieferant("a@example.org", 8), Lieferant("a@example.org", 9) }, null, null },
    };

    [Theory]
    [MemberData(nameof(Matches))]
    public void Matcher_assigns_an_address_only_to_a_single_customer_or_else_a_single_supplier(LieferantKundeEmailMatchEntity[] entities, int? kunde, int? lieferant)
    {
        var result = new KontakterkennungKontaktMatcher().GetMatchingKundeOrLieferantByEntity(entities);

        if (kunde is null && lieferant is null)
        {
            Assert.Empty(result);
            return;
        }

        var match = result["a@example.org"];
        Assert.Equal(kunde, match.Kunde?.Identifier);
        Assert.Equal(lieferant, match.Lieferant?.Identifier);
    }

    [Fact]
    public void Marketplace_aliases_of_one_address_count_once_and_non_addresses_are_dropped()
    {
        var ticket = new TicketKey(3);
        // The two plus-tagged aliases collapse to one address without the tag, and the entry
        // without an at sign is dropped.
        var aggregate = new AnsprechpartnerMailAdressesAggregate(new List<AnsprechpartnerMailAdress>
        {
            new(ticket, "kaeufer+abc@marketplace.amazon.de", NachrichtTyp.Absender),
            new(ticket, "kaeufer+xyz@marketplace.amazon.de", NachrichtTyp.Absender),
            new(ticket, "kein-mail", NachrichtTyp.Absender),
        });

        var relevant = aggregate.GetRelevantMailadresses();

        Assert.Equal(new[] { "kaeufer@marketplace.amazon.de" }, relevant.Select(x => x.Mailadress));
        Assert.Equal(ticket, relevant.Single().Key);
    }

    [Fact]
    public void Search_terms_are_the_words_that_can_be_record_numbers()
    {
        // 12,50 contains digits but is not returned, while the mixed letter-and-digit tokens are,
        // in order of appearance.
        var terms = MailContentParser.GetSearchTermsFromMessage("Hallo, zu Auftrag AU-2024-0815 und Rechnung RE12345 (Betrag 12,50) gibt es eine Frage.");

        Assert.Equal(new[] { "AU-2024-0815", "RE12345" }, terms);
    }
}
