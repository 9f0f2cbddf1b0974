/*
 * Customer variant of HistorieModelBase with nothing added; the separate type lets the service
 * return a customer model distinct from an order model, which carries an order key.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// Notes and history of a customer.
/// </summary>
public class KundenHistorieModel : HistorieModelBase
{
    public KundenHistorieModel(KundeKey kundeKey, BenutzerKey benutzerKey, string benutzername,
        IEnumerable<NotizModel> notizen, IEnumerable<HistorieEntryModel> historieEntries)
        : base(kundeKey, benutzerKey, benutzername, notizen, historieEntries)
    {
    }
}
