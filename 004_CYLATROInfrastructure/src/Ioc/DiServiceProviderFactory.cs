/*
 * Connects DiContainer to a host builder: the host's services go to the DiContainer singleton, and
 * that singleton's collection and provider are returned in place of the host's own.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Infrastructure.Ioc;

internal class DiServiceProviderFactory : IServiceProviderFactory<IServiceCollection>
{
	public IServiceCollection CreateBuilder(IServiceCollection services)
	{
		DiContainer.UseHostBuilder(services);

		return DiContainer.Instance.ServiceCollection;
	}

	public IServiceProvider CreateServiceProvider(IServiceCollection containerBuilder)
	{
		return DiContainer.Instance.CreateProvider();
	}
}
