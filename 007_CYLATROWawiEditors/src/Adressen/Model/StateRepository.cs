/*
 * Serves states grouped by country ISO code, built from a fixed German list merged with the states
 * from the common selector gateway. Each lookup calls EnsureCacheLoaded first, which fills the
 * cache and the per-country dictionary together under a lock and skips the gateway once a load has
 * succeeded.
 */
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Data.DataGateway.Contracts.CommonSelector;

namespace CYLATRO.Wawi.Editors.Adressen.Model;

internal class StateRepository
{
    private readonly ICommonSelectorDataGateway _commonGateway;
    private Dictionary<string, IReadOnlyList<BundeslandDto>>? _byCountryIsoLookup;
    private List<BundeslandDto>? _cache = null;
    private readonly object _lock = new();

    internal StateRepository(ICommonSelectorDataGateway commonGateway)
    {
        _commonGateway = commonGateway;
    }

    /// <summary>
    /// A null country, or a country with no known states, yields a new empty list instead of null.
    /// </summary>
    public IReadOnlyList<BundeslandDto> GetAllByCountry(LandDto? country)
    {
        if (country is null)
        {
            return new List<BundeslandDto>().AsReadOnly();
        }

        EnsureCacheLoaded();

        if (_byCountryIsoLookup!.TryGetValue(country.Iso, out var found))
        {
            return found;
        }

        return new List<BundeslandDto>().AsReadOnly();
    }

    internal BundeslandDto? ByName(LandDto? country, string? stateName)
    {
        if (country is null || string.IsNullOrWhiteSpace(stateName))
        {
            return null;
        }

        EnsureCacheLoaded();

        if (!_byCountryIsoLookup!.TryGetValue(country.Iso, out var found))
        {
            return null;
        }

        // The name must match exactly and only once; no match or several matches give null.
        var entries = found.Where(x => x.Name == stateName).ToList();

        if (entries.Count != 1)
        {
            return null;
        }

        return entries.Single();
    }

    private void EnsureCacheLoaded()
    {
        lock (_lock)
        {
            if (_cache == null)
            {
                var databaseItems = _commonGateway.GetAllBundeslaender();
                var knownItems = StaticGermanStateSource.All;
                // The fixed German entries come first, and Union drops database entries equal to
                // them under BundeslandDto's default equality, so whether duplicates vanish
                // depends on that type's Equals.
                _cache = knownItems.Union(databaseItems).ToList();

                // Grouping keeps each country's states in the order they appear in the merged
                // cache.
                _byCountryIsoLookup = _cache.GroupBy(x => x.LandIso)
                    .ToDictionary(x => x.Key, x => (IReadOnlyList<BundeslandDto>)x.ToList());
            }
        }
    }
}
