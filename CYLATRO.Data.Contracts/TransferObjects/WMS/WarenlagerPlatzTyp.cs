namespace CYLATRO.Data.Contracts.TransferObjects.WMS
{
    /// <summary>
    /// Kind of a storage place (stored as tinyint tShop.nWarenlagerPlatzTyp). The code names no member; values are the stored numbers.
    /// </summary>
    public enum WarenlagerPlatzTyp : byte
    {
    }
}
