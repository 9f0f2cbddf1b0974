/*
 * Carries the customer number and the customer's latest order: order and delivery-note keys with
 * their numbers, delivery status, total with its currency, and shipping and payment method. Every
 * property is init-only, so values are set in an object initializer and stay fixed afterwards.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.KundenVerwaltung;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>The customer's most recent order as the details' side panel shows it.</summary>
    public sealed class TicketdetailsRecentCustomerData
    {
        public string Kundennummer { get; init; }

        public VerkaufAuftragKey BestellungKeyLetzterAuftrag { get; init; }

        public string LetzteAuftragsnummer { get; init; }

        public LieferscheinKey LieferscheinKeyLetzterAuftrag { get; init; }

        public string LetzteLieferscheinnummer { get; init; }

        public AuftragLieferStatus LetzterLieferstatus { get; init; }

        public decimal LetzteSumme { get; init; }

        public string LetzteSummeWaehrung { get; init; }

        public string LetzteVersandart { get; init; }

        public string LetzteZahlungsart { get; init; }
    }
}
