/*
 * Recomputes corrected purchase prices of supplier order lines from the invoice lines booked
 * against them, and writes changed prices back through a stored procedure. The public entry points
 * load either order lines or invoice lines. The private overloads then load the matching other
 * side. The two-list overload allocates invoice quantities to order lines, averages the prices and
 * persists them. Repositories are opened on this service's batch connection and disposed when each
 * method ends. Invoice line objects carry allocation state in AnzahlVerteilt, so the allocation
 * relies on each such object being visited once per refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Database;
using cylatroTools.Linq;
using System.Data.Common;

namespace CYLATRO.Database.Services.Eingangsrechnung;

/// <summary>
/// The invoice line repository below also derives from the base class, so its constructor calls
/// BeginBatch again on the connection it is given.
/// </summary>
public sealed class EingangsrechnungGldService : EingangsrechnungGldDatabaseService
{
    public EingangsrechnungGldService(IDatabaseConnection connection) : base(connection)
    {
        // The context label is set in the constructor, so it is already in place before any
        // refresh method runs a query.
        Connection.SetContextInfo("GLD_Aendern");
    }

    /// <summary>
    /// Aktualisiert den GLD-Cache aller Warenlagereingänge, die aus den angegebenen Lieferantenbestellungen
    /// stammen.
    /// </summary>
    /// <param name="lieferantenBestellungenIds">die Lieferantenbestellungen</param>
    public void RefreshGldByLieferantenBestellungen(IEnumerable<int> lieferantenBestellungenIds)
    {
        // ToList fixes the found order lines in one list, so the allocation works on the same
        // objects throughout the call.
        using var lieferantenBestellungspositionService = new LieferantenbestellungspositionRepository(Connection!);

        var lieferantenBestellungspositionen = lieferantenBestellungspositionService
            .FindByLieferantenBestellungenIds(lieferantenBestellungenIds)!
            .ToList();

        RefreshGld(lieferantenBestellungspositionen);
    }

    /// <summary>
    /// Aktualisiert den GLD-Cache aller Warenlagereingänge, die aus den angegebenen Lieferantenbestellungsposition gestammt haben.
    /// </summary>
    /// <param name="lieferantenBestellungsPositionenIds">die Lieferantenbestellungspositionen</param>
    public void RefreshGldByLieferantenBestellungsPositionen(IEnumerable<int> lieferantenBestellungsPositionenIds)
    {
        using var lieferantenBestellungspositionService = new LieferantenbestellungspositionRepository(Connection!);

        var lieferantenBestellungsPositionen = lieferantenBestellungspositionService
            .FindByBestellungsPositionenIds(lieferantenBestellungsPositionenIds)!
            .ToList();

        RefreshGld(lieferantenBestellungsPositionen);
    }

    /// <summary>
    /// Aktualisiert den GLD-Cache aller Warenlagereingänge, die von den angegebenen Eingangsrechnungen
    /// stammen.
    /// </summary>
    /// <param name="egRechnungsIds">die Eingangsrechnungen</param>
    public void RefreshGldByEingangsrechnungen(IEnumerable<int> egRechnungsIds)
    {
        using var eingangsrechnungspositionService = new EingangsrechnungspositionRepository(Connection!);

        // ToList runs the lazily batched query while the repository is still open, and gives the
        // IList that the invoice-line overload takes.
        var rechnungspositionen = eingangsrechnungspositionService
            .FindByEingangsrechnungId(egRechnungsIds)!
            .ToList();

        RefreshGld(rechnungspositionen);
    }

    /// <summary>
    /// Aktualisiert den globalen GLD-Cache aller Warenlagereingänge.
    /// </summary>
    public void RefreshGld()
    {
        using var eingangsrechnungspositionService = new EingangsrechnungspositionRepository(Connection!);

        // FindAll loads every qualifying invoice line in one unbatched query; the invoice-line
        // overload then loads the order lines of all those invoices.
        var rechnungspositionen = eingangsrechnungspositionService.FindAll();

        RefreshGld(rechnungspositionen!);
    }

    /// <summary>
    /// Fills zero unit purchase prices on warehouse receipts, taking the order line's net price
    /// first, then the article's, and otherwise 0.0; the full refresh runs only after this update.
    /// </summary>
    public void KorrigiereWarenlagereingangEkNetto()
    {
        Connection!.ExecuteNonQuery(
            @"UPDATE dbo.tWarenLagerEingang
SET fEKEinzel = ISNULL(tLieferantenBestellungPos.fEKNetto, ISNULL(tArtikel.fEKNetto, 0.0))
FROM dbo.tWarenLagerEingang
LEFT JOIN dbo.tLieferantenBestellungPos 
	ON tLieferantenBestellungPos.kLieferantenBestellungPos = tWarenLagerEingang.kLieferantenBestellungPos
LEFT JOIN dbo.tArtikel 
	ON tArtikel.kArtikel = tWarenLagerEingang.kArtikel
WHERE tWarenLagerEingang.fEKEinzel = 0.0");

        RefreshGld();
    }

    /// <summary>
    /// Aktualisiert den GLD-Cache der Warenlagereinänge, die von den angegebenen Lieferantenbestellungspositionen
    /// stammen.
    /// </summary>
    /// <param name="lbPositionen">die Lieferantenbestellungspositionen</param>
    private void RefreshGld(IList<Lieferantenbestellungsposition> lbPositionen)
    {
        using var eingangsrechnungspositionService = new EingangsrechnungspositionRepository(Connection!);

        // Invoice lines are looked up by the distinct order line ids as a lazy sequence. It is
        // enumerated inside the call below while this repository is still undisposed, so that call
        // has to stay within this method.
        var egRechnungPositionen = eingangsrechnungspositionService
            .FindByLieferantenBestellungPosId(
                lbPositionen
                    .Select(pos => pos.LieferantenBestellungPosId)
                    .Distinct()
            )!;

        RefreshGld(lbPositionen, egRechnungPositionen);
    }

    /// <summary>
    /// Aktualisiert den GLD-Cache der Warenlagereingänge, die von den angegebenen Eingangsrechnungen stammen.
    /// </summary>
    /// <param name="egRechnungPositionen">die Eingangsrechnungen</param>
    private void RefreshGld(IList<Eingangsrechnungsposition> egRechnungPositionen)
    {
        using var lieferantenbestellungspositionService = new LieferantenbestellungspositionRepository(Connection!);

        // Order lines are looked up by the distinct invoice ids of the given lines, so every order
        // line tied to those invoices takes part in the allocation.
        var lbPositionen = lieferantenbestellungspositionService
            .FindByEingangsrechnungId(
                egRechnungPositionen
                    .Select(pos => pos.EingangsrechnungId)
                    .Distinct()
            )!;

        RefreshGld(lbPositionen, egRechnungPositionen);
    }

    /// <summary>
    /// The invoice sequence is walked once. A lazy sequence would re-query and create fresh objects
    /// on a second pass, so the AnzahlVerteilt values set here hold only for this single walk.
    /// </summary>
    private void RefreshGld(IEnumerable<Lieferantenbestellungsposition> lbPositionen, IEnumerable<Eingangsrechnungsposition> egRechnungPositionen)
    {
        // Each order line is wrapped once, and these wrappers hold all allocation state for this
        // call.
        var lieferantenbestellungspositionZuordnungen = lbPositionen
            .Select(pos => new LieferantenbestellungspositionZuordnung(pos))
            .ToList();

        foreach (var egRechnungPosition in egRechnungPositionen)
        {
            // Matching is on order id, article id and supplier article number, the last compared
            // case-insensitively under the current culture. The filter is lazy, so
            // AnzahlZuVerteilen is read as each candidate is reached, and order lines used up by
            // earlier invoice lines drop out.
            var lbPositionsMengen = lieferantenbestellungspositionZuordnungen
                .Where(pos =>
                       pos.AnzahlZuVerteilen > 0.0m &&
                       pos.Position.LieferantenBestellungId == egRechnungPosition.LieferantenBestellungId &&
                       pos.Position.ArtikelId == egRechnungPosition.ArtikelId &&
                       string.Equals(egRechnungPosition.LieferantenArtikelNr, pos.Position.LieferantenArtikelNr, StringComparison.CurrentCultureIgnoreCase)
                );

            var mengeAnzahl = 0;
            foreach (var lbPositionsMenge in lbPositionsMengen)
            {
                ++mengeAnzahl;
                // Example: an invoice line of 10 against order lines that delivered 4 and 8. The
                // first gets min(10, 4) = 4, the second gets min(6, 8) = 6, then the remainder is
                // 0 and the loop stops. A negative invoice quantity gives 0 here and is never
                // allocated.
                var menge = Math.Max(0.0m, egRechnungPosition.Anzahl - egRechnungPosition.AnzahlVerteilt);
                menge = Math.Min(menge, lbPositionsMenge.AnzahlZuVerteilen);

                // Zero occurs only when the invoice line has nothing left, because the filter
                // already excludes order lines with no remaining quantity.
                if (menge == 0.0m)
                    continue;

                lbPositionsMenge.VerteileMenge(egRechnungPosition, menge);

                egRechnungPosition.AnzahlVerteilt += menge;
                if (egRechnungPosition.Anzahl - egRechnungPosition.AnzahlVerteilt <= 0.0m)
                    break;
            }
        }

        // Runs for every wrapper, allocated or not, so AnzahlGeliefert must be non-zero for each
        // order line, since it is the divisor.
        foreach (var zuordnung in lieferantenbestellungspositionZuordnungen)
        {
            zuordnung.BerechneEkNettoKorrigiert();
        }

        // Only order lines that received invoice quantity and whose averaged price differs from
        // the order price are written. The stored procedure gets the order line id and the
        // corrected price as named parameters.
        foreach (var zuordnung in lieferantenbestellungspositionZuordnungen.Where(pos => pos.AnzahlVerteilt > 0.0m && pos.EkNettoKorrigiert != pos.Position.EkNetto))
        {
            Connection!.ExecuteNonQuery(
                "EXEC dbo.spWareneingangEinkaufspreisSetzen @kLieferantenBestellungPos = @kLieferantenBestellungPosValue, " +
                "@fEKNetto = @fEKNettoValue",
                new
                {
                    kLieferantenBestellungPosValue = zuordnung.Position.LieferantenBestellungPosId,
                    fEKNettoValue = zuordnung.EkNettoKorrigiert
                }
            );
        }
    }

    /// <summary>
    /// Tracks how much of one order line's delivered quantity has been covered by which invoice
    /// lines, and the price averaged from them.
    /// </summary>
    private class LieferantenbestellungspositionZuordnung
    {
        public readonly Lieferantenbestellungsposition Position;

        private List<EingangsrechnungPositionMenge>? _zuordnungen;

        public LieferantenbestellungspositionZuordnung(Lieferantenbestellungsposition position)
        {
            Position = position;
        }

        /// <summary>
        /// AnzahlVerteilt is recomputed as the full sum after each add, and an exception is thrown
        /// once it exceeds the delivered quantity. The caller keeps menge at or below
        /// AnzahlZuVerteilen, so this check only guards that invariant.
        /// </summary>
        public void VerteileMenge(Eingangsrechnungsposition egRechPos, decimal menge)
        {
            Zuordnungen.Add(new EingangsrechnungPositionMenge(egRechPos, menge));

            AnzahlVerteilt = Zuordnungen.Sum(zuordnung => zuordnung.Menge);

            if (AnzahlVerteilt > Position.AnzahlGeliefert)
                throw new Exception("Eingangsrechnungspositionzuordnung: Verteilungsfehler");
        }

        /// <summary>
        /// Weighted average: delivered 10, with 4 invoiced at 5.00 and the remaining 6 at the order
        /// price 4.00, gives (20 + 24) / 10 = 4.40. With no allocations the result equals
        /// Position.EkNetto.
        /// </summary>
        public void BerechneEkNettoKorrigiert()
        {
            var verbleibendeAnzahl = Position.AnzahlGeliefert;
            var ekNetto = 0.0m;

            // Vormerkungspreise werden mit ihrer Menge verrechnet
            foreach (var vormerkungZuordnung in Zuordnungen)
            {
                if (vormerkungZuordnung.Menge <= 0.0m)
                    throw new Exception("Problem bei der Verteilung der Eingangsrechnungspositionen - Menge 0");

                if (verbleibendeAnzahl < vormerkungZuordnung.Menge)
                    throw new Exception("Problem bei der Verteilung der Eingangsrechnungspositionen - Mengen zu groß");

                ekNetto += vormerkungZuordnung.Menge * vormerkungZuordnung.Eingangsrechnungsposition.EkNetto;
                verbleibendeAnzahl -= vormerkungZuordnung.Menge;
            }

            // Restmanange wird zum aktuell in der Lieferantenbestellung aktualisierten EKNetto verrechnet
            if (verbleibendeAnzahl > 0.0m)
                ekNetto += verbleibendeAnzahl * Position.EkNetto;

            EkNettoKorrigiert = ekNetto / Position.AnzahlGeliefert;
        }

        public decimal AnzahlVerteilt { get; private set; }

        /// <summary>
        /// Becomes 0 or less once the delivered quantity is fully covered, which removes the line
        /// from the matching filter.
        /// </summary>
        public decimal AnzahlZuVerteilen => Position.AnzahlGeliefert - AnzahlVerteilt;

        public decimal EkNettoKorrigiert { get; private set; }

        /// <summary>
        /// The list is created on first access, so order lines that never receive invoice quantity
        /// allocate none.
        /// </summary>
        private List<EingangsrechnungPositionMenge> Zuordnungen => _zuordnungen ?? (_zuordnungen = new());

        /// <summary>
        /// Pairs an invoice line with the quantity of it assigned to this order line.
        /// </summary>
        private struct EingangsrechnungPositionMenge
        {
            public readonly Eingangsrechnungsposition Eingangsrechnungsposition;

            public readonly decimal Menge;

            public EingangsrechnungPositionMenge(Eingangsrechnungsposition eingangsrechnungsposition, decimal menge)
            {
                Eingangsrechnungsposition = eingangsrechnungsposition;
                Menge = menge;
            }
        }
    }
}
