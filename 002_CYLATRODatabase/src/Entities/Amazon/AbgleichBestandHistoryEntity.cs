/*
 * Adds nothing to AbgleichBestandHistoryEntityBase, which maps the Amazon.tAbgleichBestandHistory
 * table.
 */
namespace CYLATRO.Database.Entities.Amazon
{
    public class AbgleichBestandHistoryEntity : AbgleichBestandHistoryEntityBase
    {
    }
}
