using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A message of a ticket's history as the details list it; its contents are loaded on demand.</summary>
    public sealed class TicketdetailsNachricht
    {
        public TicketItemKey Key { get; init; }

        public TicketKey TicketKey { get; init; }

        /// <summary>The writer of an outgoing message; null for mails that came in.</summary>
        public ErstellerDataForUi Ersteller { get; init; }

        public DateTime Erstelldatum { get; init; }

        /// <summary>When the mail came in (the creation date for outgoing ones).</summary>
        public DateTime Empfangsdatum { get; init; }

        /// <summary>When an outgoing message was sent; the date the mail names for incoming ones.</summary>
        public DateTime? Sendedatum { get; init; }

        public MessageDirection Richtung { get; init; }

        public string Betreff { get; init; }

        /// <summary>The subject with the ticket number, as an answer must carry it.</summary>
        public string BetreffMitEindeutigerId { get; init; }

        public IReadOnlyList<string> Empfaenger { get; init; } = Array.Empty<string>();

        public IReadOnlyList<CcForUi> Cc { get; init; } = Array.Empty<CcForUi>();

        public ResponseChannel AbsenderAntwortkanal { get; init; }

        public IReadOnlyList<ResponseChannel> AntwortAnResponseChannel { get; init; } = Array.Empty<ResponseChannel>();

        public AusgangskanalKey EmailAusgangskanalKey { get; init; }

        public EmailEingangskanalKey EmailEingangskanalKey { get; init; }

        public bool IstInitialeNachrichtDesTickets { get; init; }

        public bool HatAnhaenge { get; init; }

        public bool HatVorgaengeZugeordnet { get; init; }

        public bool EingebetteteBilderAnzeigen { get; init; }
    }
}
