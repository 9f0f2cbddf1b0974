namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung
{
    /// <summary>A business record (order, invoice …) that can be attached to an answer as a document.</summary>
    public interface IVorgang
    {
        VorgangsTyp Typ { get; }

        /// <summary>The record's number as users know it.</summary>
        string Vorgangsbezeichnung { get; }

        /// <summary>The record's key as text.</summary>
        string Id { get; }
    }
}
