namespace CYLATRO.Infrastructure.Ioc
{
    /// <summary>
    /// Resolves and creates instances from the container (modules get it in Startup).
    /// </summary>
    public interface IInstanceResolver : IDependencyResolver, ITypeFactory
    {
    }
}
