/*
 * Creates objects of any type through ActivatorUtilities, taking constructor arguments from the
 * caller and every other dependency from the stored service provider.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Infrastructure.Factories;

internal sealed class ActivatorFactory : IActivatorFactory
{
    private readonly IServiceProvider _sp;

    public ActivatorFactory(IServiceProvider sp)
        => _sp = sp ?? throw new ArgumentNullException(nameof(sp));

    public T Create<T>(params object[] args)
        => ActivatorUtilities.CreateInstance<T>(_sp, args);
}
