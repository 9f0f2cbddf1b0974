/*
 * Internal contract whose CopyTo method takes another ICloneableEntity as its target.
 */
namespace CYLATRO.Database.Entities
{
    internal interface ICloneableEntity
    {
        void CopyTo(ICloneableEntity item);
    }
}
