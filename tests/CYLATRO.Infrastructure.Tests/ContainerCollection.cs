/*
 * Sets up the shared fixture for tests that use the process-wide container. HostBootstrap builds
 * one empty host and runs a RecordingBootstrapper with two modules: one registers through
 * RegisterType and RegisterTypeInstance, the other through AddSingleton, and both write to the
 * bootstrapper's Calls list. The marker types give the tests something to resolve. The recorded
 * calls let the tests check the order in which the container setup and each module step ran.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Startup;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace CYLATRO.Infrastructure.Tests;

// The container is one per process: every test that touches it runs in this collection, after
// the one host bootstrap of the fixture.
[CollectionDefinition(Name)]
public class ContainerCollection : ICollectionFixture<HostBootstrap>
{
    /// <summary>
    /// The name that test classes pass to Collection to join this fixture.
    /// </summary>
    public const string Name = "Container";
}

public interface ILightSide { }
public class LightSide : ILightSide { }
public interface IMsSide { }
public class MsSide : IMsSide { }
public interface ISingle { }
public class Single : ISingle { }
public class Parallel { }

public class RecordingBootstrapper : CoreBootstrapper
{
    public List<string> Calls { get; } = new();

    /// <summary>
    /// Records the container step without configuring anything, so it appears first in Calls.
    /// </summary>
    protected override void ConfigureServiceContainer(IServicePool serviceContainer) => Calls.Add("container");
}

public class LightInjectModule(List<string> calls) : CoreModuleBase
{
    public override void Configure(ITypeRegistrar typeRegistrar)
    {
        calls.Add("configure:light");
        typeRegistrar.RegisterType<ILightSide, LightSide>();
        // Registered as a single instance; the bootstrap test expects exactly one ISingle service
        // from the host.
        typeRegistrar.RegisterTypeInstance<ISingle, Single>();
        // Registrations from many threads at once, as when modules configure in parallel.
        System.Threading.Tasks.Parallel.For(0, 200, i => typeRegistrar.RegisterType(typeof(Parallel), typeof(Parallel), "p" + i));
    }

    public override void Startup(IInstanceResolver instanceResolver) => calls.Add("startup:light");
}

public class MicrosoftModule(List<string> calls) : CoreModuleBase
{
    public override void Configure(ITypeRegistrar typeRegistrar)
    {
        calls.Add("configure:ms");
        typeRegistrar.AddSingleton<IMsSide, MsSide>();
    }

    public override void Startup(IInstanceResolver instanceResolver) => calls.Add("startup:ms");
}

public sealed class HostBootstrap
{
    public HostBootstrap()
    {
        var builder = Microsoft.Extensions.Hosting.Host.CreateEmptyApplicationBuilder(new HostApplicationBuilderSettings());
        // Bootstrapper is a property initializer, so it already exists when the constructor hands
        // its Calls list to the modules and the bootstrapper itself to BuildBootstrapper.
        Host = builder.BuildBootstrapper<RecordingBootstrapper>(
            (bootstrapper, _) => bootstrapper.Run(new List<IModule> { new LightInjectModule(Bootstrapper.Calls), new MicrosoftModule(Bootstrapper.Calls) }),
            Bootstrapper);
    }

    public RecordingBootstrapper Bootstrapper { get; } = new();

    public IHost Host { get; }
}
