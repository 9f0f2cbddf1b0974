/*
 * Immutable pairing of an address type with its display text; both values are set only in the
 * constructor.
 */
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Editors.Adressen.ViewModel;

internal sealed class AdressTypViewModel : DeprecatedViewModelBase
{
    public AdressTypViewModel(AdressTyp adressTyp, string displayName)
    {
        Typ = adressTyp;
        DisplayName = displayName;
    }

    public AdressTyp Typ { get; }
    
    public string DisplayName { get; }
}
