/*
 * Loads invoice lines for the price refresh: all of them, by invoice ids, or by the orders of
 * given order line ids. Every query returns only lines of invoices with nStatus 5 and nDeleted 0
 * whose lines have a nonzero quantity and an article. Each query also computes the unit price with
 * additional costs spread over the line quantity. The filtered lookups build IN lists from the ids
 * in batches of 100 and yield results lazily, so the queries run only while the caller enumerates
 * and the repository is still open.
 */
using System.Collections.Generic;
using CYLATRO.Database;
using cylatroTools.Linq;

namespace CYLATRO.Database.Services.Eingangsrechnung;

/// <summary>
/// Deriving from the base class gives this repository its own Connection, from BeginBatch on the
/// connection passed in, which is disposed with the repository.
/// </summary>
internal sealed class EingangsrechnungspositionRepository : EingangsrechnungGldDatabaseService
{
    /// <summary>
    /// fEKNetto adds, per unit, the sum of dWert times fFremdFaktor over additional costs with nGLD
    /// above 0, divided by fMenge. Example: price 2.00, costs 6.00 and quantity 3 give 4.00. fMenge
    /// is aliased fAnzahl to match the Column attribute of Anzahl.
    /// </summary>
    private const string FindAllSql =
 @"
SELECT  tEingangsrechnungPos.kEingangsrechnung,
        tEingangsrechnungPos.kEingangsrechnungPos,
        tEingangsrechnungPos.kLieferantenbestellung,
        tEingangsrechnungPos.kArtikel,
        tEingangsrechnungPos.cLieferantenArtNr,
        tEingangsrechnungPos.fMenge AS fAnzahl,
     tEingangsrechnungPos.fEKNetto + (ISNULL(Zusatzkosten.fWert, 0.0) / tEingangsrechnungPos.fMenge) AS fEKNetto
FROM dbo.tEingangsrechnungPos
JOIN dbo.tEingangsrechnung ON tEingangsrechnung.kEingangsrechnung = tEingangsrechnungPos.kEingangsrechnung 
LEFT JOIN 
(
    SELECT  tEingangsrechnungPosZusatzkosten.kEingangsrechnungPos,
      SUM(tEingangsrechnungPosZusatzkosten.dWert * tEingangsRechnungPosZusatzkosten.fFremdFaktor) AS fWert
    FROM dbo.tEingangsrechnungPosZusatzkosten
    JOIN dbo.tEingangsrechnungzusatzkosten ON tEingangsrechnungzusatzkosten.kZusatzkosten = tEingangsrechnungPosZusatzkosten.kZusatzkosten
    WHERE tEingangsrechnungzusatzkosten.nGLD > 0
    GROUP BY tEingangsrechnungPosZusatzkosten.kEingangsrechnungPos
) AS Zusatzkosten ON Zusatzkosten.kEingangsrechnungPos = tEingangsrechnungPos.kEingangsrechnungPos
WHERE   tEingangsrechnung.nStatus = 5 
    AND tEingangsrechnung.nDeleted = 0 
    AND tEingangsrechnungPos.fMenge <> 0.0 
    AND tEingangsrechnungPos.kArtikel <> 0";

    public EingangsrechnungspositionRepository(IDatabaseConnection connection)
        : base(connection)
    {
    }

    /// <summary>
    /// Findet alle Eingangsrechnungspositionen
    /// </summary>
    /// <returns>die Eingangsrechnungspositionen</returns>
    public IList<Eingangsrechnungsposition> FindAll() =>
        Connection.Query<Eingangsrechnungsposition>(FindAllSql);

    /// <summary>
    /// Findet alle Eingangsrechnungspositionen nachdem gegebenen Eingangsrechnungen
    /// </summary>
    /// <param name="egRechnungIds">die Eingangsrechnungsen</param>
    /// <returns>die Eingangsrechnungspositionen</returns>
    public IEnumerable<Eingangsrechnungsposition> FindByEingangsrechnungId(IEnumerable<int> egRechnungIds)
    {
        // Each batch of up to 100 ids becomes one query whose IN list is the ids joined with
        // commas, and results stream out batch by batch.
        foreach (var batch in egRechnungIds.InSetsOf(100))
        {
            // Repeats FindAllSql with an added invoice id filter, so both must change together to
            // keep the lookups returning the same columns and prices.
            foreach (var lbPosition in Connection.Query<Eingangsrechnungsposition>(
@"
SELECT  tEingangsrechnungPos.kEingangsrechnung,
        tEingangsrechnungPos.kEingangsrechnungPos,
        tEingangsrechnungPos.kLieferantenbestellung,
        tEingangsrechnungPos.kArtikel,
        tEingangsrechnungPos.cLieferantenArtNr,
        tEingangsrechnungPos.fMenge AS fAnzahl,
     tEingangsrechnungPos.fEKNetto + (ISNULL(Zusatzkosten.fWert, 0.0) / tEingangsrechnungPos.fMenge) AS fEKNetto
FROM dbo.tEingangsrechnungPos
JOIN dbo.tEingangsrechnung ON tEingangsrechnung.kEingangsrechnung = tEingangsrechnungPos.kEingangsrechnung 
LEFT JOIN 
(
    SELECT  tEingangsrechnungPosZusatzkosten.kEingangsrechnungPos,
      SUM(tEingangsrechnungPosZusatzkosten.dWert * tEingangsRechnungPosZusatzkosten.fFremdFaktor) AS fWert
    FROM dbo.tEingangsrechnungPosZusatzkosten
    JOIN dbo.tEingangsrechnungzusatzkosten ON tEingangsrechnungzusatzkosten.kZusatzkosten = tEingangsrechnungPosZusatzkosten.kZusatzkosten
    WHERE tEingangsrechnungzusatzkosten.nGLD > 0
    GROUP BY tEingangsrechnungPosZusatzkosten.kEingangsrechnungPos
) AS Zusatzkosten ON Zusatzkosten.kEingangsrechnungPos = tEingangsrechnungPos.kEingangsrechnungPos
WHERE   tEingangsrechnung.nStatus = 5 
    AND tEingangsrechnung.nDeleted = 0 
    AND tEingangsrechnungPos.fMenge <> 0.0 
    AND tEingangsrechnungPos.kArtikel <> 0
    AND tEingangsrechnung.kEingangsrechnung IN (" + string.Join(",", batch) + ");"
            )) yield return lbPosition;
        }
    }

    /// <summary>
    /// Findet alle Eingangsrechnungspositionen nachdem gegebenen Lieferantenbestellungspositionen
    /// </summary>
    /// <param name="lieferantenBestellungPosIds">die Lieferantenbestellungspositionen</param>
    /// <returns>die Eingangsrechnungspositionen</returns>
    public IEnumerable<Eingangsrechnungsposition> FindByLieferantenBestellungPosId(IEnumerable<int> lieferantenBestellungPosIds)
    {
        // The order line match is on the order id, so every invoice line of an order that contains
        // any requested order line is returned, not only lines for that position.
        foreach (var batch in lieferantenBestellungPosIds.InSetsOf(100))
        {
            // Batches are queried independently, so an invoice line is yielded once for each batch
            // that holds a position of its order.
            foreach (var lbPosition in Connection.Query<Eingangsrechnungsposition>(
   @"
SELECT
    tEingangsrechnungPos.kEingangsrechnung,
    tEingangsrechnungPos.kEingangsrechnungPos,
    tEingangsrechnungPos.kLieferantenbestellung,
    tEingangsrechnungPos.kArtikel,
    tEingangsrechnungPos.cLieferantenArtNr,
    tEingangsrechnungPos.fMenge AS fAnzahl,
    tEingangsrechnungPos.fEKNetto + (ISNULL(Zusatzkosten.fWert, 0.0) / tEingangsrechnungPos.fMenge) AS fEKNetto
FROM dbo.tEingangsrechnungPos
JOIN dbo.tEingangsrechnung 
    ON tEingangsrechnung.kEingangsrechnung = tEingangsrechnungPos.kEingangsrechnung 
LEFT JOIN 
(
    SELECT 
        tEingangsrechnungPosZusatzkosten.kEingangsrechnungPos,
        SUM(tEingangsrechnungPosZusatzkosten.dWert * tEingangsRechnungPosZusatzkosten.fFremdFaktor) AS fWert
    FROM dbo.tEingangsrechnungPosZusatzkosten
    JOIN dbo.tEingangsrechnungzusatzkosten 
        ON tEingangsrechnungzusatzkosten.kZusatzkosten = tEingangsrechnungPosZusatzkosten.kZusatzkosten
    WHERE tEingangsrechnungzusatzkosten.nGLD > 0
    GROUP BY tEingangsrechnungPosZusatzkosten.kEingangsrechnungPos
) AS Zusatzkosten ON Zusatzkosten.kEingangsrechnungPos = tEingangsrechnungPos.kEingangsrechnungPos
WHERE   
    tEingangsrechnung.nStatus = 5 
    AND tEingangsrechnung.nDeleted = 0 
    AND tEingangsrechnungPos.fMenge <> 0.0 
    AND tEingangsrechnungPos.kArtikel <> 0
    AND EXISTS
    (
        SELECT 1
        FROM dbo.tLieferantenBestellungPos
        WHERE tLieferantenBestellungPos.kLieferantenBestellung = tEingangsrechnungPos.kLieferantenbestellung
            AND tLieferantenBestellungPos.kLieferantenBestellungPos IN (" + string.Join(",", batch) + @")
    );"
            )) yield return lbPosition;
        }
    }
}
