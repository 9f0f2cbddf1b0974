/*
 * Checks the service collection extensions. AddMultiple with AddRegistration makes Store resolve
 * as one instance for itself, IReader and IWriter. The runtime factories build a Report from the
 * container's Store plus a title given at call time, through IDynamicRuntimeFactory,
 * IActivatorFactory or CreateInstance.
 */
using CYLATRO.Infrastructure.Factories;
using CYLATRO.Infrastructure.Ioc;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Infrastructure.Tests;

public interface IReader { }
public interface IWriter { }
public class Store : IReader, IWriter { }
public class Report(Store store, string title)
{
    public Store Store { get; } = store;
    public string Title { get; } = title;
}

public class RegistrationExtensionTests
{
    [Fact]
    public void One_implementation_serves_several_interfaces_and_runtime_arguments_complete_a_constructor()
    {
        var services = new ServiceCollection();
        services.AddMultiple<Store>().AddRegistration<IReader, Store>().AddRegistration<IWriter, Store>();
        services.AddRuntimeFactories();
        var provider = services.BuildServiceProvider();

        var store = provider.GetRequiredService<Store>();
        Assert.Same(store, provider.GetRequiredService<IReader>());
        Assert.Same(store, provider.GetRequiredService<IWriter>());
        // Report's constructor gets Store from the container and the string from Create's
        // argument.
        var report = provider.GetRequiredService<IDynamicRuntimeFactory<Report>>().Create("Umsatz");
        Assert.Equal(("Umsatz", store), (report.Title, report.Store));
        Assert.Equal("Lager", provider.GetRequiredService<IActivatorFactory>().Create<Report>("Lager").Title);
        Assert.Equal("Bestand", provider.CreateInstance<Report>("Bestand").Title);
    }
}
