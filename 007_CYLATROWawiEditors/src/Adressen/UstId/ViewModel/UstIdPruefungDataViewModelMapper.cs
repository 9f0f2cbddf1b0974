/*
 * Builds the address data that a VAT check sends, from an address and the VAT ID passed in. The
 * company name fills both Firma and PruefFirmenName. The address's own UstId goes to KundeUmstId,
 * and a null one becomes an empty string.
 */
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;

namespace CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;

public static class UstidPruefungDataViewModelMapper
{
    public static IUstidPruefungAdressDataViewModel MapToUstidPruefungDataViewModel(string ustId, IAdressfelder adresse)
    {
        return new UstidPruefungAdressDataViewModel
        {
            UmstId = ustId,
            Firma = adresse.Firma,
            PruefFirmenName = adresse.Firma,
            Ort = adresse.Ort,
            Plz = adresse.Postleitzahl,
            Strasse = adresse.Strasse,
            KundeUmstId = adresse.UstId ?? string.Empty
        };
    }
}
