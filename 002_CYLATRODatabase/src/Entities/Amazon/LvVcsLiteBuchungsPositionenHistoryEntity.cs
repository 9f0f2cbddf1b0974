/*
 * Concrete entity class that adds no members and only forwards construction to its base class.
 */
namespace CYLATRO.Database.Entities.Amazon
{
    public class LvVcsLiteBuchungsPositionenHistoryEntity : LvVcsLiteBuchungsPositionenHistoryEntityBase
    {
        public LvVcsLiteBuchungsPositionenHistoryEntity() : base() { }
    }
}
