// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.IO;

namespace DevExpress.Office.Services;

public interface IUriStreamProvider
{
    Stream GetStream(string uri);
}
