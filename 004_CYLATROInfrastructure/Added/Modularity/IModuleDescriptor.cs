namespace CYLATRO.Infrastructure.Modularity
{
    /// <summary>
    /// Marker of a module; other modules name it as a dependency.
    /// </summary>
    public interface IModuleDescriptor
    {
    }
}
