/*
 * Checks application startup through the shared HostBootstrap fixture. Services registered with
 * RegisterType or with AddSingleton must resolve from both containers, modules must run configure
 * and then startup in list order, and the host must be built on the process-wide container. The
 * legacy Bootstrapper is also run directly, with a recording module, template registry and inline
 * platform, to check each module step and the navigation setup. DependencyResolverTester is
 * checked against the Probe classes. All tests share the fixture through the Container collection,
 * so they do not run in parallel with other tests in that collection.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Ioc.Tester;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Navigation;
using CYLATRO.Infrastructure.Services;
using CYLATRO.Infrastructure.Startup;
using CYLATRO.Shared.Threading;
using Easy.MessageHub;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace CYLATRO.Infrastructure.Tests;

[Collection(ContainerCollection.Name)]
public class BootstrapTests(HostBootstrap bootstrap)
{
    [Fact]
    public void Services_registered_on_either_side_resolve_from_both()
    {
        // MsSide was registered with AddSingleton and LightSide with RegisterType; each is
        // resolved from the other container, and also through the resolver obtained from an
        // arbitrary object.
        Assert.IsType<MsSide>(DiContainer.Instance.GetInstance<IMsSide>());
        Assert.IsType<LightSide>(bootstrap.Host.Services.GetService<ILightSide>());
        Assert.IsType<LightSide>(new object().GetInstanceResolver().GetInstance<ILightSide>());
    }

    [Fact]
    public void Modules_are_configured_then_started_in_list_order_and_Run_runs_once()
    {
        // The fixture has already run Run: the container step comes first, then every module's
        // Configure in list order, then every module's Startup.
        Assert.Equal(new[] { "container", "configure:light", "configure:ms", "startup:light", "startup:ms" }, bootstrap.Bootstrapper.Calls);
        // A second Run on the same bootstrapper throws, even with an empty module list.
        Assert.Throws<InvalidOperationException>(() => bootstrap.Bootstrapper.Run(new List<IModule>()));
    }

    [Fact]
    public void The_host_is_built_on_the_process_container()
    {
        var services = bootstrap.Host.Services;

        // The host is registered as a service of itself, and the message hub and file system
        // service are available although neither test module registers them.
        Assert.Same(bootstrap.Host, services.GetRequiredService<IHost>());
        Assert.NotNull(services.GetService<IMessageHub>());
        Assert.NotNull(services.GetService<IFileSystemService>());
    }

    [Fact]
    public void A_singleton_registration_is_one_service_and_none_is_lost_in_parallel()
    {
        // RegisterTypeInstance must yield exactly one ISingle service.
        Assert.Single(bootstrap.Host.Services.GetServices<ISingle>());
        // All 200 keyed registrations made from parallel threads in LightInjectModule must reach
        // the service collection.
        Assert.Equal(200, DiContainer.Instance.ServiceCollection.Count(d => d.IsKeyedService && d.ServiceType == typeof(Parallel)));
    }

    [Fact]
    public void The_legacy_bootstrapper_runs_every_module_step_and_sets_up_navigation()
    {
        var module = new StepModule();
        var templates = new RecordingTemplates();
        var platform = new InlinePlatform();

        var bootstrapper = new Bootstrapper();
        // The third argument builds the template registry; returning the recording one lets the
        // test check which assemblies were registered.
        bootstrapper.Run(new List<IModule> { module }, platform, _ => templates);

        // The legacy run calls the module's steps in this order.
        Assert.Equal(new[] { "configure", "navigation", "templates", "startup" }, module.Calls);
        // Run installs the given platform provider as the current one.
        Assert.Same(platform, Platform.CurrentPlatformProvider);
        Assert.Contains(typeof(StepModule).Assembly, templates.Assemblies);
        var navigator = bootstrapper.ServiceContainer.GetInstance<INavigator>();
        NavigationResult result = null;
        // The result is read right after Navigate returns, so the callback is expected to have run
        // by then.
        navigator.Navigate(NavigationTargetExtensions.GetNavigationUriOf<OrderView>(), new NavigationParameters(), r => result = r);
        Assert.Equal(NavigationState.NavigationSuccessful, result.State);
        Assert.IsType<OrderView>(navigator.CurrentTarget);
    }

    [Fact]
    public void The_resolver_tester_reports_a_class_whose_dependency_is_missing()
    {
        // Tests every class in the Probe namespace against ProbeModule's registrations;
        // ProbeBroken needs IProbeMissing, which nothing registers.
        var result = new DependencyResolverTester().TestClassDependencyResolve(
            typeof(Probe.ProbeOk).Namespace, new Dictionary<Type, object>(), new List<IModule> { new Probe.ProbeModule() }, new List<string>(), null);

        // A failing class may be listed under either DependencyMissing or Unknown, so both are
        // searched.
        var failures = result.DependencyMissing.Keys.Concat(result.Unknown.Keys).ToList();
        Assert.Contains(typeof(Probe.ProbeBroken), failures);
        Assert.DoesNotContain(typeof(Probe.ProbeOk), failures);
    }

    private sealed class StepModule : ModuleBase
    {
        public List<string> Calls { get; } = new();

        public override void Configure(ITypeRegistrar typeRegistrar) => Calls.Add("configure");

        public override void ConfigureNavigationTargets(INavigationTargetRegistry navigation)
        {
            Calls.Add("navigation");
            // Calling the base keeps ModuleBase's default work for this step in addition to
            // recording it.
            base.ConfigureNavigationTargets(navigation);
        }

        public override void ConfigureViewDataTemplates(IDataTemplateRegistry dataTemplateRegistry)
        {
            Calls.Add("templates");
            base.ConfigureViewDataTemplates(dataTemplateRegistry);
        }

        public override void Startup(IInstanceResolver instanceResolver) => Calls.Add("startup");
    }

    private sealed class RecordingTemplates : IDataTemplateRegistry
    {
        public List<System.Reflection.Assembly> Assemblies { get; } = new();

        public bool RegisterAssembly(System.Reflection.Assembly assembly)
        {
            Assemblies.Add(assembly);
            return true;
        }

        public void Register(Type viewType, Type viewModelType)
        {
        }
    }

    private sealed class InlinePlatform : IPlatformProvider
    {
        /// <summary>
        /// Runs the action at once, on the calling thread.
        /// </summary>
        public void OnUIThread(Action action) => action();
    }
}

public class OrderView : INavigationTarget { }

public class CustomerView : INavigationTarget { }
