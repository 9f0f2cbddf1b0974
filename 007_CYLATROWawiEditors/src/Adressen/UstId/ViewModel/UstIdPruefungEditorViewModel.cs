/*
 * Editor view model of the VAT-check dialog. It holds the address data and the check state, and
 * RequestInfo renders the address data as lines of text. Both properties are null until the
 * controller sets them: the check view model in its constructor and the address in Initialize.
 */
using System.Collections.Generic;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;

namespace CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;

internal class UstidPruefungEditorViewModel : DeprecatedViewModelBase
{
    public IUstidPruefungAdressDataViewModel AdressAdressDataViewModel { get; internal set; } = null!;

    public UstidPruefungViewModel UstidPruefungViewModel { get; internal set; } = null!;

    public string RequestInfo
    {
        get
        {
            // Until Initialize supplies an address, the text is empty.
            if (AdressAdressDataViewModel is null)
            {
                return string.Empty;
            }

            var list = new List<string>
            {
                $"UStIdNr: {AdressAdressDataViewModel.UmstId}",
                $"Firmenname: {AdressAdressDataViewModel.Firma}",
                $"Ort: {AdressAdressDataViewModel.Ort}",
                $"PLZ: {AdressAdressDataViewModel.Plz}",
                $"Strasse: {AdressAdressDataViewModel.Strasse}",
                "",
                $"Abzufragende USt-IdNr: {AdressAdressDataViewModel.KundeUmstId}"
            };

            // Gives seven lines, the sixth one blank, joined with the platform newline.
            return string.Join(System.Environment.NewLine, list);
        }
    }
}
