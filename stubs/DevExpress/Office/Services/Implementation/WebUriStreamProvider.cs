// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.IO;
using System.Net.Http;

namespace DevExpress.Office.Services.Implementation;

/// <summary>Loads external content over HTTP(S).</summary>
public class WebUriStreamProvider : IUriStreamProvider
{
    private static readonly HttpClient Client = new HttpClient();

    public Stream GetStream(string uri)
    {
        if (!Uri.TryCreate(uri, UriKind.Absolute, out var parsed) || (parsed.Scheme != Uri.UriSchemeHttp && parsed.Scheme != Uri.UriSchemeHttps))
        {
            return null;
        }
        return Client.GetStreamAsync(parsed).GetAwaiter().GetResult();
    }
}
