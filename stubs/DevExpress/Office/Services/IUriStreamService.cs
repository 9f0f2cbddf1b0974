// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
namespace DevExpress.Office.Services;

public interface IUriStreamService
{
    void RegisterProvider(IUriStreamProvider provider);
    void UnregisterProvider(IUriStreamProvider provider);
}
