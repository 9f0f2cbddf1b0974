// Stand-in for the remote repricer backend, which cannot be reached from here. It keeps, per seller
// account (the Wawi's kUser), which marketplaces the repricer works on, and answers the client's two
// calls from that state and their input:
//   POST accounts/{kUser}/marketplaces  {"Platforms":[51,56]}  the storefronts (Wawi numbers) to reprice
//       from now on; one not in the list that is active gets its deactivation asked for now, taking
//       effect on the first day of the next month; one in the list is (re)activated now.
//   GET  accounts/{kUser}/cost?date=…  the account's marketplaces as of that date (by marketplace
//       identifier) with the cost estimate: the average offer counts of the active marketplaces summed
//       and priced by the step of the price list they fall into. The testing phase is available to an
//       account that never activated a marketplace. The offer counts per marketplace are given to the
//       stand-in when it starts (the real backend gets them from the marketplace); unknown ones are 0.
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace RepricerBackend;

public sealed class RepricerBackendHost : IDisposable
{
    /// <summary>Marketplace identifier of each storefront number the Wawi sends.</summary>
    private static readonly Dictionary<int, string> MarketplaceIds = new()
    {
        [51] = "A1PA6795UKMFR9", [52] = "A1F83G8C2ARO7P", [53] = "ATVPDKIKX0DER", [54] = "A13V1IB3VIYZZH",
        [55] = "A1VC38T7YXB528", [56] = "APJ6JRA9NG5V4", [57] = "A1RKKUPIHCS9HS", [58] = "A2EUQ1WTGCTBG2",
        [59] = "A1AM78C64UM0Y8", [60] = "A39IBJ37TRP1C6", [61] = "A1805IZSGTT6HS", [62] = "A33AVAJ2PDY3EV",
        [63] = "A2NODRKZP88ZB9", [64] = "A1C3SOZRARQ6R3"
    };

    /// <summary>The price list: monthly cost per step of offers (bounds included).</summary>
    private static readonly Step[] PriceList =
    {
        new(0, 1000, 29.9f), new(1001, 5000, 59.9f), new(5001, 20000, 99.9f), new(20001, int.MaxValue, 199.9f)
    };

    private static readonly JsonSerializerOptions JsonOptions = new() { PropertyNameCaseInsensitive = true };

    private static readonly Regex Route = new(@"^/accounts/(\d+)/(cost|marketplaces)$");

    private readonly Dictionary<int, Dictionary<string, MarketplaceState>> _accounts = new();
    private readonly IReadOnlyDictionary<string, int> _offerCounts;
    private readonly HttpListener _listener = new();
    private readonly CancellationTokenSource _stop = new();

    /// <param name="prefix">Listening address, e.g. http://127.0.0.1:18480/</param>
    /// <param name="offerCounts">Average offer count per marketplace identifier</param>
    public RepricerBackendHost(string prefix, IReadOnlyDictionary<string, int> offerCounts = null)
    {
        _offerCounts = offerCounts ?? new Dictionary<string, int>();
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
            var (status, answer) = Answer(context.Request);
            response.StatusCode = status;
            var body = Encoding.UTF8.GetBytes(answer);
            response.ContentType = status == 200 ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
            response.ContentLength64 = body.Length;
            await response.OutputStream.WriteAsync(body).ConfigureAwait(false);
        }
    }

    private (int Status, string Body) Answer(HttpListenerRequest request)
    {
        var match = Route.Match(request.Url!.AbsolutePath);
        if (!match.Success)
            return (404, "Unbekannter Aufruf");

        var kUser = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
        lock (_accounts)
        {
            if (!_accounts.TryGetValue(kUser, out var marketplaces))
                _accounts[kUser] = marketplaces = new Dictionary<string, MarketplaceState>();

            if (match.Groups[2].Value == "cost" && request.HttpMethod == "GET")
            {
                return DateTime.TryParse(request.QueryString["date"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var date)
                    ? (200, JsonSerializer.Serialize(new { Data = Cost(marketplaces, date.ToLocalTime()) }))
                    : (400, "Datum fehlt oder ist ungültig");
            }

            if (match.Groups[2].Value == "marketplaces" && request.HttpMethod == "POST")
            {
                ActivationRequest activation;
                try
                {
                    activation = JsonSerializer.Deserialize<ActivationRequest>(new StreamReader(request.InputStream).ReadToEnd(), JsonOptions);
                }
                catch (JsonException e)
                {
                    return (400, e.Message);
                }

                var unknown = activation?.Platforms?.Where(p => !MarketplaceIds.ContainsKey(p)).Select(p => (int?)p).FirstOrDefault();
                if (activation?.Platforms == null || unknown != null)
                    return (400, $"Unbekannte Plattform {unknown}");

                Activate(marketplaces, activation.Platforms.Select(p => MarketplaceIds[p]).ToHashSet(), DateTime.Now);
                return (200, "{}");
            }

            return (405, "Methode nicht erlaubt");
        }
    }

    private static void Activate(Dictionary<string, MarketplaceState> marketplaces, HashSet<string> requested, DateTime now)
    {
        foreach (var id in requested)
        {
            if (!marketplaces.TryGetValue(id, out var state) || state.DeactivateAt != null)
                marketplaces[id] = new MarketplaceState { ActivatedAt = now };
        }

        var endOfMonth = new DateTime(now.Year, now.Month, 1).AddMonths(1);
        foreach (var (id, state) in marketplaces)
        {
            if (!requested.Contains(id) && state.DeactivateAt == null)
            {
                state.DeactivationInitiatedAt = now;
                state.DeactivateAt = endOfMonth;
            }
        }
    }

    private object Cost(Dictionary<string, MarketplaceState> marketplaces, DateTime date)
    {
        var list = marketplaces.Select(m => new
        {
            Marketplace = m.Key,
            Active = m.Value.DeactivateAt == null || date < m.Value.DeactivateAt,
            m.Value.ActivatedAt,
            m.Value.DeactivateAt,
            m.Value.DeactivationInitiatedAt,
            EstimatedAvgSku = _offerCounts.TryGetValue(m.Key, out var count) ? count : 0
        }).ToList();

        var total = list.Where(m => m.Active).Sum(m => m.EstimatedAvgSku);
        var step = PriceList.First(s => s.LowerBound <= total && total <= s.UpperBound);
        return new
        {
            MarketplaceList = list,
            EstimatedTotalAvgSku = total,
            TestingPhaseAvailable = marketplaces.Count == 0,
            PricingAvailable = true,
            EstimatedCost = step.Cost,
            EstimatedCostCurrency = "EUR",
            MonthlyBoundaries = new { step.LowerBound, step.UpperBound },
            AllBoundaries = PriceList
        };
    }

    public void Dispose()
    {
        _stop.Cancel();
        _listener.Close();
    }

    private sealed record Step(int LowerBound, int UpperBound, float Cost);

    private sealed class ActivationRequest
    {
        public List<int> Platforms { get; set; }
    }

    private sealed class MarketplaceState
    {
        public DateTime? ActivatedAt { get; set; }
        public DateTime? DeactivateAt { get; set; }
        public DateTime? DeactivationInitiatedAt { get; set; }
    }
}
