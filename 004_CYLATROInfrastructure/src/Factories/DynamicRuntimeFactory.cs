using System;
using System.Collections.Concurrent;
using Microsoft.Extensions.DependencyInjection;
using System.Linq;

namespace CYLATRO.Infrastructure.Factories;

/// <summary>
/// Caches one compiled constructor factory per combination of argument types; the cache lives as
/// long as the scope that resolved it.
/// </summary>
internal sealed class DynamicRuntimeFactory<T> : IDynamicRuntimeFactory<T>
{
	private readonly IServiceProvider _sp;
	private readonly ConcurrentDictionary<string, ObjectFactory> _cache = new();

	public DynamicRuntimeFactory(IServiceProvider sp)
		=> _sp = sp ?? throw new ArgumentNullException(nameof(sp));

	public T Create(params object[] args)
	{
		// A null argument is keyed as object, so a constructor matching on the concrete type may
		// not be found for it.
		var argTypes = args.Select(a => a?.GetType() ?? typeof(object)).ToArray();
		// Example: arguments "a" and 5 give the key "System.String|System.Int32".
		string key = string.Join("|", argTypes.Select(t => t.FullName));

		var factory = _cache.GetOrAdd(key, _ =>
			ActivatorUtilities.CreateFactory(typeof(T), argTypes));

		// Arguments must be in the order of the types the cached factory was built for, which the
		// key guarantees.
		return (T)factory(_sp, args);
	}
}
