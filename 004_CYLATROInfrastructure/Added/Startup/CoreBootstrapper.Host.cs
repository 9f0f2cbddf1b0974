using CYLATRO.Infrastructure.Ioc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace CYLATRO.Infrastructure.Startup
{
    public abstract partial class CoreBootstrapper
    {
        private object _hostBuilder;

        /// <summary>
        /// The .NET host builder (an <see cref="IHostBuilder"/> or a <see cref="HostApplicationBuilder"/>)
        /// the bootstrapper runs in: the host is built on the process container, in place of the
        /// bootstrapper's own provider build, once all modules are configured.
        /// </summary>
        public object HostBuilder
        {
            get => _hostBuilder;
            set
            {
                switch (value)
                {
                    case IHostBuilder hostBuilder:
                        hostBuilder.UseServiceProviderFactory(new DiServiceProviderFactory());
                        RegisterHostBuilderCallback(() => hostBuilder.Build());
                        break;
                    case HostApplicationBuilder applicationBuilder:
                        RegisterHostBuilderCallback(() =>
                        {
                            applicationBuilder.ConfigureContainer(new DiServiceProviderFactory());
                            applicationBuilder.Build();
                        });
                        break;
                    default:
                        throw new ArgumentException("Expected an IHostBuilder or a HostApplicationBuilder.", nameof(value));
                }

                _hostBuilder = value;
            }
        }
    }
}
