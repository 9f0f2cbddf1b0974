/*
 * Adds nothing to StepLimitEntityBase, whose rows are unique per shop and step ID.
 */
namespace CYLATRO.Database.Entities.Sync
{
    public class StepLimitEntity : StepLimitEntityBase
    {
    }
}
