/*
 * Composite module that groups child modules and forwards every lifecycle call to them, so one
 * exported class can stand for several legacy IModule implementations. Subclasses add children
 * with RegisterModule and they are held in a HashSet, so forwarding follows the set's enumeration
 * order rather than necessarily registration order. Each forwarding method logs the first child
 * failure with that child's type name and rethrows it, which skips the remaining children. Async
 * startup and shutdown reach only children that implement IDynamicCoreModule, while both Configure
 * methods and the IModule lifecycle reach every child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity.Dynamic;
using CYLATRO.Infrastructure.Navigation;
using log4net;

namespace CYLATRO.Infrastructure.Modularity.Dynamic.Legacy
{
    public abstract class DynamicAggregateCoreModuleBase
        : IDynamicCoreModule, IModule
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(DynamicAggregateCoreModuleBase));
        /// <summary>
        /// A HashSet, so a child equal to one already held is not added twice.
        /// </summary>
        private readonly ICollection<IModule> _modules = new HashSet<IModule>();
        #region Ctor

        protected DynamicAggregateCoreModuleBase()
        {
        }

        #endregion

        /// <summary>
        /// When true, registering this module's own type or a base of it throws instead of being
        /// silently skipped.
        /// </summary>
        protected bool ThrowException { get; set; }

        /// <summary>
        /// Creates the child through the type factory and falls back to the parameterless
        /// constructor when the factory returns null. Creation errors are logged and swallowed, so
        /// the aggregate simply runs without that child.
        /// </summary>
        protected void RegisterModule<TModule>()
            where TModule : class, IModule, new()
        {
            var factory = this.GetTypeFactory();
            // `this is TModule` is also true when TModule is a base class of this aggregate, so
            // registering a base is refused just like registering itself.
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

        /// <summary>
        /// Union of the children's markers, which TopologicSort uses to order the aggregate as a
        /// whole; children that are not IDynamicCoreModule contribute none, and duplicates are
        /// kept.
        /// </summary>
        public IEnumerable<Type> DependendModuleMarkers =>
            this._modules.OfType<IDynamicCoreModule>().SelectMany(x => x.DependendModuleMarkers);

        #region Implementation of IDynamicCoreModule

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
        /// Children are awaited one after another, never concurrently, and all receive the same
        /// cancellation token.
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
        /// Shuts children down in the same set order as startup, not reversed.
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

        #region IModule explicit member implementation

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
        /// Empty, so UI configuration is not forwarded to children through this core aggregate.
        /// </summary>
        void IModule.ConfigureNavigationTargets(INavigationTargetRegistry navigationTargetRegistry)
        {
        }

        void IModule.ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry)
        {
        }

        /// <summary>
        /// Same forwarding as IDynamicCoreModule.Configure, reached when the aggregate is used
        /// through the legacy IModule interface.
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
    }
}
