/*
 * Converts between a typed address record and the editor's address view model. Coming in, the
 * location arrives as a ready view model. Going out, street, zip, city and state are taken from
 * the location, and the country name and ISO code from its country. A missing country turns into
 * empty strings, while a null location throws.
 */
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

#nullable enable
namespace CYLATRO.Wawi.Editors.Adressen.ViewModel;

internal static class AdresseViewModelMapper
{
    internal static IAdresseViewModel MapToAdresseViewModel(ITypisierteAdresse adresse, IAddressLocation locationVm)
    {
        var vm = new AdresseViewModel
        {
            Adresstyp = adresse.AdressTyp,
            Firma = adresse.Firma,
            FirmaZusatz = adresse.FirmaZusatz,
            Anrede = adresse.Anrede,
            Titel = adresse.Titel,
            Vorname = adresse.Vorname,
            Name = adresse.Name,
            AdresseZusatz = adresse.AdresseZusatz,
            
            Location = locationVm,
            EMailAdresse = adresse.EMailAdresse,
            Telefon = adresse.Telefon,
            Mobil = adresse.Mobil,
            Fax = adresse.Fax,
            UmstId = adresse.UstId,
            Gln = adresse.Gln,
        };

        return vm;
    }

    internal static ITypisierteAdresse MapToAdresse(IAdresseViewModel viewModel)
    {
        var adresse = new TypisierteAdresseDto
        {
            AdressTyp = viewModel.Adresstyp,
            Firma = viewModel.Firma,
            FirmaZusatz = viewModel.FirmaZusatz,
            Anrede = viewModel.Anrede,
            Titel = viewModel.Titel,
            Vorname = viewModel.Vorname,
            Name = viewModel.Name,
            AdresseZusatz = viewModel.AdresseZusatz,

            Strasse = viewModel.Location!.Street,
            Postleitzahl = viewModel.Location.ZipCode,
            Ort = viewModel.Location.City,
            Land = viewModel.Location.Country?.Name ?? string.Empty,
            LandIso = viewModel.Location.Country?.Iso ?? string.Empty,
            Bundesland = viewModel.Location.State,
            
            EMailAdresse = viewModel.EMailAdresse,
            Telefon = viewModel.Telefon,
            Mobil = viewModel.Mobil,
            Fax = viewModel.Fax,
            UstId = viewModel.UmstId,
            Gln = viewModel.Gln,
        };

        return adresse;
    }
}
