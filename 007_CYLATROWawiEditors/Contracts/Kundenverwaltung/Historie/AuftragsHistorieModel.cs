/*
 * Order variant of the history model: note tracking, the customer key and the entries all come
 * from HistorieModelBase, and the order key is the only field added.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// Notes and history of an order of a customer.
/// </summary>
public class AuftragsHistorieModel : HistorieModelBase
{
    public AuftragsHistorieModel(VerkaufAuftragKey auftragKey, KundeKey kundeKey, BenutzerKey benutzerKey,
        string benutzername, IEnumerable<NotizModel> notizen, IEnumerable<HistorieEntryModel> historieEntries)
        : base(kundeKey, benutzerKey, benutzername, notizen, historieEntries)
    {
        // Set once here and read-only afterwards, so a model stays bound to one order.
        AuftragKey = auftragKey;
    }

    public VerkaufAuftragKey AuftragKey { get; }
}
