using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business.Historie;

/// <summary>
/// Loads the notes and history of a customer or an order as the filter settings allow, and stores
/// note changes.
/// </summary>
public interface IKundenHistorieService
{
    /// <param name="benutzerKey">The user who writes new notes.</param>
    /// <param name="stichtag">The day the maximum age counts back from; null for now.</param>
    KundenHistorieModel CreateKundenModel(KundeKey kundeKey, BenutzerKey benutzerKey, string benutzername,
        HistorieFilterSettings filterSettings, DateTime? stichtag);

    AuftragsHistorieModel CreateAustragsModel(VerkaufAuftragKey auftragKey, KundeKey kundeKey, BenutzerKey benutzerKey,
        string benutzername, HistorieFilterSettings filterSettings, DateTime? stichtag);

    /// <summary>
    /// Stores the model's note changes and marks them stored.
    /// </summary>
    void Save(HistorieModelBase model);
}
