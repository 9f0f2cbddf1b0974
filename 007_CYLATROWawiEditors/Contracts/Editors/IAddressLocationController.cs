using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Editors.Contracts.Adresse;

/// <summary>
/// Keeps the location part of an address in step with the country, state and postal code lookups.
/// </summary>
public interface IAddressLocationController
{
    IAddressLocation ViewModel { get; }

    void Initialize();

    void InitLocation(IAdressfelder address);

    void ClearLocation();

    LandDto? GetDefaultCountryForCurrentUser();

    LandDto? GetCountryForFirmaKey(FirmaKey firmaKey);
}
