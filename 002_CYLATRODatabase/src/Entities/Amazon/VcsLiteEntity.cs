
/*
 * Concrete, instantiable entity that adds no members beyond VcsLiteEntityBase.
 */
namespace CYLATRO.Database.Entities.Amazon
{
    public class VcsLiteEntity : VcsLiteEntityBase
    {
        public VcsLiteEntity() : base() { }
    }
}
