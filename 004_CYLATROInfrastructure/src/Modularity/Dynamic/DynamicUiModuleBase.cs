/*
 * Base class for UI modules that registers templates and navigation targets by convention. The
 * public interface methods reject null registries and delegate to virtual Core methods. By default
 * the Core methods register everything found in the module's own assembly, and subclasses override
 * them to register selectively.
 */
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using CYLATRO.Infrastructure.Navigation;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    public abstract class DynamicUiModuleBase :
        DynamicCoreModuleBase,
        IDynamicUiModule
    {
        protected virtual void ConfigureViewDataTemplatesCore(IDataTemplateRegistry dataTemplateRegistry)
        {
            var type = GetType();
            // RegisterAssembly reports whether anything was found; false only writes a trace hint
            // that the configuration method should be overridden.
            var success = dataTemplateRegistry.RegisterAssembly(type.Assembly);
            if (!success)
            {
                Trace.WriteLine(
                    $"Keine ViewDataTemplates in Typ {type} gefunden. {nameof(ConfigureViewDataTemplates)} sollte überschrieben werden");
            }
        }

        protected virtual void ConfigureNavigationTargetsCore(INavigationTargetRegistry navigationTargetRegistry)
        {
            var navigationTargetType = typeof(INavigationTarget);
            var type = GetType();
            // Collects every exported type of the module's assembly that is assignable to
            // INavigationTarget; an empty result writes a trace hint and the loop below registers
            // nothing.
            var navigationTargetTypes = type.Assembly.GetExportedTypes()
                .Where(x => navigationTargetType.IsAssignableFrom(x))
                .ToList();
            if (!navigationTargetTypes.Any())
            {
                Trace.WriteLine(
                    $"Kein NavigationTarget in Typ {type} gefunden. {nameof(ConfigureNavigationTargets)} sollte überschrieben werden");
            }

            foreach (var navTargetType in navigationTargetTypes)
            {
                navigationTargetRegistry.Register(navTargetType);
            }
        }

        #region Implementation of IDynamicUiModule

        public void ConfigureNavigationTargets(INavigationTargetRegistry navigationTargetRegistry)
        {
            navigationTargetRegistry.ArgumentNotNull(nameof(navigationTargetRegistry));
            ConfigureNavigationTargetsCore(navigationTargetRegistry);
        }

        public void ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry)
        {
            dataTemplateRegistry.ArgumentNotNull(nameof(dataTemplateRegistry));
            ConfigureViewDataTemplatesCore(dataTemplateRegistry);
        }

        #endregion
    }
}
