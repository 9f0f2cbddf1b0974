// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Office.Services.Implementation;

/// <summary>Keeps the providers that load a document's external content (images).</summary>
public class UriStreamService : IUriStreamService
{
    public List<IUriStreamProvider> Providers { get; } = new List<IUriStreamProvider>();

    public void RegisterProvider(IUriStreamProvider provider) => Providers.Insert(0, provider);
    public void UnregisterProvider(IUriStreamProvider provider) => Providers.Remove(provider);
}
