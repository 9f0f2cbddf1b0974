using CYLATRO.Infrastructure.Navigation;
using CYLATRO.Infrastructure.Modularity;
#nullable enable

namespace CYLATRO.Infrastructure.Modularity.Dynamic
{
    /// <summary>
    /// Adds the UI registrations on top of the core module lifecycle.
    /// </summary>
    public interface IDynamicUiModule : IDynamicCoreModule, IModuleDescriptor
    {
        /// <summary>
        /// Configures all view data templates that are part of an extension by registering them to the <see cref="IDataTemplateRegistry"/> instance.
        /// </summary>
        void ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry);

        /// <summary>
        /// Configures all navigation targets that are part of an extension by registering them to the <see cref="INavigationTargetRegistry"/> instance.
        /// </summary>
        void ConfigureNavigationTargets(INavigationTargetRegistry navigationTargetRegistry);
    }
}
