namespace CYLATRO.Data.Contracts.TransferObjects.Verkauf
{
    /// <summary>
    /// Kind of an invoice line (stored as tinyint). The code names no member; values are the stored numbers.
    /// </summary>
    public enum Positionstyp : byte
    {
    }
}
