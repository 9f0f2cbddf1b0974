/*
 * Adds nothing to the generated external-invoice mapping; every column comes from the base.
 */
namespace CYLATRO.Database.Entities.Verkauf
{
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Data.Contracts.TransferObjects;
    using CYLATRO.Data.Contracts.TransferObjects.Verkauf;

    public class ExterneRechnungEntity : ExterneRechnungEntityBase
    {
    }
}
