using System.Net;
using System.Net.Sockets;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Amazon.Contracts.Client;
using RepricerBackend;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Tests;

/// <summary>
/// What the tests share: the module configured in the process-wide container, and the repricer backend
/// stand-in on a free port of this machine, where the client's setting points (offer counts: DE 1200,
/// FR 800, IT 300).
/// </summary>
public sealed class Backend : IDisposable
{
    public const string Name = "Repricer";

    private readonly RepricerBackendHost _host;

    public Backend()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        _host = new RepricerBackendHost($"http://127.0.0.1:{port}/", new Dictionary<string, int>
        {
            ["A1PA6795UKMFR9"] = 1200, ["A13V1IB3VIYZZH"] = 800, ["APJ6JRA9NG5V4"] = 300
        });
        RepricerClientSettings.BaseAddress = new Uri($"http://127.0.0.1:{port}/");
        new RepricerVerwaltungModule().Configure(this.GetTypeRegistrar());
    }

    public void Dispose() => _host.Dispose();
}

[CollectionDefinition(Backend.Name)]
public class BackendCollection : ICollectionFixture<Backend>
{
}
