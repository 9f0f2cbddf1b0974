using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Navigation;

namespace CYLATRO.Infrastructure.Modularity
{
    /// <summary>
    /// A part of the program; the bootstrapper calls its steps in this order: Configure,
    /// ConfigureNavigationTargets, ConfigureViewDataTemplates, Startup, and Shutdown at the end.
    /// </summary>
    public interface IModule
    {
        void Configure(ITypeRegistrar typeRegistrar);

        void ConfigureNavigationTargets(INavigationTargetRegistry navigation);

        void ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry);

        void Startup(IInstanceResolver instanceResolver);

        void Shutdown();
    }
}
