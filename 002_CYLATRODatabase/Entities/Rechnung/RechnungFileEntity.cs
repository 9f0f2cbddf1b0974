namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// A file stored for an invoice; all columns come from <see cref="RechnungFileEntityBase"/>.
    /// </summary>
    public class RechnungFileEntity : RechnungFileEntityBase
    {
    }
}
