using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;

/// <summary>
/// The customer editor of the customer administration module (the host hands in the implementation).
/// </summary>
public interface IKundeBearbeitenDialogService
{
    void EditKunde(KundeKey kundeKey);

    /// <summary>
    /// Opens the editor for a new customer with the presets; the new customer's key, or <see cref="KundeKey.Empty"/> when none was saved.
    /// </summary>
    Task<KundeKey> CreateNewKundeAsync(KundeBearbeitenPresets presets);

    /// <summary>
    /// Raised after a customer was saved in the editor.
    /// </summary>
    event Action<KundeKey> KundeEdited;
}
