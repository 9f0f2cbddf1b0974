/*
 * Loads the notes and history entries of a customer, or of one order of a customer, into the
 * models the history view uses. It also writes back the notes that a model reports as added,
 * changed or removed. Both loads apply the same filter settings: a row limit, and an earliest
 * creation date taken from the maximum age and the reference day. History entries are also limited
 * to the types whose categories are switched on. Null settings fall back to
 * HistorieFilterSettings.Default. Each load and each save opens its own connection and disposes it
 * when done.
 */
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Workflow;
using CYLATRO.Database;
using CYLATRO.Keys;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business.Historie;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Services;

/// <summary>
/// Reads notes (dbo.tNotiz) and history entries (dbo.tHistorie) of a customer or an order as the
/// filter settings allow, newest first, and stores note changes.
/// </summary>
internal class KundenHistorieService : IKundenHistorieService
{
    private const string NotizenQuery =
        "SELECT TOP(@nAnzahl) n.kNotiz, n.cText, n.dErstellt, n.kBenutzer, b.cName AS cBenutzerName " +
        "FROM dbo.tNotiz n LEFT JOIN dbo.tBenutzer b ON b.kBenutzer = n.kBenutzer " +
        "WHERE n.kKunde = @kKunde AND ISNULL(n.kAuftrag, 0) = @kAuftrag AND (@dVon IS NULL OR n.dErstellt >= @dVon) " +
        "ORDER BY n.dErstellt DESC";

    private const string EintraegeQuery =
        "SELECT TOP(@nAnzahl) h.nTyp, h.kAuftrag, h.kVorgang, h.nWorkflowObjekt, h.kBenutzer, b.cName AS cBenutzerName, " +
        "h.dErstellt, h.cText, h.cAntwort " +
        "FROM dbo.tHistorie h LEFT JOIN dbo.tBenutzer b ON b.kBenutzer = h.kBenutzer " +
        "WHERE h.kKunde = @kKunde AND (@kAuftrag = 0 OR h.kAuftrag = @kAuftrag) AND (@dVon IS NULL OR h.dErstellt >= @dVon) " +
        "AND h.nTyp IN (SELECT CAST(value AS INT) FROM STRING_SPLIT(@cTypen, ',')) " +
        "ORDER BY h.dErstellt DESC";

    /// <summary>
    /// Passes order 0, so the notes are those without an order and the entries span all of the
    /// customer's orders.
    /// </summary>
    public KundenHistorieModel CreateKundenModel(KundeKey kundeKey, BenutzerKey benutzerKey, string benutzername,
        HistorieFilterSettings filterSettings, DateTime? stichtag)
    {
        var settings = filterSettings ?? HistorieFilterSettings.Default;
        return new KundenHistorieModel(kundeKey, benutzerKey, benutzername,
            LoadNotizen(kundeKey, 0, settings, stichtag), LoadEntries(kundeKey, 0, settings, stichtag));
    }

    /// <summary>
    /// A null order key or order 0 skips both queries. Order 0 would otherwise widen the entry
    /// query to every order of the customer.
    /// </summary>
    public AuftragsHistorieModel CreateAustragsModel(VerkaufAuftragKey auftragKey, KundeKey kundeKey,
        BenutzerKey benutzerKey, string benutzername, HistorieFilterSettings filterSettings, DateTime? stichtag)
    {
        var settings = filterSettings ?? HistorieFilterSettings.Default;
        var kAuftrag = auftragKey?.kAuftrag ?? 0;
        // An order not stored yet has neither notes nor history.
        var notizen = kAuftrag > 0 ? LoadNotizen(kundeKey, kAuftrag, settings, stichtag) : [];
        var entries = kAuftrag > 0 ? LoadEntries(kundeKey, kAuftrag, settings, stichtag) : [];
        return new AuftragsHistorieModel(auftragKey, kundeKey, benutzerKey, benutzername, notizen, entries);
    }

    /// <summary>
    /// Runs the added, changed and removed notes in that order. It then calls AcceptChanges so that
    /// the model stops reporting them. If a statement throws, AcceptChanges is not reached and the
    /// changes stay pending in the model.
    /// </summary>
    public void Save(HistorieModelBase model)
    {
        var changes = model.GetUncommittedChanges();
        if (changes.IsEmpty)
        {
            return;
        }

        // Notes saved from a customer model get a NULL order, which the note query reads back as
        // order 0. An order model stores its own order number.
        int? kAuftrag = model is AuftragsHistorieModel auftragsModel ? auftragsModel.AuftragKey.kAuftrag : null;

        using var connection = DbConnectionManager.Current.GetDbConnection();
        foreach (var notiz in changes.Added)
        {
            // OUTPUT INSERTED.kNotiz returns the new key, and it is written back to the note so a
            // later save can update or delete it by Id. A note without a user is stored with user
            // 0. A note without a date gets the local time.
            notiz.Id = connection.ExecuteScalar<int>(
                "INSERT INTO dbo.tNotiz (kKunde, kAuftrag, kBenutzer, dErstellt, cText) OUTPUT INSERTED.kNotiz " +
                "VALUES (@kKunde, @kAuftrag, @kBenutzer, @dErstellt, @cText)",
                new
                {
                    kKunde = model.KundeKey.kKunde,
                    kAuftrag,
                    kBenutzer = notiz.BenutzerKey?.kBenutzer ?? 0,
                    dErstellt = notiz.Erstellt ?? DateTime.Now,
                    cText = notiz.Text ?? string.Empty
                });
        }

        foreach (var notiz in changes.Changed)
        {
            connection.ExecuteNonQuery("UPDATE dbo.tNotiz SET cText = @cText WHERE kNotiz = @kNotiz",
                new { cText = notiz.Text ?? string.Empty, kNotiz = notiz.Id });
        }

        // Removed notes with Id 0 or less were never inserted, so there is no row to delete.
        foreach (var notiz in changes.Removed.Where(x => x.Id > 0))
        {
            connection.ExecuteNonQuery("DELETE FROM dbo.tNotiz WHERE kNotiz = @kNotiz", new { kNotiz = notiz.Id });
        }

        model.AcceptChanges();
    }

    private IReadOnlyList<NotizModel> LoadNotizen(KundeKey kundeKey, int kAuftrag, HistorieFilterSettings settings,
        DateTime? stichtag)
    {
        // Returns an empty list without a query when notes are switched off or the customer has no
        // stored key.
        if (!settings.ShowNotes || kundeKey.IsNullOrNew())
        {
            return [];
        }

        using var connection = DbConnectionManager.Current.GetDbConnection();
        // Rows come newest first, with at most MaxHistoryCount of them. A note whose kBenutzer is
        // NULL gets user key 0.
        return connection.Query<NotizRow>(NotizenQuery, new
            {
                nAnzahl = settings.MaxHistoryCount,
                kKunde = kundeKey.kKunde,
                kAuftrag,
                dVon = EarliestDate(settings.MaxHistoryAge, stichtag)
            })
            .Select(x => new NotizModel
            {
                Id = x.kNotiz,
                Text = x.cText,
                Erstellt = x.dErstellt,
                BenutzerKey = new BenutzerKey(x.kBenutzer ?? 0),
                Benutzername = x.cBenutzerName
            })
            .ToList();
    }

    private IReadOnlyList<HistorieEntryModel> LoadEntries(KundeKey kundeKey, int kAuftrag,
        HistorieFilterSettings settings, DateTime? stichtag)
    {
        // The type list is empty when history is switched off or every category is off. In that
        // case the query is skipped.
        var typen = ShownTypes(settings);
        if (typen.Count == 0 || kundeKey.IsNullOrNew())
        {
            return [];
        }

        using var connection = DbConnectionManager.Current.GetDbConnection();
        return connection.Query<EntryRow>(EintraegeQuery, new
            {
                nAnzahl = settings.MaxHistoryCount,
                kKunde = kundeKey.kKunde,
                kAuftrag,
                dVon = EarliestDate(settings.MaxHistoryAge, stichtag),
                cTypen = string.Join(",", typen.Select(x => (int)x))
            })
            .Select(MapEntry)
            .ToList();
    }

    /// <summary>
    /// The entry kinds of the categories switched on; none while history is switched off.
    /// </summary>
    internal static IReadOnlyCollection<HistoryTyp> ShownTypes(HistorieFilterSettings settings)
    {
        // A set keeps each type once, even when it occurs in more than one group.
        var typen = new HashSet<HistoryTyp>();
        if (!settings.ShowHistory)
        {
            return typen;
        }

        // Adds a whole group only when its switch is on. The switches are independent, so the
        // order of the calls below does not change the result.
        void Add(bool show, IEnumerable<HistoryTyp> group)
        {
            if (show)
            {
                typen.UnionWith(group);
            }
        }

        Add(settings.ShowHistoryAuftrag, HistoryTypGroups.Auftrag);
        Add(settings.ShowHistoryVersand, HistoryTypGroups.Versand);
        Add(settings.ShowHistoryRetoure, HistoryTypGroups.Retoure);
        Add(settings.ShowHistoryRechnung, HistoryTypGroups.Rechnung);
        Add(settings.ShowHistoryZahlung, HistoryTypGroups.Zahlung);
        Add(settings.ShowHistoryKunde, HistoryTypGroups.Kunde);
        Add(settings.ShowHistorySonstiges, HistoryTypGroups.Sonstiges);
        Add(settings.ShowHistoryWorkflows, HistoryTypGroups.Workflows);
        Add(settings.ShowHistoryEinkauf, HistoryTypGroups.Einkauf);
        return typen;
    }

    /// <summary>
    /// The earliest creation date shown, counted back from the reference day; null when the age
    /// reaches back further than the database can store (e.g. "all").
    /// </summary>
    internal static DateTime? EarliestDate(TimeSpan maxAge, DateTime? stichtag)
    {
        // With no reference day, the local current time is used. A 30-day age gives that time
        // minus 30 days. An age such as TimeSpan.MaxValue reaches past the smallest SQL Server
        // datetime and returns null, which the queries read as no date limit. The comparison comes
        // first because subtracting such an age from the date would throw.
        var bis = stichtag ?? DateTime.Now;
        var sqlMinimum = new DateTime(1753, 1, 1);
        return maxAge >= bis - sqlMinimum ? null : bis - maxAge;
    }

    private static HistorieEntryModel MapEntry(EntryRow row)
    {
        // Any number casts to HistoryTyp, so an unknown type still maps, to the plain entry model.
        var typ = (HistoryTyp)row.nTyp;
        // Only two types get a derived model. A workflow timer entry carries its workflow object,
        // with NULL becoming 0. A VAT id check carries the cAntwort column as its response text.
        HistorieEntryModel entry = typ switch
        {
            HistoryTyp.WorkflowTimerAusgeloest => new WorkflowEntryModel { WorkflowObjectId = (WorkflowObjectId)(row.nWorkflowObjekt ?? 0) },
            HistoryTyp.UstIdnrPruefung => new UstIdPruefenEntryModel { ResponseText = row.cAntwort },
            _ => new HistorieEntryModel()
        };

        entry.HistoryTyp = typ;
        // A NULL order, process or user becomes key 0.
        entry.AuftragKey = new VerkaufAuftragKey(row.kAuftrag ?? 0);
        entry.VorgangKey = new VorgangKey(row.kVorgang ?? 0);
        entry.BenutzerKey = new BenutzerKey(row.kBenutzer ?? 0);
        entry.Benutzername = row.cBenutzerName;
        entry.Erstellt = row.dErstellt;
        entry.Text = row.cText;
        return entry;
    }

    /// <summary>
    /// Nullable columns are declared int? or DateTime? so that NULLs from the table or the LEFT
    /// JOIN can be mapped.
    /// </summary>
    private sealed class NotizRow
    {
        [Column("kNotiz")]
        public int kNotiz { get; set; }

        [Column("cText")]
        public string cText { get; set; }

        [Column("dErstellt")]
        public DateTime? dErstellt { get; set; }

        [Column("kBenutzer")]
        public int? kBenutzer { get; set; }

        [Column("cBenutzerName")]
        public string cBenutzerName { get; set; }
    }

    private sealed class EntryRow
    {
        [Column("nTyp")]
        public int nTyp { get; set; }

        [Column("kAuftrag")]
        public int? kAuftrag { get; set; }

        [Column("kVorgang")]
        public int? kVorgang { get; set; }

        [Column("nWorkflowObjekt")]
        public int? nWorkflowObjekt { get; set; }

        [Column("kBenutzer")]
        public int? kBenutzer { get; set; }

        [Column("cBenutzerName")]
        public string cBenutzerName { get; set; }

        [Column("dErstellt")]
        public DateTime? dErstellt { get; set; }

        [Column("cText")]
        public string cText { get; set; }

        [Column("cAntwort")]
        public string cAntwort { get; set; }
    }
}
