using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung
{
    /// <summary>Queues messages and links them, in passes, to the business records (orders, invoices …) they mention.</summary>
    public interface IVorgangserkennungWorker
    {
        bool IsVorgangserkennungEnabled();

        Task ErkenneVorgaengeFromWorkloadAsync();

        Task InitializeAsync();

        void Push(ISet<TicketKey> ticketKeys);
    }

    public interface IVorgangserkennungScheduler : IDisposable
    {
        void Start(int period, IVorgangserkennungWorker vorgangserkennungWorker);
    }

    public interface IVorgangserkennungService
    {
        /// <summary>Links the messages to the records they name; returns the messages that got a link.</summary>
        Task<HashSet<TicketItemKey>> AssociateVorgaengeAsync(IReadOnlyCollection<TicketItemKey> messageKeys);
    }

    public interface IAnsprechpartnerErkennungService
    {
        IList<TicketKey> GetTicketsOhneAnsprechpartner();

        /// <summary>Assigns customers or suppliers to the tickets by their mail addresses; returns the assignments made.</summary>
        Task<IReadOnlyCollection<ErkannterKontakt>> ErkenneAnsprechpartnerAsync(IReadOnlyCollection<TicketKey> ticketKeys);
    }

    /// <summary>A ticket and the one contact (customer or supplier) recognised for it; the other stays null.</summary>
    public class ErkannterKontakt
    {
        public ErkannterKontakt(TicketKey ticket, KundeKey kunde)
        {
            Ticket = ticket;
            Kunde = kunde;
        }

        public ErkannterKontakt(TicketKey ticket, LieferantKey lieferant)
        {
            Ticket = ticket;
            Lieferant = lieferant;
        }

        public TicketKey Ticket { get; }

        public LieferantKey Lieferant { get; }

        public KundeKey Kunde { get; }
    }

    /// <summary>Kind of business record a message can name.</summary>
    public enum VorgangsTyp
    {
        Artikelnummer,
        Auftrag,
        Bestellnummer,
        Gutschrift,
        Rechnung,
        Retoure,
        Eingangsrechnung,
        Anfragenummer,
        Bestellung,
        Kundennummer,
        Sendungsnummer,
        Angebot,
        /// <summary>A link that names no record (left out where records are offered).</summary>
        KEIN_VORGANG,
    }

    /// <summary>A business record to open: its kind and its id (the record's key as text).</summary>
    public sealed class VorgangsDefintion
    {
        public VorgangsDefintion(VorgangsTyp typ, string id)
        {
            Typ = typ;
            Id = id;
        }

        public VorgangsTyp Typ { get; }

        public string Id { get; }
    }

    /// <summary>Opens the dialog of a linked business record in the module that owns it.</summary>
    public interface IVorgangsDispatcher
    {
        void OpenVorgang(VorgangsDefintion vorgangsDefintion);
    }
}
