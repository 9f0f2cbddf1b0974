/*
 * Gives the address editor the country and state repositories, the shared session choice lists and
 * a zip-code-to-city lookup, as implemented by AdresseEditorModel.
 */
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Editors.Adressen.Model;

internal interface IAdresseEditorModel
{
    CountryRepository Countries { get; }

    StateRepository States { get; }

    AdresseEditorSessionData GetSessionData();

    string GetCityForZipcode(LandDto? country, string zipCode);
}
