namespace CYLATRO.Data.Contracts.TransferObjects.Verkauf
{
    /// <summary>
    /// Validity status of a credit note (stored as tinyint). The code names no member; values are the stored numbers.
    /// </summary>
    public enum GutschriftStatus : byte
    {
    }
}
