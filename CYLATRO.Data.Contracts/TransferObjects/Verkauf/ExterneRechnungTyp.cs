namespace CYLATRO.Data.Contracts.TransferObjects.Verkauf
{
    /// <summary>
    /// Whether and how an invoice was made outside the program (stored as tinyint). The code names no member; values are the stored numbers.
    /// </summary>
    public enum ExterneRechnungTyp : byte
    {
    }
}
