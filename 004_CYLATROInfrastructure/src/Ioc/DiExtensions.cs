using System;
using Microsoft.Extensions.DependencyInjection;
using CYLATRO.Shared.Extensions;
using CYLATRO.Infrastructure.Ioc;



namespace CYLATRO.Infrastructure.Ioc
{
    /// <summary>
    ///     Provides extension methods for the DI functionality.
    /// </summary>
    public static class DiExtensions
    {
        /// <summary>
        ///     Declares a interface type <typeparamref name="TService"/> as service implemented by multiple implementations.
        /// </summary>
        /// <typeparam name="TService">The service type.</typeparam>
        /// <param name="serviceCollection">The service collection.</param>
        public static IMultiRegistrationServiceCollection<TService> AddMultiple<TService>(this IServiceCollection serviceCollection)
            where TService : class
        {
            // Throws when the collection is null, so no descriptor is added to a missing
            // collection.
            CodeGuard.ArgumentNotNull(serviceCollection, nameof(serviceCollection));

            // The service type is registered as its own singleton implementation, so TService must
            // be a concrete class; every interface added later resolves to this one instance.
            serviceCollection.Add(ServiceDescriptor.Singleton<TService, TService>());

            // The wrapper only carries the collection so the AddRegistration calls can be chained
            // onto it.
            return new MultiRegistrationServiceCollection<TService>(serviceCollection);
        }

        /// <summary>
        /// Register a interface type of <typeparamref name="TService"/> as service of the implementation <typeparamref name="TServiceImplementation"/>.
        /// </summary>
        /// <typeparam name="TService">The service type.</typeparam>
        /// <typeparam name="TServiceImplementation">The service implementation type.</typeparam>
        /// <param name="serviceCollection">The service collection.</param>
        public static IMultiRegistrationServiceCollection<TServiceImplementation> AddRegistration<TService, TServiceImplementation>(this IMultiRegistrationServiceCollection<TServiceImplementation> serviceCollection)
            where TService : class
            where TServiceImplementation : class, TService
        {
            CodeGuard.ArgumentNotNull(serviceCollection, nameof(serviceCollection));

            // Each interface is a transient forwarder to the implementation registration, so all
            // interfaces share whatever lifetime that registration has; if the implementation is
            // not registered, GetService returns null.
            serviceCollection.ServiceCollection.Add(ServiceDescriptor.Transient(typeof(TService), provider => provider.GetService<TServiceImplementation>()));
            return serviceCollection;
        }

        /// <summary>
        /// Creates a sealed instance based on the container instance.
        /// </summary>
        /// <typeparam name="T">The type of the instance.</typeparam>
        /// <param name="serviceProvider">The service provider instance.</param>
        /// <param name="arguments">The additional constructor parameters.</param>
        public static T CreateInstance<T>(this IServiceProvider serviceProvider, params object[] arguments)
        {
            CodeGuard.ArgumentNotNull(serviceProvider, nameof(serviceProvider));

            // Arguments are matched to constructor parameters by type and the remaining parameters
            // come from the provider; a constructor that cannot be satisfied throws.
            return ActivatorUtilities.CreateInstance<T>(serviceProvider, arguments);
        }

        /// <summary>
        /// Activates the strict mode for the pool which means that resolving an not registered specific instance throws an exception.
        /// </summary>
        /// <param name="pool">The service pool.</param>
        /// <param name="activate">Activate or deactivate strict mode.</param>
        public static void ActivateStrictMode(this IServicePool pool, bool activate = true)
        {
            CodeGuard.ArgumentNotNull(pool, nameof(pool));
            // Only DiContainer has a strict-mode switch; any other pool throws instead of silently
            // ignoring the request.
            if (pool is DiContainer container)
            {
                container.StrictMode = activate;
            }
            else
            {
                throw new InvalidOperationException("The service pool does not support strict mode activation.");
            }
        }
    }
}
