/*
 * Composite UI module that works like the core aggregate and adds forwarding of view data template
 * and navigation target configuration. Children registered with RegisterModule live in a HashSet,
 * and each forwarding method calls them in the set's enumeration order. It logs the first failure
 * with the child's type name and rethrows it, so later children are skipped. Methods reached
 * through IDynamicCoreModule or IDynamicUiModule forward only to children implementing that
 * interface, except both Configure methods, which reach every child. A plain IModule child is
 * therefore configured through the dynamic path but never started or shut down by it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity.Dynamic;
using CYLATRO.Infrastructure.Navigation;
using log4net;
using System.Threading;
using System.Threading.Tasks;

namespace CYLATRO.Infrastructure.Modularity.Dynamic.Legacy
{
    public abstract class DynamicAggregateUiModuleBase
        : IDynamicUiModule, IModule
    {
        #region Fields

        private static readonly ILog Logger = LogManager.GetLogger(typeof(DynamicAggregateCoreModuleBase));
        /// <summary>
        /// A HashSet, so a child equal to one already held is not registered again.
        /// </summary>
        private readonly ICollection<IModule> _modules = new HashSet<IModule>();

        #endregion

        #region Ctor

        protected DynamicAggregateUiModuleBase()
        {
        }

        #endregion

        #region Accessors

        /// <summary>
        /// When true, an attempt to register this class or one of its bases throws instead of being
        /// ignored.
        /// </summary>
        protected bool ThrowException { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Resolves the child through the type factory, or through the parameterless constructor
        /// when the factory returns null; a creation failure is only logged, leaving the aggregate
        /// without that child.
        /// </summary>
        protected void RegisterModule<TModule>()
            where TModule : class, IModule, new()
        {
            var factory = this.GetTypeFactory();
            // `this is TModule` also holds when TModule is a base class of this aggregate, so that
            // case is treated as self-registration.
            if (this is TModule || this.GetType() == typeof(TModule))
            {
                if (this.ThrowException)
                {
                    throw new InvalidOperationException(
                        "Als Modul darf man nicht sich selbst oder Unterklassen von sich Registrieren");
                }

                return;
            }

            try
            {
                var module = factory.CreateInstance<TModule>() ?? new TModule();
                this._modules.Add(module);
            }
            catch (Exception e)
            {
                Logger.Error(
                    $"Fehler beim Laden des Moduls '{typeof(TModule).FullName}', Message: {e.Message}",
                    e);
            }
        }

        #region Implementation of IDynamicCoreModule

        /// <summary>
        /// Union of the children's markers, which TopologicSort uses to place the whole aggregate
        /// after its children's dependencies; non-core children add nothing.
        /// </summary>
        public IEnumerable<Type> DependendModuleMarkers =>
            this._modules.OfType<IDynamicCoreModule>().SelectMany(x => x.DependendModuleMarkers);

        void IDynamicCoreModule.Configure(ITypeRegistrar typeRegistrar)
        {
            foreach (var module in this._modules)
            {
                try
                {
                    module.Configure(typeRegistrar);
                }
                catch (Exception e)
                {
                    Logger.Error(
                        $"Fehler beim Configure des Moduls '{module.GetType().FullName}', Message: {e.Message}",
                        e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Children start one at a time in set order, each awaited before the next, all with the
        /// same token.
        /// </summary>
        async Task IDynamicCoreModule.StartupAsync(IDependencyResolver dependencyResolver, CancellationToken cancellationToken)
        {
            foreach (var module in this._modules.OfType<IDynamicCoreModule>())
            {
                try
                {
                    await module.StartupAsync(dependencyResolver, cancellationToken).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Error(
                        $"Fehler beim Startup des Moduls '{module.GetType().FullName}', Message: {e.Message}",
                        e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Shutdown walks the children in the same forward set order as startup.
        /// </summary>
        async Task IDynamicCoreModule.ShutdownAsync(IDependencyResolver dependencyResolver)
        {
            foreach (var module in this._modules.OfType<IDynamicCoreModule>())
            {
                try
                {
                    await module.ShutdownAsync(dependencyResolver).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Error(
                        $"Fehler beim Shutdown des Moduls '{module.GetType().FullName}', Message: {e.Message}",
                        e);
                    throw;
                }
            }
        }

        #endregion

        #region Implementation of IDynamicUiModule

        /// <summary>
        /// Only children implementing IDynamicUiModule are asked for templates here; a child that
        /// implements only IModule is reached through IModule.ConfigureViewDataTemplates instead.
        /// </summary>
        void IDynamicUiModule.ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry)
        {
            foreach (var module in this._modules.OfType<IDynamicUiModule>())
            {
                try
                {
                    module.ConfigureViewDataTemplates(dataTemplateRegistry);
                }
                catch (Exception e)
                {
                    Logger.Error(
                        $"Fehler beim ConfigureViewDataTemplates des Moduls '{module.GetType().FullName}', Message: {e.Message}",
                        e);
                    throw;
                }
            }
        }

        /// <summary>
        /// On this path only IDynamicUiModule children register navigation targets.
        /// </summary>
        void IDynamicUiModule.ConfigureNavigationTargets(INavigationTargetRegistry navigationTargetRegistry)
        {
            foreach (var module in this._modules.OfType<IDynamicUiModule>())
            {
                try
                {
                    module.ConfigureNavigationTargets(navigationTargetRegistry);
                }
                catch (Exception e)
                {
                    Logger.Error(
                        $"Fehler beim ConfigureNavigationTargets des Moduls '{module.GetType().FullName}', Message: {e.Message}",
                        e);
                    throw;
                }
            }
        }

        #endregion

        #region IModule explicit member implementation

        /// <summary>
        /// The synchronous legacy startup reaches every child, including those without the async
        /// core interface.
        /// </summary>
        void IModule.Startup(IInstanceResolver instanceResolver)
        {
            foreach (var module in this._modules)
            {
                try
                {
                    module.Startup(instanceResolver);
                }
                catch (Exception e)
                {
                    Logger.Error(
                        $"Fehler beim Startup des Moduls '{module.GetType().FullName}', Message: {e.Message}",
                        e);
                    throw;
                }
            }
        }

        void IModule.Shutdown()
        {
            foreach (var module in this._modules)
            {
                try
                {
                    module.Shutdown();
                }
                catch (Exception e)
                {
                    Logger.Error(
                        $"Fehler beim Shutdown des Moduls '{module.GetType().FullName}', Message: {e.Message}",
                        e);
                    throw;
                }
            }
        }

        /// <summary>
        /// The IModule path forwards navigation targets to every child, unlike the core aggregate,
        /// where these IModule methods are empty.
        /// </summary>
        void IModule.ConfigureNavigationTargets(INavigationTargetRegistry navigationTargetRegistry)
        {
            foreach (var module in this._modules)
            {
                try
                {
                    module.ConfigureNavigationTargets(navigationTargetRegistry);
                }
                catch (Exception e)
                {
                    Logger.Error(
                        $"Fehler beim ConfigureNavigationTargets des Moduls '{module.GetType().FullName}', Message: {e.Message}",
                        e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Forwards to every child, including those that do not implement IDynamicUiModule.
        /// </summary>
        void IModule.ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry)
        {
            foreach (var module in this._modules)
            {
                try
                {
                    module.ConfigureViewDataTemplates(dataTemplateRegistry);
                }
                catch (Exception e)
                {
                    Logger.Error(
                        $"Fehler beim ConfigureViewDataTemplates des Moduls '{module.GetType().FullName}', Message: {e.Message}",
                        e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same all-children forwarding as IDynamicCoreModule.Configure, for callers using the
        /// legacy interface.
        /// </summary>
        void IModule.Configure(ITypeRegistrar typeRegistrar)
        {
            foreach (var module in this._modules)
            {
                try
                {
                    module.Configure(typeRegistrar);
                }
                catch (Exception e)
                {
                    Logger.Error(
                        $"Fehler beim Configure des Moduls '{module.GetType().FullName}', Message: {e.Message}",
                        e);
                    throw;
                }
            }
        }

        #endregion

        #endregion
    }
}
