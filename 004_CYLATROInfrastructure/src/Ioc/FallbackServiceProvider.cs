using System;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Infrastructure.Ioc;

/// <summary>
/// Resolves from the inner provider first and asks the fallback factory only when that yields null.
/// </summary>
internal class FallbackServiceProvider : IServiceProvider
{
	private readonly IServiceProvider _innerProvider;
	private readonly Func<Type, object?> _fallbackFactory;

	public FallbackServiceProvider(IServiceProvider innerProvider, Func<Type, object?> fallbackFactory)
	{
		_innerProvider = innerProvider ?? throw new ArgumentNullException(nameof(innerProvider));
		_fallbackFactory = fallbackFactory ?? throw new ArgumentNullException(nameof(fallbackFactory));
	}

	public object? GetService(Type serviceType)
	{
		// Versuche zuerst die Instanz aus dem inneren DI-Container
		var service = _innerProvider.GetService(serviceType);
		// A registration that resolves to null also falls through to the fallback, as if it were
		// unregistered.
		if (service != null)
		{
			return service;
		}

		// Fallback, falls der innere Container die Instanz nicht kennt
		return _fallbackFactory(serviceType);
	}
}
