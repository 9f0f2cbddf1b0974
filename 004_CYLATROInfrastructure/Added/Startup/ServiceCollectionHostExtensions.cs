using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Shared.Extensions;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Infrastructure.Startup
{
    public static class ServiceCollectionHostExtensions
    {
        /// <summary>
        /// Makes the host's collection the one the process container registers into; what was
        /// registered before (e.g. by a bootstrapper run ahead of the host's build) moves over to it.
        /// </summary>
        public static IServiceCollection UseHostBuilder(this IServiceCollection services)
        {
            services.ArgumentNotNull(nameof(services));

            var current = DiContainer.Instance.ServiceCollection;
            if (!ReferenceEquals(current, services))
            {
                foreach (var descriptor in current.ToList())
                    services.Add(descriptor);
                current.Clear();
            }

            DiContainer.UseHostBuilder(services);
            return services;
        }
    }
}
