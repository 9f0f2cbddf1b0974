/*
 * Base class for dynamic UI modules. Its async lifecycle methods call the overridable synchronous
 * Startup and Shutdown and return an already completed task. The explicit Configure checks the
 * registrar for null before handing it to the overridable Configure. By default the module's own
 * assembly is scanned: data templates through the registry's assembly registration, and navigation
 * targets by registering every exported type assignable to INavigationTarget.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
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
    public abstract class DynModuleBase : IModule, IDynamicUiModule
    {
        #region Implementation of IModule

        /// <summary>
        /// Fährt das Modul hoch.
        /// </summary>
        public Task StartupAsync(IDependencyResolver dependencyResolver, CancellationToken cancellationToken = default)
        {
            // The task is already completed, so an exception from Startup is thrown directly to
            // the caller instead of being carried by the task.
            Startup(dependencyResolver.GetInstanceResolver());
            return Task.CompletedTask;
        }

        /// <summary>
        /// Fährt das Modul herunter.
        /// </summary>
        public Task ShutdownAsync(IDependencyResolver dependencyResolver)
        {
            Shutdown();
            return Task.CompletedTask;
        }


        /// <summary>
        /// IDynamicCoreModule is implemented explicitly here, so callers using that interface
        /// always get the null check before the overridable Configure runs.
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

        public virtual void Shutdown()
        {
        }

        #endregion

        public virtual void ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry)
        {
            var thisModuleType = GetType();
            // A false result from the registry only leads to a trace hint; nothing throws.
            var types = dataTemplateRegistry.RegisterAssembly(thisModuleType.Assembly);

            if (!types)
            {
                Trace.WriteLine($"Keine ViewDataTemplates in Typ {thisModuleType} gefunden. {nameof(ConfigureViewDataTemplates)} sollte überschrieben werden");
            }
        }



        public virtual void ConfigureNavigationTargets(INavigationTargetRegistry navigationTargetRegistry)
        {
            var navigationType = typeof(INavigationTarget);
            var thisModuleType = GetType();

            // GetExportedTypes lists only public types; every one assignable to INavigationTarget
            // is collected, interfaces and abstract types included.
            var types = thisModuleType.Assembly.GetExportedTypes()
                .Where(x => navigationType.IsAssignableFrom(x)).ToList();

            // An empty result only writes a trace message; the loop below then registers nothing.
            if (!types.Any())
            {
                Trace.WriteLine($"Kein NavigationTarget in Typ {thisModuleType} gefunden. {nameof(ConfigureNavigationTargets)} sollte überschrieben werden");
            }

            foreach (var type in types)
            {
                navigationTargetRegistry.Register(type);
            }
        }


        /// <summary>
        /// Verweise auf andere Module die ebenfalls mit <see cref="ModuleProvider.UseModules"/> registriert werden müssen
        /// </summary>
        public virtual IEnumerable<Type> DependendModuleMarkers { get; } = Array.Empty<Type>();
    }
}
