/*
 * Reads, for one customer, the newest sales order with its shipping method, payment method, gross
 * total and newest delivery note, and maps it to the side panel's data. The query runs on a
 * connection the caller passes in, outside any transaction, and yields at most one row. When the
 * customer has no order, only the customer number is filled.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>The customer's most recent sales order (Verkauf.tAuftrag) with its delivery note, for the details' side panel.</summary>
    internal static class RecentCustomerDataService
    {
        /// <summary>
        /// TOP 1 with ORDER BY dErstellt DESC, kAuftrag DESC picks the newest order, and the key
        /// breaks ties between equal dates. fSumme adds quantity times gross unit price over the
        /// positions, so 2 × 9.50 plus 1 × 5.00 gives 24.00; without positions it is NULL, which
        /// Load turns into 0. OUTER APPLY keeps the order even when it has no delivery note, and
        /// Load then treats a key not above zero as no delivery note with status Offen.
        /// </summary>
        internal const string SelectSql = @"SELECT TOP 1 a.kAuftrag, a.cAuftragsNr, a.cWaehrung, v.cName AS cVersandart, z.cName AS cZahlungsart,
    (SELECT SUM(p.fAnzahl * p.fVkBrutto) FROM Verkauf.tAuftragPosition p WHERE p.kAuftrag = a.kAuftrag) AS fSumme,
    l.kLieferschein, l.cLieferscheinNr
FROM Verkauf.tAuftrag a
LEFT JOIN dbo.tVersandart v ON v.kVersandart = a.kVersandart
LEFT JOIN dbo.tZahlungsart z ON z.kZahlungsart = a.kZahlungsart
OUTER APPLY (SELECT TOP 1 ls.kLieferschein, ls.cLieferscheinNr FROM dbo.tLieferschein ls WHERE ls.kBestellung = a.kAuftrag ORDER BY ls.kLieferschein DESC) l
WHERE a.kKunde = @kKunde
ORDER BY a.dErstellt DESC, a.kAuftrag DESC";

        /// <summary>The data of the customer's last order; only the customer number when there is none.</summary>
        internal static TicketdetailsRecentCustomerData Load(IDbConnection connection, CustomerModel kunde) =>
            TicketsystemDatabase.Query(connection, null, SelectSql, r => new TicketdetailsRecentCustomerData
            {
                Kundennummer = kunde.Nummer,
                BestellungKeyLetzterAuftrag = new VerkaufAuftragKey(r.GetInt("kAuftrag")),
                LetzteAuftragsnummer = r.GetString("cAuftragsNr"),
                LieferscheinKeyLetzterAuftrag = r.GetInt("kLieferschein") > 0 ? new LieferscheinKey(r.GetInt("kLieferschein")) : null,
                LetzteLieferscheinnummer = r.GetString("cLieferscheinNr") ?? string.Empty,
                LetzterLieferstatus = r.GetInt("kLieferschein") > 0 ? AuftragLieferStatus.Geliefert : AuftragLieferStatus.Offen,
                LetzteSumme = r["fSumme"] is DBNull or null ? 0m : Convert.ToDecimal(r["fSumme"]),
                LetzteSummeWaehrung = r.GetString("cWaehrung") ?? string.Empty,
                LetzteVersandart = r.GetString("cVersandart") ?? string.Empty,
                LetzteZahlungsart = r.GetString("cZahlungsart") ?? string.Empty,
            }, ("@kKunde", kunde.KundeKey.Identifier)).FirstOrDefault() ?? new TicketdetailsRecentCustomerData { Kundennummer = kunde.Nummer };
    }
}
