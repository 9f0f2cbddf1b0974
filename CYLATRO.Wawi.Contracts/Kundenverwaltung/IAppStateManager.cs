using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Contracts.AppState;

/// <summary>
/// The shared state of the program's customer widgets (the host hands in the implementation).
/// </summary>
public interface IAppStateManager
{
    IAppStateActions Actions { get; }
}

public interface IAppStateActions
{
    /// <summary>
    /// Shows the customer in the customer widget; a new (empty) key clears it.
    /// </summary>
    void ActivateKundeInWidget(KundeKey kundeKey);
}
