/*
 * Routes the interface CopyTo to an overridable typed CopyTo whose base copies nothing, so each
 * subclass adds its own fields; a target that is not an EntityBase fails the cast.
 */
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Entities
{
    public abstract partial class EntityBase : ChangeTrackingObject, ICloneableEntity
    {
        void ICloneableEntity.CopyTo(ICloneableEntity item)
        {
            CopyTo((EntityBase)item);
        }

        protected virtual void CopyTo(EntityBase item)
        {
        }
    }
}
