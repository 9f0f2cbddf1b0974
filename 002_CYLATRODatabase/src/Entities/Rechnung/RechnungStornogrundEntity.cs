using CYLATRO.Data.Contracts.TransferObjects.Verkauf;

namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// Class RechnungStornogrundEntity.
    /// </summary>
    public class RechnungStornogrundEntity : RechnungStornogrundEntityBase, IStornogrund
    {
    }
}
