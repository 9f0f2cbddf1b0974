/*
 * Base class for single modules. The public Configure, StartupAsync and ShutdownAsync check their
 * argument with CodeGuard and then hand off to the protected Core methods, of which only
 * ConfigureCore must be overridden. Dependencies are declared by type through AddDependendModule
 * and read back through DependendModuleMarkers.
 */
namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using CYLATRO.Infrastructure.Ioc;
    using CYLATRO.Shared.Extensions;

    /// <summary>
    /// Basisklasse für alle Module + IModuleDescriptor Marker um das Registrieren zu automatisieren.
    /// </summary>
    public abstract class DynamicCoreModuleBase : IDynamicCoreModule
    {
        /// <summary>
        /// Filled by AddDependendModule. A type added twice is listed twice.
        /// </summary>
        private readonly IList<Type> _dependendModules = new List<Type>();

        protected DynamicCoreModuleBase()
        { }

        protected abstract void ConfigureCore(ITypeRegistrar typeRegistrar);

        protected void AddDependendModule<TModuleDescriptor>()
            where TModuleDescriptor : IModuleDescriptor
            => this._dependendModules.Add(typeof(TModuleDescriptor));

        /// <summary>
        /// ToArray returns a copy, so a caller's enumeration is not affected by later
        /// AddDependendModule calls and cannot change the list.
        /// </summary>
        public IEnumerable<Type> DependendModuleMarkers => this._dependendModules.ToArray();

        /// <summary>
        /// Both return an already completed task by default, so modules with nothing to start or
        /// stop need not override them.
        /// </summary>
        protected virtual Task StartupCoreAsync(IDependencyResolver dependencyResolver, CancellationToken cancellationToken) => Task.CompletedTask;

        protected virtual Task ShutdownCoreAsync(IDependencyResolver dependencyResolver) => Task.CompletedTask;

        public void Configure(ITypeRegistrar typeRegistrar)
        {
            CodeGuard.ArgumentNotNull(typeRegistrar, nameof(typeRegistrar));

            this.ConfigureCore(typeRegistrar);
        }

        public Task StartupAsync(IDependencyResolver dependencyResolver, CancellationToken cancellationToken = default)
        {
            CodeGuard.ArgumentNotNull(dependencyResolver, nameof(dependencyResolver));

            return this.StartupCoreAsync(dependencyResolver, cancellationToken);
        }

        public Task ShutdownAsync(IDependencyResolver dependencyResolver)
        {
            CodeGuard.ArgumentNotNull(dependencyResolver, nameof(dependencyResolver));

            return this.ShutdownCoreAsync(dependencyResolver);
        }
    }
}
