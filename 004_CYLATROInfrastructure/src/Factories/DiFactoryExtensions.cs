/*
 * Registers both runtime factories in a service collection and leaves any registration already
 * present for those service types untouched.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;


namespace CYLATRO.Infrastructure.Factories
{
    public static class DiFactoryExtensions
    {
        public static IServiceCollection AddRuntimeFactories(this IServiceCollection serviceCollection)
        {
            if (serviceCollection is null)
                throw new ArgumentNullException(nameof(serviceCollection));

            // Scoped, so each scope gets its own DynamicRuntimeFactory and therefore its own cache
            // of compiled constructor factories.
            serviceCollection.TryAddScoped(typeof(IDynamicRuntimeFactory<>), typeof(DynamicRuntimeFactory<>));
            serviceCollection.TryAddTransient<IActivatorFactory, ActivatorFactory>();

            return serviceCollection;
        }
    }
}
