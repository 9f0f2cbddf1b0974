/*
 * Holds an editable copy of one customer's bank or card details, filled field by field from any
 * IKontodaten in the constructor. Each property stores its value through SetField of the base
 * class. ValidateKontodaten reports whether the entry contains anything at all.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Keys;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data;

namespace CYLATRO.Wawi.Editors.Kontodaten;

internal sealed class KontodatenEditorViewModel
    : DeprecatedViewModelBase, IKontodaten
{
    private KontoDatenKey _kontoDatenKey;
    private KundeKey _kundeKey;
    private string _bankName;
    private string _kontoNr;
    private string _kartenNr;
    private string _gueltigkeit;
    private string _cvv;
    private string _kartentyp;
    private string _inhaber;
    private string _iban;
    private string _bic;
    private string _blz;
    private bool _standard;

    /// <summary>
    /// Values are copied once, so later changes to the source object do not show up here. A missing
    /// KontoDatenKey is replaced by a freshly constructed one, so the view model starts with a key
    /// even for a new entry.
    /// </summary>
    public KontodatenEditorViewModel(IKontodaten kontodaten)
    {
        KontoDatenKey = kontodaten.KontoDatenKey != null
            ? kontodaten.KontoDatenKey
            : new KontoDatenKey();

        KundeKey = kontodaten.KundeKey;
        BankName = kontodaten.BankName;
        KontoNr = kontodaten.KontoNr;
        KartenNr = kontodaten.KartenNr;
        Gueltigkeit = kontodaten.Gueltigkeit;
        CVV = kontodaten.CVV;
        Kartentyp = kontodaten.Kartentyp;
        Inhaber = kontodaten.Inhaber;
        IBAN = kontodaten.IBAN;
        BIC = kontodaten.BIC;
        BLZ = kontodaten.BLZ;
        Standard = kontodaten.Standard;
    }

    public KontoDatenKey KontoDatenKey
    {
        get => _kontoDatenKey;
        set => SetField(ref _kontoDatenKey, value);
    }

    public KundeKey KundeKey
    {
        get => _kundeKey;
        set => SetField(ref _kundeKey, value);
    }

    public string BankName
    {
        get => _bankName;
        set => SetField(ref _bankName, value);
    }

    public string KontoNr
    {
        get => _kontoNr;
        set => SetField(ref _kontoNr, value);
    }

    public string KartenNr
    {
        get => _kartenNr;
        set => SetField(ref _kartenNr, value);
    }

    public string Gueltigkeit
    {
        get => _gueltigkeit;
        set => SetField(ref _gueltigkeit, value);
    }

    public string CVV
    {
        get => _cvv;
        set => SetField(ref _cvv, value);
    }

    public string Kartentyp
    {
        get => _kartentyp;
        set => SetField(ref _kartentyp, value);
    }

    public string Inhaber
    {
        get => _inhaber;
        set => SetField(ref _inhaber, value);
    }

    public string IBAN
    {
        get => _iban;
        set => SetField(ref _iban, value);
    }

    public string BIC
    {
        get => _bic;
        set => SetField(ref _bic, value);
    }

    public string BLZ
    {
        get => _blz;
        set => SetField(ref _blz, value);
    }

    public bool Standard
    {
        get => _standard;
        set => SetField(ref _standard, value);
    }

    /// <summary>
    /// Returns false only when all ten text fields are null, empty or whitespace; a single filled
    /// field, for example only an IBAN, is enough for true. The keys and the Standard flag are not
    /// considered, and no field's format is checked.
    /// </summary>
    public bool ValidateKontodaten()
    {
        if (string.IsNullOrWhiteSpace(BankName) &&
            string.IsNullOrWhiteSpace(BLZ) &&
            string.IsNullOrWhiteSpace(KontoNr) &&
            string.IsNullOrWhiteSpace(KartenNr) &&
            string.IsNullOrWhiteSpace(Gueltigkeit) &&
            string.IsNullOrWhiteSpace(CVV) &&
            string.IsNullOrWhiteSpace(Kartentyp) &&
            string.IsNullOrWhiteSpace(Inhaber) &&
            string.IsNullOrWhiteSpace(IBAN) &&
            string.IsNullOrWhiteSpace(BIC))
        {
            return false;
        }

        return true;
    }
}
