/*
 * Holds working entries of the custom fields being edited, keyed by EigenesFeldKey, and a cache of
 * field definitions plus country names per reference type and shop. LoadEigeneFelder replaces the
 * working set, Update writes one edited value into the entry for its key, and
 * GetCurrentEigeneFelder hands the entries back as a read-only list. Session data is loaded once
 * per (bezugsTyp, shopKey) pair through either the synchronous or the asynchronous path. Both
 * paths fill the same cache, so a pair loaded by one is served from memory by the other.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Attribute;
using CYLATRO.Data.DataGateway.Contracts.CommonSelector;
using CYLATRO.Shared.Patterns.Observable;
using CYLATRO.Wawi.Editors.Core.Contracts.EigeneFelder;
using CYLATRO.Wawi.Stammdaten.Core.Contracts.EigeneFelder;

namespace CYLATRO.Wawi.Editors.EigeneFelder.Presentation;

internal sealed partial class EigeneFelderContainerModel<TFeld> : ObservableObject
    where TFeld : IEigenesFeld
{
    private readonly IEigeneFelderService _eigeneFelderService;
    private readonly ICommonSelectorDataGateway _commonSelectorDataGateway;

    /// <summary>
    /// Replaced as a whole by each LoadEigeneFelder call; Update changes the entries held in it.
    /// </summary>
    private IDictionary<EigenesFeldKey, TFeld> _eigeneFelder = new Dictionary<EigenesFeldKey, TFeld>();

    /// <summary>
    /// Cached per bezugsTyp and shopKey, so each combination is loaded once and never served the
    /// definitions of another.
    /// </summary>
    private readonly Dictionary<(FeldBezugsTyp, ShopKey?), EigeneFelderSessionData> _sessionData = new();

    public EigeneFelderContainerModel(
        IEigeneFelderService eigeneFelderService,
        ICommonSelectorDataGateway commonSelectorDataGateway
    )
    {
        _eigeneFelderService = eigeneFelderService;
        _commonSelectorDataGateway = commonSelectorDataGateway;
    }

    internal IReadOnlyList<TFeld> LoadEigeneFelder(IReadOnlyList<TFeld> eigeneFelder)
    {
        // Each input passes through CreateCopy before it is stored. ToDictionary throws
        // ArgumentException if two fields share an EigenesFeldKey, so keys must be unique.
        _eigeneFelder = eigeneFelder
            .Select(CreateCopy)
            .ToDictionary(
                k => k.EigenesFeldKey,
                v => v
            );

        return GetCurrentEigeneFelder();
    }

    internal bool HasFeldValue(EigenesFeldKey feldKey) => _eigeneFelder.ContainsKey(feldKey);

    /// <summary>
    /// Returns the updated entry, or default when the key is unknown. Each listed type fills one
    /// value slot and sets the other three to null.
    /// </summary>
    internal TFeld? Update(
        FeldTyp feldTyp,
        EigenesFeldKey feldKey,
        string? stringValue,
        decimal? decimalValue,
        int? integerValue,
        DateTime? dateTimeValue,
        bool? booleanValue
    )
    {
        if (!_eigeneFelder.TryGetValue(feldKey, out var eigenesFeld))
        {
            return default;
        }

        switch (feldTyp)
        {
            case FeldTyp.Boolean:
                // Booleans are stored in the integer slot: true gives 1, while false and null both
                // give 0.
                eigenesFeld.IntegerValue = booleanValue == true ? 1 : 0;
                eigenesFeld.DecimalValue = null;
                eigenesFeld.StringValue = null;
                eigenesFeld.DateTimeValue = null;
                break;

            case FeldTyp.Integer:
                eigenesFeld.IntegerValue = integerValue;
                eigenesFeld.DecimalValue = null;
                eigenesFeld.StringValue = null;
                eigenesFeld.DateTimeValue = null;
                break;

            case FeldTyp.Decimal:
            // Price shares the decimal slot with Decimal.
            case FeldTyp.Price:
                eigenesFeld.DecimalValue = decimalValue;
                eigenesFeld.IntegerValue = null;
                eigenesFeld.StringValue = null;
                eigenesFeld.DateTimeValue = null;
                break;

            // All text-like types, including country names, value-list choices and contact data,
            // use the string slot.
            case FeldTyp.TextLang:
            case FeldTyp.Country:
            case FeldTyp.Url:
            case FeldTyp.Email:
            case FeldTyp.Phone:
            case FeldTyp.ValueList:
            case FeldTyp.TextKurz:
                eigenesFeld.StringValue = stringValue;
                eigenesFeld.IntegerValue = null;
                eigenesFeld.DecimalValue = null;
                eigenesFeld.DateTimeValue = null;
                break;

            case FeldTyp.DateTime:
                eigenesFeld.DateTimeValue = dateTimeValue;
                eigenesFeld.StringValue = null;
                eigenesFeld.IntegerValue = null;
                eigenesFeld.DecimalValue = null;
                break;
        }

        // A FeldTyp not listed above, such as Standard, leaves all four slots unchanged but still
        // returns the entry.
        return eigenesFeld;
    }

    /// <summary>
    /// ToList copies the values into a new list, so a later LoadEigeneFelder call does not alter a
    /// list already handed out.
    /// </summary>
    internal IReadOnlyList<TFeld> GetCurrentEigeneFelder() =>
        _eigeneFelder.Values.ToList().AsReadOnly();

    /// <summary>
    /// On a miss, the loaded data is stored under the same tuple key. On a hit, no service call is
    /// made.
    /// </summary>
    internal async Task<EigeneFelderSessionData> GetSessionDataAsync(
        FeldBezugsTyp bezugsTyp,
        ShopKey? shopKey = null
    ) => _sessionData.TryGetValue((bezugsTyp, shopKey), out var sessionData)
        ? sessionData
        : _sessionData[(bezugsTyp, shopKey)] = await CreateSessionDataAsync(bezugsTyp, shopKey).ConfigureAwait(false);

    private async Task<EigeneFelderSessionData> CreateSessionDataAsync(
        FeldBezugsTyp bezugsTyp,
        ShopKey? shopKey = null
    )
    {
        var dict = await _eigeneFelderService
            .GetEigeneFelderAsync(bezugsTyp, shopKey)
            .ConfigureAwait(false);

        // Country names are read synchronously even on this async path, and they are read again
        // for every new cache key.
        var laenderlist = _commonSelectorDataGateway.GetAllLaender().Select(x => x.Name).ToList();

        return new EigeneFelderSessionData(dict, laenderlist);
    }

    /// <summary>
    /// Synchronous counterpart of GetSessionDataAsync that reads and fills the same cache.
    /// </summary>
    public EigeneFelderSessionData GetSessionData(
        FeldBezugsTyp bezugsTyp,
        ShopKey? shopKey = null
    ) => _sessionData.TryGetValue((bezugsTyp, shopKey), out var sessionData)
        ? sessionData
        : _sessionData[(bezugsTyp, shopKey)] = CreateSessionData(bezugsTyp, shopKey);

    private EigeneFelderSessionData CreateSessionData(FeldBezugsTyp bezugsTyp, ShopKey? shopKey = null)
    {
        var dict = _eigeneFelderService.GetEigeneFelder(bezugsTyp, shopKey);

        var laenderlist = _commonSelectorDataGateway.GetAllLaender().Select(x => x.Name).ToList();

        return new EigeneFelderSessionData(dict, laenderlist);
    }
}
