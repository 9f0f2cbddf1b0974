using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticket
{
    /// <summary>The shipments of a customer's orders, to put their tracking link into an answer.</summary>
    public interface IOffeneSendungenService
    {
        /// <summary>The customer's newest shipments, newest first, at most <paramref name="count"/>.</summary>
        IEnumerable<OffeneSendung> GetNewestShipmentsByKunde(KundeKey kundeKey, int count);
    }
}
