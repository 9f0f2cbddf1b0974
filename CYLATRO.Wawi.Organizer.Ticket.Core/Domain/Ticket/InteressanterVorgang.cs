using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A recent business record of the ticket's customer or supplier, offered to attach to an answer.</summary>
    public sealed class InteressanterVorgang : IVorgang
    {
        public InteressanterVorgang(VorgangsTyp typ, string id, string vorgangsbezeichnung, DateTime erstellDatum)
        {
            Typ = typ;
            Id = id;
            Vorgangsbezeichnung = vorgangsbezeichnung;
            ErstellDatum = erstellDatum;
        }

        public VorgangsTyp Typ { get; }

        public string Id { get; }

        public string Vorgangsbezeichnung { get; }

        public DateTime ErstellDatum { get; }
    }
}
