/*
 * Composes several IModule instances into one module: each lifecycle call made through the IModule
 * interface is forwarded to every registered child in turn. Children take part only in calls made
 * after a subclass adds them with RegisterModule. A child's failure is logged with its type name
 * and rethrown, so the remaining children are skipped for that call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Navigation;
using log4net;

namespace CYLATRO.Infrastructure.Modularity
{
    public abstract class AggregateModuleBase : IModule
    {
        #region Fields

        /// <summary>
        /// A HashSet holds the children, so forwarding follows its enumeration order, not
        /// necessarily registration order, and a given instance appears once only.
        /// </summary>
        private readonly ICollection<IModule> _modules;
        private bool _throw;
        private static readonly ILog ModuleLog = LogManager.GetLogger(typeof(AggregateModuleBase));

        #endregion
        #region Constructors

        public AggregateModuleBase()
        {
            _modules = new HashSet<IModule>();
        }
        #endregion
        #region Properties

        /// <summary>
        /// When true, asking to register this aggregate's own type, or a type it derives from,
        /// throws InvalidOperationException; when false the request is silently ignored.
        /// </summary>
        protected bool ThrowException
        {
            get { return _throw; }
            set { _throw = value; }
        }
        #endregion
        #region  Methods

        #region IModule

        /// <summary>
        /// Explicit interface implementation: these forwarding methods are reachable only through
        /// an IModule reference, not on the subclass type itself.
        /// </summary>
        void IModule.Configure(ITypeRegistrar typeRegistrar)
        {
            foreach (IModule module in _modules)
            {
                try
                {
                    module.Configure(typeRegistrar);
                }
                catch (Exception e)
                {
                    ModuleLog.Error(
                        string.Format(CultureInfo.InvariantCulture,
                            "Error in Module : {0}. Description : {1}", module.GetType().FullName, e.Message), e);
                    // A bare throw keeps the original stack trace and ends the loop, leaving later
                    // children unconfigured.
                    throw;
                }
            }
        }

        void IModule.ConfigureNavigationTargets(INavigationTargetRegistry navigation)
        {
            foreach (IModule module in _modules)
            {
                try
                {
                    module.ConfigureNavigationTargets(navigation);
                }
                catch (Exception e)
                {
                    ModuleLog.Error(
                        string.Format(CultureInfo.InvariantCulture,
                            "Error in Module : {0}. Description : {1}", module.GetType().FullName, e.Message), e);
                    throw;
                }
            }
        }

        void IModule.Startup(IInstanceResolver instanceResolver)
        {
            foreach (IModule module in _modules)
            {
                try
                {
                    module.Startup(instanceResolver);
                }
                catch (Exception e)
                {
                    ModuleLog.Error(
                        string.Format(CultureInfo.InvariantCulture,
                            "Error in Module : {0}. Description : {1}", module.GetType().FullName, e.Message), e);
                    throw;
                }
            }
        }

        void IModule.ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry)
        {
            foreach (IModule module in _modules)
            {
                try
                {
                    module.ConfigureViewDataTemplates(dataTemplateRegistry);
                }
                catch (Exception e)
                {
                    ModuleLog.Error(
                        string.Format(CultureInfo.InvariantCulture,
                            "Error in Module : {0}. Description : {1}", module.GetType().FullName, e.Message), e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Shutdown follows the same stop-on-first-failure rule, so a throwing child prevents
        /// shutdown of the children after it.
        /// </summary>
        void IModule.Shutdown()
        {
            foreach (IModule module in _modules)
            {
                try
                {
                    module.Shutdown();
                }
                catch (Exception e)
                {
                    ModuleLog.Error(
                        string.Format(CultureInfo.InvariantCulture,
                            "Error in Module : {0}. Description : {1}", module.GetType().FullName, e.Message), e);
                    throw;
                }
            }
        }

        #endregion

        /// <summary>
        /// Creates a TModule through a fresh InstanceResolver used as an ITypeFactory, falling back
        /// to the parameterless constructor when the factory returns null. Any exception from
        /// creating or adding is logged and swallowed, so a failed child is simply absent.
        /// </summary>
        protected void RegisterModule<TModule>() where TModule : class, IModule, new()
        {
            IInstanceResolver resolver = new InstanceResolver();

            // Keeps the aggregate from containing itself; the is-check also matches when TModule
            // is a base class of this type, e.g. RegisterModule<MyAggregate>() inside MyAggregate
            // lands here.
            if (this is TModule || GetType() == typeof(TModule))
            {
                if (ThrowException)
                {
                    throw new InvalidOperationException("Cannot add the same module.");
                }
                return;
            }

            try
            {
                TModule m = ((ITypeFactory)resolver).CreateInstance<TModule>();
                if (m == null)
                    m = new TModule();

                // Each call builds a new instance, so registering one type twice adds two children
                // unless that type overrides equality.
                _modules.Add(m);
            }
            catch (Exception e)
            {
                ModuleLog.Error(
                    string.Format(CultureInfo.InvariantCulture, "Error in AggregateModule registration for : {0}. Description : {1}", typeof(TModule).FullName, 
                        e.Message), e);
            }
        }
        #endregion
    }
}
