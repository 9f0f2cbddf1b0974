using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;

namespace CYLATRO.Data.DataGateway.Contracts.CommonSelector;

/// <summary>
/// Reads the countries and states offered in selection lists.
/// </summary>
public interface ICommonSelectorDataGateway
{
    IEnumerable<LandDto> GetAllLaender();

    IEnumerable<BundeslandDto> GetAllBundeslaender();
}
