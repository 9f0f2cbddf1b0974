/*
 * Empty subclass of the generated invoice-position base; every column and all behaviour are
 * inherited from it.
 */
namespace CYLATRO.Database.Entities.Verkauf
{
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Data.Contracts.TransferObjects;
    using CYLATRO.Data.Contracts.TransferObjects.Verkauf;

    public class ExterneRechnungPositionEntity : ExterneRechnungPositionEntityBase
    {
    }
}
