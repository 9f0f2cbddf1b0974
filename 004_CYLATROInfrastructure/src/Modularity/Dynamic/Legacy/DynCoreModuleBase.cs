using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Navigation;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Infrastructure.Modularity.Dynamic.Legacy
{
    /// <summary>
    /// Basisklasse für Module die zur Anwendung dynamisch hinzugefügt bzw. entfernt werden können.
    /// </summary>
    public abstract class DynCoreModuleBase : IModule, IDynamicCoreModule
    {
        #region Implementation of IModule

        /// <summary>
        /// Fährt das Modul hoch.
        /// </summary>
        public virtual Task StartupAsync(IDependencyResolver dependencyResolver, CancellationToken cancellationToken = default)
        {
            // The instance resolver is taken from the dependency resolver, so Startup overrides
            // only see the synchronous resolver; the cancellation token is not passed on and
            // cannot stop startup.
            Startup(dependencyResolver.GetInstanceResolver());
            return Task.CompletedTask;
        }

        /// <summary>
        /// Fährt das Modul herunter.
        /// </summary>
        public virtual Task ShutdownAsync(IDependencyResolver dependencyResolver)
        {
            // Shutdown runs synchronously; the dependency resolver is not passed to overrides.
            Shutdown();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Explicit implementation checks the registrar for null first, so the public virtual
        /// Configure can assume a non-null argument when called through IDynamicCoreModule.
        /// </summary>
        void IDynamicCoreModule.Configure(ITypeRegistrar typeRegistrar)
        {
            typeRegistrar.ArgumentNotNull(nameof(typeRegistrar));
            Configure(typeRegistrar);
        }

        #endregion

        #region Lebenszyklus

        /// <summary>
        /// Konfiguration des Moduls
        /// </summary>
        public virtual void Configure(ITypeRegistrar typeRegistrar)
        {
        }

        /// <summary>
        /// Startet das Modul.
        /// </summary>
        public virtual void Startup(IInstanceResolver instanceResolver)
        {
        }

        /// <summary>
        /// Empty by default; overrides release what Startup acquired.
        /// </summary>
        public virtual void Shutdown()
        {
        }

        #endregion
        
        /// <summary>
        /// Not virtual and empty: a core module contributes no navigation targets or view data
        /// templates through these calls.
        /// </summary>
        public void ConfigureNavigationTargets(INavigationTargetRegistry navigationTargetRegistry)
        {
        }

        /// <summary>
        /// Konfiguration der <see cref="IDataTemplateRegistry"/>
        /// </summary>
        public void ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry)
        {
        }


        /// <summary>
        /// Verweise auf andere Module die ebenfalls mit <see cref="ModuleProvider.UseModules"/> registriert werden müssen
        /// </summary>
        public virtual IEnumerable<Type> DependendModuleMarkers { get; } = Array.Empty<Type>();
    }
}
