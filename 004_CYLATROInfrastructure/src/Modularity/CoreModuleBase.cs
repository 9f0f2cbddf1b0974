/*
 * Base for modules that must supply Configure; Startup and Shutdown default to overridable no-ops,
 * while the navigation and data-template steps are non-virtual no-ops, so such modules register no
 * navigation targets or view templates.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Navigation;

namespace CYLATRO.Infrastructure.Modularity
{
    public abstract class CoreModuleBase : IModule
    {
        public abstract void Configure(ITypeRegistrar typeRegistrar);

        public virtual void Startup(IInstanceResolver instanceResolver)
        {
        }

        public virtual void Shutdown()
        {
        }

        public void ConfigureNavigationTargets(INavigationTargetRegistry navigation)
        {
        }

        public void ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry)
        {
        }
    }
}
