using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>
    /// The shipments of a customer's orders (dbo.tLieferschein with its shipping in dbo.tVersand); the tracking link is the carrier's
    /// tracking address (dbo.tVersandart.cTrackingURL) with the parcel number in place of its placeholder.
    /// </summary>
    public sealed class OffeneSendungenService : IOffeneSendungenService
    {
        internal const string TrackingNumberPlaceholder = "[TrackingID]";

        internal const string SelectSql = @"SELECT TOP (@nAnzahl) a.cAuftragsNr, l.cLieferscheinNr, v.cIdentCode, va.cTrackingURL
FROM Verkauf.tAuftrag a
JOIN dbo.tLieferschein l ON l.kBestellung = a.kAuftrag
JOIN dbo.tVersand v ON v.kLieferschein = l.kLieferschein
LEFT JOIN dbo.tVersandart va ON va.kVersandart = v.kVersandArt
WHERE a.kKunde = @kKunde AND ISNULL(v.cIdentCode, '') <> ''
ORDER BY l.dErstellt DESC, l.kLieferschein DESC";

        public IEnumerable<OffeneSendung> GetNewestShipmentsByKunde(KundeKey kundeKey, int count) =>
            TicketsystemDatabase.Query(SelectSql, r => new OffeneSendung(r.GetString("cAuftragsNr"), r.GetString("cLieferscheinNr"),
                TrackingLink(r.GetString("cTrackingURL"), r.GetString("cIdentCode"))), ("@nAnzahl", count), ("@kKunde", kundeKey.Identifier));

        /// <summary>The carrier's address with the parcel number; the bare number when the carrier has no address.</summary>
        internal static string TrackingLink(string trackingUrl, string identCode) =>
            string.IsNullOrWhiteSpace(trackingUrl)
                ? identCode
                : trackingUrl.Contains(TrackingNumberPlaceholder, StringComparison.OrdinalIgnoreCase)
                    ? trackingUrl.Replace(TrackingNumberPlaceholder, Uri.EscapeDataString(identCode), StringComparison.OrdinalIgnoreCase)
                    : trackingUrl + Uri.EscapeDataString(identCode);
    }
}
