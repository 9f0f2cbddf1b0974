/*
 * Boots the program through WawiStart.Run with settings from LoadSettings, a synchronous platform
 * and a recording template registry, leaving out the two WPF-bound modules. It then checks that
 * configuration, the database connection, navigation, file system and serialization services are
 * in place before shutting down.
 */
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Navigation;
using CYLATRO.Infrastructure.Services;
using CYLATRO.Shared.Threading;
using cylatroTools.Serialization.Data;
using Microsoft.Extensions.Configuration;

namespace CYLATRO.Wawi.Tests;

public class WawiStartTests
{
    [Fact]
    public void The_program_bootstraps_its_modules_headless_with_its_settings()
    {
        var settings = WawiStart.LoadSettings();
        var templates = new RecordingTemplates();

        // The list views' startup merges their styles and hands WPF behaviour factories to the grids,
        // so it cannot run without WPF; the list still starts it in the program. The service desk's
        // configuration names its WPF controllers and views (its own tests resolve them with stand-ins).
        Assert.Contains(Modules.Create(), module => module is CYLATRO.Wawi.ListView.ListViewModule);
        Assert.Contains(Modules.Create(), module => module is CYLATRO.Wawi.Organizer.Ticket.TicketsystemModule);
        var bootstrapper = WawiStart.Run(new InlinePlatform(), _ => templates, settings,
            modules: Modules.Create().Where(module => module is not (CYLATRO.Wawi.ListView.ListViewModule or CYLATRO.Wawi.Organizer.Ticket.TicketsystemModule)));

        var services = bootstrapper.ServiceContainer;
        Assert.Equal("127.0.0.1", services.GetInstance<IConfiguration>()["Database:Server"]);
        // The loaded server also becomes the current connection's server, paired with the default
        // database name.
        Assert.Equal(("127.0.0.1", CYLATRO.Database.DbConnectionParameters.DefaultDatabase), (CYLATRO.Database.DbConnectionManager.Current.Server, CYLATRO.Database.DbConnectionManager.Current.InitialDatabase));
        // The registry factory's result is registered as the container's template registry.
        Assert.Same(templates, services.GetInstance<IDataTemplateRegistry>());
        Assert.NotNull(services.GetInstance<INavigator>());
        Assert.NotNull(services.GetInstance<IFileSystemService>());
        // Bootstrapping registers reflection-based serialization, so a handler for Probe's Value
        // property resolves without further setup.
        Assert.Equal(1, DataSerializationHandlerLocator.Instance.GetFor<Probe>(new[] { "Value" }).Count);
        bootstrapper.ShutDown();
    }

    public class Probe
    {
        public int Value { get; set; }
    }

    /// <summary>
    /// Records each assembly offered for template registration and accepts it; view pairs
    /// registered directly are ignored.
    /// </summary>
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
        /// Runs UI-thread work at once on the calling thread, so startup completes without a
        /// dispatcher.
        /// </summary>
        public void OnUIThread(Action action) => action();
    }
}
