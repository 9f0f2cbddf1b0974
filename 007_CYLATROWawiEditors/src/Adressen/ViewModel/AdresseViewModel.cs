/*
 * Editable address held in change-notifying fields and validated by the address validation rule
 * set in the constructor. Setting Firma, UmstId or Location to a new value raises
 * UstIdStatusChanged, so listeners learn when data a VAT check uses has changed. Firma and Name
 * raise change notifications for each other, because their validation rule looks at both.
 */
using System;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Mvvm.Validation;
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

#nullable enable

namespace CYLATRO.Wawi.Editors.Adressen.ViewModel;

internal class AdresseViewModel : DeprecatedViewModelBase, IAdresseViewModel
{
    private AdressTyp? _adresstyp;
    private string? _anrede;
    private string? _vorname;
    private string? _name;
    private string? _titel;
    /// <summary>
    /// Non-nullable by type, but null until Firma is first set.
    /// </summary>
    private string _firma = null!;
    private string? _firmaZusatz;
    private string? _umstId;
    private string? _adresseZusatz;
    private string? _telefon;
    private string? _mobil;
    private string? _fax;
    private string? _eMailAdresse;
    private string? _gln;
    private IAddressLocation? _location;
    
    public AdresseViewModel()
    {
        Validator = new Validator(new AdresseValidationRule());        
    }

    /// <summary>
    /// Raised after the field has changed, with empty event args. It is not raised when the same
    /// value is set again.
    /// </summary>
    public event EventHandler? UstIdStatusChanged;

    public AdressTyp? Adresstyp
    {
        get => _adresstyp;
        set => SetField(ref _adresstyp, value);
    }

    public string Firma
    {
        get => _firma;
        set
        {
            if (SetField(ref _firma, value))
            {
                // Announcing Name as changed lets the combined company-or-name rule be shown again
                // for the Name field too.
                RaisePropertyChanged(nameof(Name));
                UstIdStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public string? FirmaZusatz
    {
        get => _firmaZusatz;
        set => SetField(ref _firmaZusatz, value);
    }

    public string? UmstId
    {
        get => _umstId;
        set
        {
            if (SetField(ref _umstId, value))
            {
                UstIdStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public string? Anrede
    {
        get => _anrede;
        set => SetField(ref _anrede, value);
    }

    public string? Vorname
    {
        get => _vorname;
        set => SetField(ref _vorname, value);
    }

    public string? Titel
    {
        get => _titel;
        set => SetField(ref _titel, value);
    }

    public string? Name
    {
        get => _name;
        set
        {
            if (SetField(ref _name, value))
            {
                // Mirrors the Firma setter so the combined rule is refreshed from either side.
                // Name alone does not raise UstIdStatusChanged.
                RaisePropertyChanged(nameof(Firma));
            }
        }
    }
    
    public IAddressLocation? Location
    {
        get => _location;
        set
        {
            // Only assigning a different location object raises the event; edits made inside the
            // same object never pass through this setter.
            if (SetField(ref _location, value))
            {
                UstIdStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public string? AdresseZusatz
    {
        get => _adresseZusatz;
        set => SetField(ref _adresseZusatz, value);
    }
    
    public string? Telefon
    {
        get => _telefon;
        set => SetField(ref _telefon, value);
    }

    public string? Mobil
    {
        get => _mobil;
        set => SetField(ref _mobil, value);
    }

    public string? Fax
    {
        get => _fax;
        set => SetField(ref _fax, value);
    }

    public string? EMailAdresse
    {
        get => _eMailAdresse;
        set => SetField(ref _eMailAdresse, value);
    }

    public string? Gln
    {
        get => _gln;
        set => SetField(ref _gln, value);
    }
}
