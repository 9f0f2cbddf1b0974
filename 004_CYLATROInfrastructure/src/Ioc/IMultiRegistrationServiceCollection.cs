using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Infrastructure.Ioc;

/// <summary>
/// Represents a service collection that allows to map a single interface type to multiple service implementations.
/// </summary>
public interface IMultiRegistrationServiceCollection<TService>
{
    /// <summary>
    /// Gets the underlying service collection.
    /// </summary>
    IServiceCollection ServiceCollection { get; }
}
