/*
 * Bundles several IDynamicCoreModule children behind one module. A subclass calls RegisterModule
 * for each child type, and the aggregate then forwards Configure, StartupAsync and ShutdownAsync
 * to every registered child in turn. If a child cannot be created, the error is logged and the
 * child is left out. If a forwarded lifecycle call fails, the error is logged and rethrown, so the
 * children after it are not called. DependendModuleMarkers joins the markers of all children.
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

    using log4net;

    public abstract class DynamicAggregateCoreModuleBase : IDynamicCoreModule
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(DynamicAggregateCoreModuleBase));

        /// <summary>
        /// Children use default equality, so a second instance of an already registered type is
        /// dropped only if that type's Equals says so. HashSet defines no enumeration order, so the
        /// lifecycle calls below are not bound to registration order.
        /// </summary>
        private readonly ICollection<IDynamicCoreModule> _modules = new HashSet<IDynamicCoreModule>();

        protected DynamicAggregateCoreModuleBase()
        {
        }

        /// <summary>
        /// Recomputed from the current children on each enumeration. A marker named by two children
        /// appears twice, and an aggregate with no children yields nothing.
        /// </summary>
        public IEnumerable<Type> DependendModuleMarkers => this._modules.SelectMany(x => x.DependendModuleMarkers);

        protected bool ThrowException { get; set; }

        /// <summary>
        /// Skips registration when the aggregate itself is a TModule, which is true for its own
        /// type and for any base type of it. In that case it throws only when ThrowException is set
        /// and otherwise does nothing. The instance comes from the type factory, or from new
        /// TModule() when the factory returns null.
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
                // An exception here is caught below and only logged, so the caller is not told
                // that the child is missing.
                var instance = typeFactory.CreateInstance<TModule>() ?? new TModule();
                this._modules.Add(instance);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format(CultureInfo.InvariantCulture, "Fehler beim Laden des Moduls '{0}', Message: {1}", typeof(TModule).FullName, ex.Message), ex);
            }
        }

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
    }
}
