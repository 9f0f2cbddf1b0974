/*
 * Concrete Broken entity that adds nothing to its generated base class.
 */
namespace CYLATRO.Database.Entities.Dbo
{
    public class BrokenEntity : BrokenEntityBase
    {
    }
}
