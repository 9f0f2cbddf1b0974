/*
 * Wraps an IServiceCollection so that DiExtensions.AddRegistration can be chained after
 * AddMultiple. The type parameter carries the implementation type through the chain.
 */
using CYLATRO.Shared.Extensions;
using Microsoft.Extensions.DependencyInjection;


namespace CYLATRO.Infrastructure.Ioc
{
    internal class MultiRegistrationServiceCollection<TService> : IMultiRegistrationServiceCollection<TService>
    {
        public MultiRegistrationServiceCollection(IServiceCollection serviceCollection)
        {
            CodeGuard.ArgumentNotNull(serviceCollection, nameof(serviceCollection));

            ServiceCollection = serviceCollection;
        }

        public IServiceCollection ServiceCollection { get; }
    }
}
