/*
 * Holds what the address editor shows: the address being edited, the VAT-check state, the lists of
 * address types and salutations, and flags that show or enable the address type, VAT ID, GLN,
 * country and state inputs. All setters are internal. Apart from UstidPruefungViewModel, each
 * setter raises a change notification only when the value actually changes.
 */
using System.Collections.Generic;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

#nullable enable

namespace CYLATRO.Wawi.Editors.Adressen.ViewModel;

internal sealed class AdresseEditorViewModel : DeprecatedViewModelBase
{
    /// <summary>
    /// Both lists stay null until they are assigned, so bindings must tolerate null.
    /// </summary>
    private IList<AdressTyp>? _verfuegbareAdresstypen;
    private IList<string>? _verfuegbareAnreden;
    /// <summary>
    /// Non-nullable by type, but null until it is first assigned.
    /// </summary>
    private IAdresseViewModel _currentAdresseViewModel = null!;
    private bool _showAdressTyp;
    private bool _showVatId;
    private bool _showGln;
    private bool _enableCountry;
    private bool _enableState;
    
    public UstidPruefungViewModel UstidPruefungViewModel { get; internal set; } = null!;

    public IAdresseViewModel CurrentAdresseViewModel
    {
        get => _currentAdresseViewModel;
        internal set => SetField(ref _currentAdresseViewModel, value);
    }

    public IList<AdressTyp>? VerfuegbareAdresstypen
    {
        get => _verfuegbareAdresstypen;
        internal set => SetField(ref _verfuegbareAdresstypen, value);
    }

    public bool ShowAdressTyp
    {
        get => _showAdressTyp;
        internal set => SetField(ref _showAdressTyp, value);
    }

    public bool ShowVatId
    {
        get => _showVatId;
        internal set => SetField(ref _showVatId, value);
    }
    
    public bool ShowGln
    {
        get => _showGln;
        internal set => SetField(ref _showGln, value);
    }

    public bool EnableCountry
    {
        get => _enableCountry;
        internal set => SetField(ref _enableCountry, value);
    }

    public bool EnableState
    {
        get => _enableState;
        internal set => SetField(ref _enableState, value);
    }

    public IList<string>? VerfuegbareAnreden
    {
        get => _verfuegbareAnreden;
        internal set => SetField(ref _verfuegbareAnreden, value);
    }
}
