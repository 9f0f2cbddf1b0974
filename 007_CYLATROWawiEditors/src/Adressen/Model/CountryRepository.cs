/*
 * Loads the full country list from the common selector gateway and answers lookups by ISO code or
 * by exact name from that cache. Every lookup first calls EnsureCacheLoaded, which fills both the
 * list and the ISO dictionary together under a lock.
 */
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Data.DataGateway.Contracts.CommonSelector;

namespace CYLATRO.Wawi.Editors.Adressen.Model;

internal class CountryRepository
{
    private readonly ICommonSelectorDataGateway _commonGateway;
    private List<LandDto>? _cache = null;
    private readonly object _lock = new();
    private Dictionary<string, LandDto>? _byIsoLookup = null;

    internal CountryRepository(ICommonSelectorDataGateway commonGateway)
    {
        _commonGateway = commonGateway;
    }

    public IReadOnlyList<LandDto> GetAll()
    {
        EnsureCacheLoaded();

        return _cache!.AsReadOnly();
    }

    /// <summary>
    /// The ISO code wins; the name is only a fallback and must match exactly one cached country.
    /// Example: a blank ISO code and a name shared by two countries give null rather than either
    /// country.
    /// </summary>
    internal LandDto? ByIsoOrName(string isoCode, string name)
    {
        var entry = ByIso(isoCode);

        if (entry is not null)
        {
            return entry;
        }

        if (string.IsNullOrWhiteSpace(name))
        {
            return null;
        }

        EnsureCacheLoaded();

        var entries = _cache!.Where(x => x.Name == name).ToList();

        if (entries.Count != 1)
        {
            return null;
        }

        return entries.Single();
    }

    internal LandDto? ByIso(string? iso)
    {
        if (string.IsNullOrWhiteSpace(iso))
        {
            return null;
        }

        EnsureCacheLoaded();

        // The dictionary uses default string equality, so the ISO match is case-sensitive.
        if (_byIsoLookup!.TryGetValue(iso!, out var found))
        {
            return found;
        }

        return null;
    }

    private void EnsureCacheLoaded()
    {
        lock (_lock)
        {
            if (_cache == null)
            {
                var countries = _commonGateway.GetAllLaender().ToList();

                _cache = countries;
                // Two countries with the same Iso value make ToDictionary throw.
                _byIsoLookup = _cache.ToDictionary(x => x.Iso);
            }
        }
    }
}
