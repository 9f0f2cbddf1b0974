/*
 * Applies the same aggregation to UI modules. Configure, StartupAsync and ShutdownAsync reach
 * every child, while the two UI steps reach only children that also implement IDynamicUiModule.
 * Each forwarded call runs the children one after another, logs a failing child with its type name
 * and rethrows, so later children are skipped. A failure to create a child is only logged.
 */
namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using CYLATRO.Infrastructure.Ioc;
    using CYLATRO.Infrastructure.Navigation;

    using log4net;

    public abstract class DynamicAggregateUiModuleBase : IDynamicUiModule
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(DynamicAggregateCoreModuleBase));

        /// <summary>
        /// Holds core and UI children together. The UI methods filter with OfType, so a child that
        /// is only a core module gets no template or navigation call. Default equality and the
        /// unspecified HashSet order apply here just as they do in the core aggregate.
        /// </summary>
        private readonly ICollection<IDynamicCoreModule> _modules = new HashSet<IDynamicCoreModule>();

        protected DynamicAggregateUiModuleBase()
        {
        }

        public IEnumerable<Type> DependendModuleMarkers => this._modules.SelectMany(x => x.DependendModuleMarkers);

        protected bool ThrowException { get; set; }

        /// <summary>
        /// If the aggregate itself is a TModule, which covers its own type and its base types, this
        /// returns silently, or throws when ThrowException is set. Otherwise the instance comes
        /// from the type factory, or from new TModule() when the factory returns null. Any
        /// exception during creation is logged and swallowed.
        /// </summary>
        protected void RegisterModule<TModule>()
            where TModule : class, IDynamicCoreModule, new()
        {
            var typeFactory = this.GetTypeFactory();

            if (this is TModule || this.GetType() == typeof(TModule))
            {
                if (this.ThrowException)
                {
                    throw new InvalidOperationException("Als Modul darf man nicht sich selbst oder Unterklassen von sich Registrieren");
                }

                return;
            }

            try
            {
                var instance = typeFactory.CreateInstance<TModule>() ?? new TModule();
                this._modules.Add(instance);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format(CultureInfo.InvariantCulture, "Fehler beim Laden des Moduls '{0}', Message: {1}", typeof(TModule).FullName, ex.Message), ex);
            }
        }

        /// <summary>
        /// These are explicit interface implementations, reachable only through an
        /// IDynamicCoreModule reference. For this to compile, IDynamicUiModule must extend that
        /// interface.
        /// </summary>
        void IDynamicCoreModule.Configure(ITypeRegistrar typeRegistrar)
        {
            foreach (var module in this._modules)
            {
                try
                {
                    module.Configure(typeRegistrar);
                }
                catch (Exception ex)
                {
                    Logger.Error(string.Format(CultureInfo.InvariantCulture, "Fehler beim Configure des Moduls '{0}', Message: {1}", module.GetType().FullName, ex.Message), ex);
                    throw;
                }
            }
        }

        async Task IDynamicCoreModule.StartupAsync(IDependencyResolver dependencyResolver, CancellationToken cancellationToken)
        {
            foreach (var module in this._modules)
            {
                try
                {
                    // Each child is awaited before the next starts, and every child gets the same
                    // cancellationToken.
                    await module.StartupAsync(dependencyResolver, cancellationToken).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Logger.Error(string.Format(CultureInfo.InvariantCulture, "Fehler beim Startup des Moduls '{0}', Message: {1}", module.GetType().FullName, ex.Message), ex);
                    throw;
                }
            }
        }

        async Task IDynamicCoreModule.ShutdownAsync(IDependencyResolver dependencyResolver)
        {
            foreach (var module in this._modules)
            {
                try
                {
                    await module.ShutdownAsync(dependencyResolver).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Logger.Error(string.Format(CultureInfo.InvariantCulture, "Fehler beim Shutdown des Moduls '{0}', Message: {1}", module.GetType().FullName, ex.Message), ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Explicit, so callers need an IDynamicUiModule reference. ConfigureNavigationTargets
        /// below, by contrast, is public on the class.
        /// </summary>
        void IDynamicUiModule.ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry)
        {
            foreach (var module in this._modules.OfType<IDynamicUiModule>())
            {
                try
                {
                    module.ConfigureViewDataTemplates(dataTemplateRegistry);
                }
                catch (Exception ex)
                {
                    Logger.Error(string.Format(CultureInfo.InvariantCulture, "Fehler beim ConfigureViewDataTemplates des Moduls '{0}', Message: {1}", module.GetType().FullName, ex.Message), ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// On an aggregate without UI children this does nothing.
        /// </summary>
        public void ConfigureNavigationTargets(INavigationTargetRegistry navigationTargetRegistry )
        {
            foreach (var module in this._modules.OfType<IDynamicUiModule>())
            {
                try
                {
                    module.ConfigureNavigationTargets(navigationTargetRegistry);
                }
                catch (Exception ex)
                {
                    Logger.Error(string.Format(CultureInfo.InvariantCulture, "Fehler beim ConfigureNavigationTargets des Moduls '{0}', Message: {1}", module.GetType().FullName, ex.Message), ex);
                    throw;
                }
            }
        }
    }
}
