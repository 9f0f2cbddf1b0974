/*
 * Fixed grouping of history entry kinds into categories: each public set lists the HistoryTyp
 * values of one category, and a caller finds an entry's category by testing the sets with
 * Contains. The nine sets match by name the nine category flags of HistorieFilterSettings. A kind
 * listed in no set belongs to no category here.
 */
namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// The category of each history entry kind, as filtered and shown with its icon.
/// </summary>
public static class HistoryTypGroups
{
    /// <summary>
    /// Built once when the class is first used, and the same instance is returned on every read;
    /// exposing it as IReadOnlySet keeps callers from adding kinds through this property. This is
    /// the largest group.
    /// </summary>
    public static IReadOnlySet<HistoryTyp> Auftrag { get; } = new HashSet<HistoryTyp>
    {
        HistoryTyp.AuftragNeu, HistoryTyp.AuftragStatusGeaendert, HistoryTyp.AuftragAufgeteilt,
        HistoryTyp.DebitorenNrGesetzt, HistoryTyp.ExportPerFTP, HistoryTyp.BearbeitungsbeginnGesetzt,
        HistoryTyp.AuftragsadressebearbeitetAmWebshop, HistoryTyp.AllgemeineAuftragsaenderung,
        HistoryTyp.KundenbestellungGeaendert, HistoryTyp.RechnungsadressebearbeitetAmWebshop,
        HistoryTyp.KundenbestellungBearbeitetAmWebshop,
        HistoryTyp.ErrechnetesVersanddatumNachRechnungerstellungGeaendertDuetoSubshop,
        HistoryTyp.ErrechnetesVersanddatumNachRechnungerstellungGeaendertDuetoInstockStatus,
        HistoryTyp.NichtEinforderbaesION, HistoryTyp.AmazonFBAOrderCreated, HistoryTyp.VorgangUmgewandelt,
        HistoryTyp.VorgangBearbeitet, HistoryTyp.SmartyBerechnungErfolgreich, HistoryTyp.SmartyBerechnungNursauskunft,
        HistoryTyp.AllgemeinerUSHPublishFehler, HistoryTyp.AuftragEsiSyncNeu, HistoryTyp.AuftragEsiSyncAktualisiert,
        HistoryTyp.BearbeitungsendeGesetzt, HistoryTyp.ExportierungsdatumGesetzt,
        HistoryTyp.AuftragsStatusGeaendertDuetoErstatteinerausgehendenNachricht,
        HistoryTyp.ExportierungsdatumgesetztINshopwAwi, HistoryTyp.BearbeitungsbeginnGesetztINshopwAwi,
        HistoryTyp.BearbeitungsendeGesetztINshopwAwi, HistoryTyp.SetVorgangliA, HistoryTyp.CancelationRequest,
        HistoryTyp.AuftragsexportbereichNew
    };

    /// <summary>
    /// One kind only; it is still a set, so every category is tested the same way with Contains.
    /// </summary>
    public static IReadOnlySet<HistoryTyp> Einkauf { get; } = new HashSet<HistoryTyp>
    {
        HistoryTyp.LieferantenbestelleungNeu
    };

    public static IReadOnlySet<HistoryTyp> Versand { get; } = new HashSet<HistoryTyp>
    {
        HistoryTyp.LieferscheinNeu, HistoryTyp.WarenanSzapyMuveletRendben
    };

    public static IReadOnlySet<HistoryTyp> Retoure { get; } = new HashSet<HistoryTyp>
    {
        HistoryTyp.RetoureNeu, HistoryTyp.RetoureUpdated, HistoryTyp.RetoureEingegangen
    };

    /// <summary>
    /// Also holds the Gutschrift kinds, so an entry such as GutschriftNeu is counted under Rechnung
    /// and not under Retoure.
    /// </summary>
    public static IReadOnlySet<HistoryTyp> Rechnung { get; } = new HashSet<HistoryTyp>
    {
        HistoryTyp.RechnungErstellt, HistoryTyp.RechnungFreigegeben, HistoryTyp.RechnungAufPostweggegeben,
        HistoryTyp.RechnungAufGedrucktaufPapiergesetzt, HistoryTyp.RechnungStorno, HistoryTyp.ERechnungerzeugt,
        HistoryTyp.GutschriftNeu, HistoryTyp.RechnungskorrekturLieferung, HistoryTyp.RechnungskorrekturAuftragverlag,
        HistoryTyp.RechnungskorrekturZahlung, HistoryTyp.Rechnungskorrektur, HistoryTyp.GutschriftBeglichen,
        HistoryTyp.ExportierungAufPapierGesetzt
    };

    /// <summary>
    /// Payment entries together with the Mahnung kinds, so reminders follow the Zahlung filter.
    /// </summary>
    public static IReadOnlySet<HistoryTyp> Zahlung { get; } = new HashSet<HistoryTyp>
    {
        HistoryTyp.ZahlungsIngangNeu, HistoryTyp.ZahlungseingangModifiziert, HistoryTyp.ZahlungseingangGeloeschet,
        HistoryTyp.BezahlvorgangAbgeschlossen, HistoryTyp.MahnungNeu, HistoryTyp.MahnungAnEMailVersandt,
        HistoryTyp.MahnungAnFaxVersandt
    };

    /// <summary>
    /// UstIdnrPruefung belongs to this set, not to Auftrag.
    /// </summary>
    public static IReadOnlySet<HistoryTyp> Kunde { get; } = new HashSet<HistoryTyp>
    {
        HistoryTyp.UstIdnrPruefung, HistoryTyp.NachrichtAnAdminGesendet, HistoryTyp.GelLiesPerKundenPortalGeaendert,
        HistoryTyp.Firmenauswahlgeaendert, HistoryTyp.BewertungAbgegeben
    };

    public static IReadOnlySet<HistoryTyp> Workflows { get; } = new HashSet<HistoryTyp>
    {
        HistoryTyp.WorkflowTimerAusgeloest
    };

    /// <summary>
    /// Catch-all for general and article entries; a kind listed in no set is not placed here
    /// automatically.
    /// </summary>
    public static IReadOnlySet<HistoryTyp> Sonstiges { get; } = new HashSet<HistoryTyp>
    {
        HistoryTyp.AllgemeinerHistoryEintrag, HistoryTyp.ImportModified, HistoryTyp.ArtikelAngelegt,
        HistoryTyp.ArtikelGeaendert, HistoryTyp.ArtikelGeloescht, HistoryTyp.ArtikelBestandUpdatedPerOZID,
        HistoryTyp.ArtikelBestandUpdatedDuePlentyEntleerung
    };
}
