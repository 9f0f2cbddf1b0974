/*
 * Reads a company and its per-country VAT IDs through the company list classes and maps the
 * company to a FirmaDto.
 */
using cylatroDatabase.classes.cylatroDBClasses;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Data.DataGateway.Mapping.MappingExtensions;
using CYLATRO.Wawi.Editors.Contracts.Repository;

namespace CYLATRO.Wawi.Editors.Repositories;

public class FirmaDataGateway : IFirmaDataGateway
{
    #region IFirmaDataGateway implementation

    public FirmaDto? ByKey(FirmaKey key)
    {
        // A null key or a non-positive kFirma returns null without querying.
        if (key is null || key.kFirma <= 0)
        {
            return null;
        }

        // SingleOrDefault returns null when no company matches and throws if more than one does.
        var cylatroFirma = cylatroFirmaList.FindByFirma(key.kFirma).SingleOrDefault();

        return cylatroFirma?.MapToFirmaDto();
    }

    public string? GetUstidByKey(FirmaKey key, string countryIso)
    {
        // Country codes are compared after ToUpper on both sides, so "de" matches "DE". The first
        // match wins, and null is returned when none matches.
        var ustId = cylatroFirmaustidnrList.FindByFirma(key.kFirma)
            .FirstOrDefault(f => f.cLandISO.ToUpper() == countryIso.ToUpper());

        return ustId?.cUStId;
    }

    #endregion
}
