namespace CYLATRO.Infrastructure.Ioc
{
    /// <summary>
    /// The whole container: registering, resolving and creating.
    /// </summary>
    public interface IServicePool : IInstanceResolver, ITypeRegistrar, IDependencyResolver, ITypeFactory
    {
    }
}
