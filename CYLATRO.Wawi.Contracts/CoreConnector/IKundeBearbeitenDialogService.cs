using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;

/// <summary>
/// The customer editor of the customer administration module (the host hands in the implementation).
/// </summary>
public interface IKundeBearbeitenDialogService
{
    void EditKunde(KundeKey kundeKey);

    /// <summary>
    /// Raised after a customer was saved in the editor.
    /// </summary>
    event Action<KundeKey> KundeEdited;
}
