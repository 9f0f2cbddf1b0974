/*
 * Implements IVorgang as an immutable triple of record kind, record id kept as a string, and
 * display label. Each value is assigned once in the constructor.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A business record the record recognition linked to a message (Ticketsystem.tNachrichtVorgang).</summary>
    public sealed class ZugeordneterVorgang : IVorgang
    {
        public ZugeordneterVorgang(VorgangsTyp typ, string id, string vorgangsbezeichnung)
        {
            Typ = typ;
            Id = id;
            Vorgangsbezeichnung = vorgangsbezeichnung;
        }

        public VorgangsTyp Typ { get; }

        public string Id { get; }

        public string Vorgangsbezeichnung { get; }
    }
}
