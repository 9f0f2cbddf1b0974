using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;

namespace CYLATRO.Wawi.Editors.Contracts.Repository;

/// <summary>
/// Reads the own companies (tFirma) and their VAT ids per country.
/// </summary>
public interface IFirmaDataGateway
{
    FirmaDto? ByKey(FirmaKey key);

    string? GetUstidByKey(FirmaKey key, string countryIso);
}
