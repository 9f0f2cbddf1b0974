/*
 * Turns a dbo.tFirma row into a company transfer object that holds its key and its country ISO
 * code.
 */
using cylatroDatabase.classes.cylatroDBClasses;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;

namespace CYLATRO.Data.DataGateway.Mapping.MappingExtensions;

public static class FirmaMappingExtensions
{
    public static FirmaDto MapToFirmaDto(this cylatroFirma firma)
    {
        return new FirmaDto
        {
            Key = new FirmaKey(firma.kFirma),
            LandIso = firma.cLandISO
        };
    }
}
