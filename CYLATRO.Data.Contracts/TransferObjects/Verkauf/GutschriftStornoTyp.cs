namespace CYLATRO.Data.Contracts.TransferObjects.Verkauf
{
    /// <summary>
    /// Kind of a credit note cancellation (stored as tinyint). The code names no member; values are the stored numbers.
    /// </summary>
    public enum GutschriftStornoTyp : byte
    {
    }
}
