namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// Class RechnungStornoEntity.
    /// </summary>
    public class RechnungStornoEntity : RechnungStornoEntityBase
    {
    }
}
