/*
 * Extension methods that attach a CoreBootstrapper-derived bootstrapper to either a generic
 * IHostBuilder or a HostApplicationBuilder, let a caller-supplied action configure it, and then
 * resolve the resulting IHost. Both build overloads follow the same order: register the builder
 * with the service collection, assign it to the bootstrapper, run the action, then resolve the
 * host. Each run overload builds through its matching build overload and then awaits the host.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Shared.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CYLATRO.Infrastructure.Startup
{
    public static class HostBuilderExtensions
    {
        public static IHost BuildBootstrapper<TBootstrapper>(this IHostBuilder hostBuilder,
            Action<TBootstrapper, IHostBuilder> executeBootstrapper, TBootstrapper bootstrapperInstance = null)
            where TBootstrapper : CoreBootstrapper, new()
        {
            hostBuilder.ArgumentNotNull(nameof(hostBuilder));
            executeBootstrapper.ArgumentNotNull(nameof(executeBootstrapper));

            // For IHostBuilder the registration is queued as a ConfigureServices callback instead
            // of being applied to a service collection at once.
            hostBuilder.ConfigureServices(serviceCollection => serviceCollection.UseHostBuilder());

            // A supplied instance is used as is; otherwise one is created through the
            // parameterless constructor that the new() constraint guarantees.
            var bootstrapper = bootstrapperInstance ?? new TBootstrapper();
            bootstrapper.HostBuilder = hostBuilder;

            executeBootstrapper(bootstrapper, hostBuilder);
            // The host comes from the IServiceProvider held by the builder's dependency resolver,
            // not from a Build call here; GetRequiredService throws if no IHost is registered.
            return hostBuilder.GetDependencyResolver().GetInstance<IServiceProvider>()
                .GetRequiredService<IHost>();
        }
        public static IHost BuildBootstrapper<TBootstrapper>(this HostApplicationBuilder hostBuilder,
            Action<TBootstrapper, HostApplicationBuilder> executeBootstrapper, TBootstrapper bootstrapperInstance = null)
            where TBootstrapper : CoreBootstrapper, new()
        {
            hostBuilder.ArgumentNotNull(nameof(hostBuilder));
            executeBootstrapper.ArgumentNotNull(nameof(executeBootstrapper));

            // HostApplicationBuilder exposes Services directly, so the registration happens
            // immediately.
            hostBuilder.Services.UseHostBuilder();

            var bootstrapper = bootstrapperInstance ?? new TBootstrapper();
            bootstrapper.HostBuilder = hostBuilder;

            executeBootstrapper(bootstrapper, hostBuilder);
            return hostBuilder.GetDependencyResolver().GetInstance<IServiceProvider>()
                .GetRequiredService<IHost>();
        }
        public static async Task RunBootstrapperAsync<TBootstrapper>(this IHostBuilder hostBuilder,
            Action<TBootstrapper, IHostBuilder> executeBootstrapper, TBootstrapper bootstrapperInstance = null,
            CancellationToken cancellationToken = default)
            where TBootstrapper : CoreBootstrapper, new()
        {
            hostBuilder.ArgumentNotNull(nameof(hostBuilder));
            executeBootstrapper.ArgumentNotNull(nameof(executeBootstrapper));

            var host = BuildBootstrapper(hostBuilder, executeBootstrapper, bootstrapperInstance);
            // RunAsync starts the host and completes only after it shuts down; cancelling the
            // token triggers that shutdown.
            await host.RunAsync(cancellationToken).ConfigureAwait(false);
        }
        public static async Task RunBootstrapperAsync<TBootstrapper>(this HostApplicationBuilder hostBuilder,
            Action<TBootstrapper, HostApplicationBuilder> executeBootstrapper, TBootstrapper bootstrapperInstance = null,
            CancellationToken cancellationToken = default)
            where TBootstrapper : CoreBootstrapper, new()
        {
            hostBuilder.ArgumentNotNull(nameof(hostBuilder));
            executeBootstrapper.ArgumentNotNull(nameof(executeBootstrapper));

            // Same flow as the IHostBuilder overload, resolving the host through the
            // HostApplicationBuilder build path.
            var host = BuildBootstrapper(hostBuilder, executeBootstrapper, bootstrapperInstance);
            await host.RunAsync(cancellationToken).ConfigureAwait(false);
        }
    }
}
