/*
 * Base for modules whose navigation targets and view templates come from the assembly of the
 * concrete subclass, because GetType() returns the runtime type; configuration, startup and
 * shutdown default to no-ops.
 */
using System.Diagnostics;
using System.Linq;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Navigation;

namespace CYLATRO.Infrastructure.Modularity
{
    public abstract class ModuleBase : IModule
    {
        public virtual void Configure(ITypeRegistrar typeRegistrar)
        {
        }

        public virtual void Startup(IInstanceResolver instanceResolver)
        {
        }

        public virtual void Shutdown()
        {
        }

        public virtual void ConfigureNavigationTargets(INavigationTargetRegistry navigation)
        {
            var interfaceType = typeof(INavigationTarget);
            var thisType = GetType();
            // Takes every exported type assignable to INavigationTarget, a filter that does not
            // limit itself to concrete classes, and registers each; finding none is only traced.
            var navigationTargets = thisType.Assembly.GetExportedTypes().Where(x => interfaceType.IsAssignableFrom(x)).ToList();
            if (!navigationTargets.Any())
            {
                Trace.WriteLine(string.Format("No types implementing {1} found in: {0}", thisType, "INavigationTarget"));
            }

            foreach (var navigationTargetType in navigationTargets)
            {
                navigation.Register(navigationTargetType);
            }
        }

        public virtual void ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry)
        {
            var thisType = GetType();
            // The registry decides what the assembly yields; a false result is written to trace
            // and not treated as an error.
            var success = dataTemplateRegistry.RegisterAssembly(thisType.Assembly);
            if (!success)
            {
                Trace.WriteLine(string.Format("No views ({1}) found in: {0}", thisType, "IDataTemplates"));
            }

        }
    }
}
