/*
 * Reads delivered supplier order positions for orders that are linked to incoming invoices with
 * status 5 that are not deleted. FindAll runs the base query once. The three FindBy methods split
 * their ids into chunks and run one query per chunk. Two of them extend the base query, and the
 * third uses its own query with a direct join. All of them go through the inherited Connection.
 */
using System.Collections.Generic;
using CYLATRO.Database;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;

namespace CYLATRO.Database.Services.Eingangsrechnung {
   /// <summary>
   /// Provides the supplier order positions that belong to completed incoming invoices.
   /// </summary>
   internal sealed class LieferantenbestellungspositionRepository : EingangsrechnungGldDatabaseService {
      /// <summary>
      /// The subquery collects each order id only once, so a position is returned once even when
      /// several invoice positions point to its order. The string ends inside an open WHERE clause
      /// with no semicolon, which lets other methods append further "AND" conditions.
      /// </summary>
      private const string FindAllSql =
         "\r\n" +
         "SELECT  tLieferantenBestellungPos.kLieferantenBestellungPos,\r\n" +
         "        tLieferantenBestellungPos.kLieferantenBestellung,\r\n" +
         "        tLieferantenBestellungPos.kArtikel,\r\n" +
         "        tLieferantenBestellungPos.cLieferantenArtNr,\r\n" +
         "        tLieferantenBestellungPos.fMengeGeliefert AS fAnzahlGeliefert,\r\n" +
         "     tLieferantenBestellungPos.fEKNetto AS fEKNetto,\r\n" +
         "        tLieferantenBestellungPos.dLieferdatum AS dLieferdatum\r\n" +
         "FROM dbo.tLieferantenBestellungPos\r\n" +
         "JOIN \r\n" +
         "(\r\n" +
         "    SELECT DISTINCT tEingangsrechnungPos.kLieferantenbestellung\r\n" +
         "    FROM dbo.tEingangsrechnungPos\r\n" +
         "    JOIN dbo.tEingangsrechnung ON tEingangsrechnung.kEingangsrechnung = tEingangsrechnungPos.kEingangsrechnung \r\n" +
         "    WHERE   tEingangsrechnung.nStatus = 5 \r\n" +
         "        AND tEingangsrechnung.nDeleted = 0 \r\n" +
         "        AND tEingangsrechnungPos.fMenge <> 0.0 \r\n" +
         "        AND tEingangsrechnungPos.kArtikel <> 0\r\n" +
         ") AS Bestellungen ON Bestellungen.kLieferantenbestellung = tLieferantenBestellungPos.kLieferantenbestellung\r\n" +
         "WHERE dbo.tLieferantenBestellungPos.fMengeGeliefert > 0";

      /// <summary>
      /// Because this query joins invoice positions directly, one supplier position can match
      /// several invoice rows, and the outer DISTINCT collapses those matches. {0} receives a
      /// comma-separated list of invoice ids.
      /// </summary>
      private const string FindByEingangsrechnungIdSql =
         "\r\n" +
         "SELECT DISTINCT \r\n" +
         "        tLieferantenBestellungPos.kLieferantenBestellungPos,\r\n" +
         "        tLieferantenBestellungPos.kLieferantenBestellung,\r\n" +
         "        tLieferantenBestellungPos.kArtikel,\r\n" +
         "        tLieferantenBestellungPos.cLieferantenArtNr,\r\n" +
         "        tLieferantenBestellungPos.fMengeGeliefert AS fAnzahlGeliefert,\r\n" +
         "        tLieferantenBestellungPos.fEKNetto AS fEKNetto,\r\n" +
         "        tLieferantenBestellungPos.dLieferdatum AS dLieferdatum\r\n" +
         "FROM dbo.tLieferantenBestellungPos\r\n" +
         "JOIN dbo.tEingangsrechnungPos ON tEingangsrechnungPos.kLieferantenbestellung = tLieferantenBestellungPos.kLieferantenbestellung\r\n" +
         "JOIN dbo.tEingangsrechnung ON tEingangsrechnung.kEingangsrechnung = tEingangsrechnungPos.kEingangsrechnung\r\n" +
         "WHERE tLieferantenBestellungPos.fMengeGeliefert > 0 \r\n" +
         "    AND tEingangsrechnung.nStatus = 5\r\n" +
         "    AND tEingangsrechnung.nDeleted = 0 \r\n" +
         "    AND tEingangsrechnungPos.fMenge <> 0.0 \r\n" +
         "    AND tEingangsrechnungPos.kArtikel <> 0\r\n" +
         "    AND tEingangsrechnungPos.kEingangsrechnung IN ({0});";

      public LieferantenbestellungspositionRepository(IDatabaseConnection connection) : base(connection) {
      }

      /// <summary>
      /// Returns all delivered supplier order positions of orders referenced by completed incoming invoices.
      /// </summary>
      public IList<Lieferantenbestellungsposition> FindAll() {
         // The result is built when the method is called, unlike the FindBy methods, which run
         // their queries lazily.
         return Connection.Query<Lieferantenbestellungsposition>(FindAllSql);
      }

      /// <summary>
      /// Returns the delivered supplier order positions referenced by the given incoming invoices.
      /// </summary>
      public IEnumerable<Lieferantenbestellungsposition> FindByEingangsrechnungId(IEnumerable<int> eingangsrechnungIds) {
         // Because of yield, no query runs until the caller enumerates the result, and each new
         // enumeration runs the queries again. DISTINCT only applies within one chunk's query. If
         // two invoices in different chunks reference the same order, its positions are returned
         // twice.
         foreach (var chunk in eingangsrechnungIds.InSetsOf(100)) {
            // The ids are ints joined with commas, so with ids 4, 9 and 12 the clause becomes "IN
            // (4,9,12);".
            var sql = string.Format(FindByEingangsrechnungIdSql, string.Join(",", chunk));
            foreach (var position in Connection.Query<Lieferantenbestellungsposition>(sql)) {
               yield return position;
            }
         }
      }

      /// <summary>
      /// Returns the delivered positions of the given supplier orders.
      /// </summary>
      public IEnumerable<Lieferantenbestellungsposition> FindByLieferantenBestellungenIds(IEnumerable<int> lieferantenBestellungsIds) {
         foreach (var chunk in lieferantenBestellungsIds.InSetsOf(100)) {
            // This appends to the open WHERE clause of FindAllSql. It only works while that
            // constant ends with a condition and no semicolon.
            var sql = FindAllSql + "\r\n    AND tLieferantenBestellungPos.kLieferantenBestellung IN (" + string.Join(",", chunk) + ");";
            foreach (var position in Connection.Query<Lieferantenbestellungsposition>(sql)) {
               yield return position;
            }
         }
      }

      /// <summary>
      /// Returns the given supplier order positions if they were delivered.
      /// </summary>
      public IEnumerable<Lieferantenbestellungsposition> FindByBestellungsPositionenIds(IEnumerable<int> lieferantenBestellungsPositionsIds) {
         foreach (var chunk in lieferantenBestellungsPositionsIds.InSetsOf(100)) {
            // Like the order-id variant, this narrows the base query with an extra condition, here
            // on the position's own key. Ids of positions that are undelivered or not linked to a
            // status-5 invoice are silently left out.
            var sql = FindAllSql + " \r\n    AND tLieferantenBestellungPos.kLieferantenBestellungPos IN (" + string.Join(",", chunk) + ");";
            foreach (var position in Connection.Query<Lieferantenbestellungsposition>(sql)) {
               yield return position;
            }
         }
      }
   }
}
