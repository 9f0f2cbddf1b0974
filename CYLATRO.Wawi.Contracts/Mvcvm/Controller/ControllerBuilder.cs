using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Mvvm.Controller;

namespace CYLATRO.Wawi.Contracts.Mvcvm.Controller;

/// <summary>
/// Creates controllers from the container: a registered type is resolved as registered, any other
/// class is created with its dependencies injected.
/// </summary>
public sealed class ControllerBuilder : IControllerBuilder
{
    private readonly IInstanceResolver _instanceResolver;

    public ControllerBuilder(IInstanceResolver instanceResolver)
    {
        _instanceResolver = instanceResolver ?? throw new ArgumentNullException(nameof(instanceResolver));
    }

    public T CreateControllerOfType<T>()
        where T : class
    {
        return _instanceResolver.IsTypeRegistered<T>() || typeof(T).IsInterface || typeof(T).IsAbstract
            ? _instanceResolver.GetInstance<T>()
            : _instanceResolver.CreateInstance<T>();
    }
}
