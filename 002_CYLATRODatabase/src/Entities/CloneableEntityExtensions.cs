/*
 * Clones an entity by creating a new T and letting the source copy its state into it.
 */
namespace CYLATRO.Database.Entities
{
    internal static class CloneableEntityExtensions
    {
        public static T Clone<T>(this T entity)
            where T : ICloneableEntity, new()
        {
            var item = new T();
            entity.CopyTo(item);
            return item;
        }
    }
}
