/*
 * Plain holder for the address fields a VAT check sends. Its properties raise no change
 * notifications, and each one is null until it is set, for example by the mapper.
 */
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;

namespace CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;

internal class UstidPruefungAdressDataViewModel : DeprecatedViewModelBase, IUstidPruefungAdressDataViewModel
{
    public string Firma { get; set; } = null!;

    public string Ort { get; set; } = null!;

    public string UmstId { get; set; } = null!;

    public string KundeUmstId { get; set; } = null!;

    public string Plz { get; set; } = null!;

    public string Strasse { get; set; } = null!;

    public string PruefFirmenName { get; set; } = null!;
}
