namespace CYLATRO.Domain.Base
{
    /// <summary>
    /// Marks an entity read from a database view; it maps back to its table entity with
    /// <see cref="ViewEntityToEntityMapperExtensions.MapFromView{TEntity,TViewEntity}"/>.
    /// </summary>
    public interface IViewEntity
    {
    }
}
