using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;

/// <summary>
/// An own company (tFirma) with the country it is based in.
/// </summary>
public class FirmaDto
{
    public FirmaKey Key { get; set; }

    public string LandIso { get; set; }
}
