using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Rechnungskorrektur;

/// <summary>
/// The credit note dialog of the sales module (the host hands in the implementation).
/// </summary>
public interface IRechnungskorrekturDialogService
{
    void LoadKorrektur(GutschriftKey gutschriftKey);
}
