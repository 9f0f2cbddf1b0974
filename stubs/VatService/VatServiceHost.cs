// Stand-in for the federal tax office's VAT id confirmation service (eVatR), which cannot be reached
// from here. It answers the client's GET request "evatrRPC?UstId_1=…&UstId_2=…&Firmenname=…&Ort=…&PLZ=…&Strasse=…"
// from that input alone: it checks the own German VAT id and the format of the requested VAT id for
// its member state, and, having no register of companies, reports the requested address fields as
// "not communicated by the member state" (D). The answer has the service's XML layout: one param
// per key/value pair.
using System.Globalization;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace VatService;

public sealed class VatServiceHost : IDisposable
{
    private static readonly Dictionary<string, Regex> Formats = new()
    {
        ["AT"] = new(@"^U\d{8}$"), ["BE"] = new(@"^[01]\d{9}$"), ["BG"] = new(@"^\d{9,10}$"),
        ["CY"] = new(@"^\d{8}[A-Z]$"), ["CZ"] = new(@"^\d{8,10}$"), ["DK"] = new(@"^\d{8}$"),
        ["EE"] = new(@"^\d{9}$"), ["EL"] = new(@"^\d{9}$"), ["ES"] = new(@"^[A-Z0-9]\d{7}[A-Z0-9]$"),
        ["FI"] = new(@"^\d{8}$"), ["FR"] = new(@"^[A-HJ-NP-Z0-9]{2}\d{9}$"), ["HR"] = new(@"^\d{11}$"),
        ["HU"] = new(@"^\d{8}$"), ["IE"] = new(@"^(\d{7}[A-W][A-I]?|\d[A-Z+*]\d{5}[A-W])$"), ["IT"] = new(@"^\d{11}$"),
        ["LT"] = new(@"^(\d{9}|\d{12})$"), ["LU"] = new(@"^\d{8}$"), ["LV"] = new(@"^\d{11}$"),
        ["MT"] = new(@"^\d{8}$"), ["NL"] = new(@"^\d{9}B\d{2}$"), ["PL"] = new(@"^\d{10}$"),
        ["PT"] = new(@"^\d{9}$"), ["RO"] = new(@"^\d{2,10}$"), ["SE"] = new(@"^\d{12}$"),
        ["SI"] = new(@"^\d{8}$"), ["SK"] = new(@"^\d{10}$"), ["XI"] = new(@"^(\d{9}|\d{12}|GD\d{3}|HA\d{3})$")
    };

    private readonly HttpListener _listener = new();
    private readonly CancellationTokenSource _stop = new();

    /// <param name="prefix">Listening address, e.g. http://127.0.0.1:18470/</param>
    public VatServiceHost(string prefix)
    {
        _listener.Prefixes.Add(prefix);
        _listener.Start();
        _ = Task.Run(ServeAsync);
    }

    private async Task ServeAsync()
    {
        while (!_stop.IsCancellationRequested)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync().ConfigureAwait(false);
            }
            catch (Exception) when (_stop.IsCancellationRequested)
            {
                return;
            }

            using var response = context.Response;
            if (!context.Request.Url!.AbsolutePath.EndsWith("/evatrRPC", StringComparison.Ordinal))
            {
                response.StatusCode = 404;
                continue;
            }

            var body = Encoding.UTF8.GetBytes(Answer(context.Request.QueryString));
            response.ContentType = "text/xml; charset=UTF-8";
            response.ContentLength64 = body.Length;
            await response.OutputStream.WriteAsync(body).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Builds the answer for the request's query values.
    /// </summary>
    public static string Answer(System.Collections.Specialized.NameValueCollection query)
    {
        string Value(string key) => (query[key] ?? string.Empty).Trim().ToUpperInvariant().Replace(" ", string.Empty);
        var ownId = Value("UstId_1");
        var requestedId = Value("UstId_2");
        var now = DateTime.Now;

        var pairs = new List<(string Key, string Value)>
        {
            ("UstId_1", query["UstId_1"] ?? string.Empty),
            ("UstId_2", query["UstId_2"] ?? string.Empty),
            ("ErrorCode", ErrorCode(ownId, requestedId)),
            ("Druck", "nein"),
            ("Datum", now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)),
            ("Uhrzeit", now.ToString("HH:mm:ss", CultureInfo.InvariantCulture))
        };

        // Each address field asked for is answered "D" (not communicated), one not asked for is empty.
        foreach (var (field, result) in new[] { ("Firmenname", "Erg_Name"), ("Strasse", "Erg_Str"), ("PLZ", "Erg_PLZ"), ("Ort", "Erg_Ort") })
        {
            var requested = query[field] ?? string.Empty;
            pairs.Add((field, requested));
            pairs.Add((result, string.IsNullOrWhiteSpace(requested) ? string.Empty : "D"));
        }

        var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<params>\n");
        foreach (var (key, value) in pairs)
        {
            xml.Append("<param>\n<value><array><data>\n")
               .Append("<value><string>").Append(SecurityElement.Escape(key)).Append("</string></value>\n")
               .Append("<value><string>").Append(SecurityElement.Escape(value)).Append("</string></value>\n")
               .Append("</data></array></value>\n</param>\n");
        }

        return xml.Append("</params>\n").ToString();
    }

    private static string ErrorCode(string ownId, string requestedId)
    {
        if (ownId.Length == 0 || requestedId.Length == 0)
        {
            return "215";
        }

        if (!Regex.IsMatch(ownId, @"^DE\d{9}$"))
        {
            return "206";
        }

        if (requestedId.Length < 3 || !Formats.TryGetValue(requestedId[..2], out var format))
        {
            return "212";
        }

        if (!Regex.IsMatch(requestedId[2..], "^[A-Z0-9+*]+$"))
        {
            return "211";
        }

        return format.IsMatch(requestedId[2..]) ? "200" : "209";
    }

    public void Dispose()
    {
        _stop.Cancel();
        _listener.Close();
    }
}
