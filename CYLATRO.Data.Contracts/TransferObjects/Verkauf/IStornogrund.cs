namespace CYLATRO.Data.Contracts.TransferObjects.Verkauf
{
    /// <summary>
    /// A cancellation reason (order, invoice or credit note).
    /// </summary>
    public interface IStornogrund
    {
        int Id { get; }

        string Stornogrund { get; }

        bool IstKommentarErforderlich { get; }
    }
}
