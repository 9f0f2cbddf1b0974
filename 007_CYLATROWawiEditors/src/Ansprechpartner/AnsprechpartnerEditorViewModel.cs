/*
 * Editable copy of a contact person. The constructor copies each field of the given contact into
 * change-notifying properties, and ValidateAnsprechpartner decides whether the entry holds
 * anything at all. The controller builds a new instance for each loaded contact, and the dialog's
 * confirm command uses the validation to enable or disable confirming.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Editors.Ansprechpartner;

internal sealed class AnsprechpartnerEditorViewModel : DeprecatedViewModelBase, IAnsprechpartner
{
    private AnsprechpartnerKey _ansprechpartnerKey;
    private KundeKey _kundeKey;
    private string _nachname;
    private string _telefon;
    private string _fax;
    private string _email;
    private string _abteilung;
    private string _vorname;
    private string _anrede;
    private string _mobil;

    public AnsprechpartnerEditorViewModel(IAnsprechpartner ansprechpartner)
    {
        // A contact without a key gets a new empty key, so AnsprechpartnerKey is not null after
        // construction. KundeKey is copied as it is and may stay null.
        AnsprechpartnerKey = ansprechpartner.AnsprechpartnerKey != null
            ? ansprechpartner.AnsprechpartnerKey
            : new AnsprechpartnerKey();
        KundeKey = ansprechpartner.KundeKey;
        Nachname = ansprechpartner.Nachname;
        Telefon = ansprechpartner.Telefon;
        Fax = ansprechpartner.Fax;
        Email = ansprechpartner.Email;
        Abteilung = ansprechpartner.Abteilung;
        Vorname = ansprechpartner.Vorname;
        Anrede = ansprechpartner.Anrede;
        Mobil = ansprechpartner.Mobil;
    }

    public AnsprechpartnerKey AnsprechpartnerKey
    {
        get => _ansprechpartnerKey;
        set => SetField(ref _ansprechpartnerKey, value);
    }

    public KundeKey KundeKey
    {
        get => _kundeKey;
        set => SetField(ref _kundeKey, value);
    }

    public string Nachname
    {
        get => _nachname;
        set => SetField(ref _nachname, value);
    }

    public string Telefon
    {
        get => _telefon;
        set => SetField(ref _telefon, value);
    }

    public string Fax
    {
        get => _fax;
        set => SetField(ref _fax, value);
    }

    public string Email
    {
        get => _email;
        set => SetField(ref _email, value);
    }

    public string Abteilung
    {
        get => _abteilung;
        set => SetField(ref _abteilung, value);
    }

    public string Vorname
    {
        get => _vorname;
        set => SetField(ref _vorname, value);
    }

    public string Anrede
    {
        get => _anrede;
        set => SetField(ref _anrede, value);
    }

    public string Mobil
    {
        get => _mobil;
        set => SetField(ref _mobil, value);
    }

    public bool ValidateAnsprechpartner()
    {
        // Fails only when all eight text fields are null, empty or whitespace. A single filled
        // field, for example only Email, makes the entry valid. Neither key is checked.
        if (string.IsNullOrWhiteSpace(Nachname)
            && string.IsNullOrWhiteSpace(Telefon)
            && string.IsNullOrWhiteSpace(Fax)
            && string.IsNullOrWhiteSpace(Email)
            && string.IsNullOrWhiteSpace(Abteilung)
            && string.IsNullOrWhiteSpace(Vorname)
            && string.IsNullOrWhiteSpace(Anrede)
            && string.IsNullOrWhiteSpace(Mobil))
        {
            return false;
        }

        return true;
    }
}
