using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Stammdaten.Core.Contracts.EigeneFelder;

/// <summary>
/// Reads the custom field definitions for a kind of record, limited to one shop when given.
/// </summary>
public interface IEigeneFelderService
{
    IList<EigenesFeldMetadata> GetEigeneFelder(FeldBezugsTyp bezugsTyp, ShopKey? shopKey = null);

    Task<IList<EigenesFeldMetadata>> GetEigeneFelderAsync(FeldBezugsTyp bezugsTyp, ShopKey? shopKey = null);
}
