/*
 * Turns note and history records into item view models for the history list. A note becomes a
 * NotizViewModel whose edit flag depends on the current user and on the right to edit other users'
 * notes. A history entry is mapped by its HistoryTyp to a view model that carries the matching
 * open command and key. Its shared time, user, type and text are then copied onto that view model.
 * GetUsername serves both paths, so notes and entries show missing or deleted users the same way.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Identity.Abstractions;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items.Factory;

internal class HistoryItemViewModelFactory
{
    /// <summary>
    /// The commands, the current user and the foreign-notes right are fixed at construction and
    /// shared by every view model this factory creates.
    /// </summary>
    private readonly NotizCommands _commands;
    private readonly BenutzerKey _currentUser;
    private readonly bool _canEditForeignNotes;

    internal HistoryItemViewModelFactory(NotizCommands commands, BenutzerKey currentUser, bool canEditForeignNotes)
    {
        _commands = commands;
        _currentUser = currentUser;
        _canEditForeignNotes = canEditForeignNotes;
    }
    internal NotizViewModel Create(NotizModel notiz)
    {
        // A note is editable when its author is the current user or when editing other users'
        // notes is allowed; either condition alone is enough.
        var editable = _currentUser == notiz.BenutzerKey || _canEditForeignNotes;
        var username = GetUsername(notiz.BenutzerKey, notiz.Benutzername);
        return new NotizViewModel(_commands, notiz, username, editable);
    }

    internal IHistoryItemViewModel? Create(HistorieEntryModel entry)
    {
        // Three types map to null and yield no view model, and any type not listed throws
        // ArgumentOutOfRangeException. Order and payment types pass the entry's AuftragKey. Most
        // other kinds build their key from VorgangKey.kVorgang through target-typed new, so the
        // same number becomes a Lieferschein, Retoure, Rechnung or other key depending on the
        // branch. Workflow entries take their object id only from a WorkflowEntryModel and use
        // default otherwise. UstIdnrPruefung entries use the ResponseText of an
        // UstIdPruefenEntryModel and fall back to the entry text when the entry is another type or
        // that text is null.
        HistoryItemViewModelBase? result = entry.HistoryTyp switch
        {
            HistoryTyp.GutschriftNeu or HistoryTyp.WarenanSzapyMuveletRendben or HistoryTyp.BewertungAbgegeben => null,
            HistoryTyp.AuftragNeu or HistoryTyp.AuftragStatusGeaendert or HistoryTyp.AuftragAufgeteilt
                or HistoryTyp.DebitorenNrGesetzt or HistoryTyp.ExportPerFTP or HistoryTyp.BearbeitungsbeginnGesetzt
                or HistoryTyp.AuftragsadressebearbeitetAmWebshop
                or HistoryTyp.AllgemeineAuftragsaenderung or HistoryTyp.ArtikelAngelegt
                or HistoryTyp.ArtikelGeaendert or HistoryTyp.ArtikelGeloescht or HistoryTyp.KundenbestellungGeaendert
                or HistoryTyp.ArtikelBestandUpdatedPerOZID or HistoryTyp.ArtikelBestandUpdatedDuePlentyEntleerung
                or HistoryTyp.RechnungsadressebearbeitetAmWebshop or HistoryTyp.KundenbestellungBearbeitetAmWebshop
                or HistoryTyp.ErrechnetesVersanddatumNachRechnungerstellungGeaendertDuetoSubshop
                or HistoryTyp.ErrechnetesVersanddatumNachRechnungerstellungGeaendertDuetoInstockStatus
                or HistoryTyp.BezahlvorgangAbgeschlossen or HistoryTyp.NichtEinforderbaesION
                or HistoryTyp.AmazonFBAOrderCreated or HistoryTyp.VorgangUmgewandelt or HistoryTyp.VorgangBearbeitet
                or HistoryTyp.SmartyBerechnungErfolgreich or HistoryTyp.SmartyBerechnungNursauskunft
                or HistoryTyp.AllgemeinerUSHPublishFehler or HistoryTyp.AuftragEsiSyncNeu
                or HistoryTyp.AuftragEsiSyncAktualisiert or HistoryTyp.BearbeitungsendeGesetzt
                or HistoryTyp.ExportierungsdatumGesetzt
                => new AuftragsVorgangViewModel(_commands.AuftragOeffnenCommand, entry.AuftragKey),
            HistoryTyp.LieferantenbestelleungNeu => new LieferantenBestellungViewModel(_commands.LieferantenBestellungOeffnenCommand, new (entry.VorgangKey.kVorgang)),
            HistoryTyp.LieferscheinNeu => new LieferscheinVorgangViewModel(_commands.LieferscheinOeffnenCommand, new (entry.VorgangKey.kVorgang)),
            HistoryTyp.RetoureNeu or HistoryTyp.RetoureUpdated or HistoryTyp.RetoureEingegangen =>
                new RetourenVorgangViewModel(_commands.RetoureOeffnenCommand, new (entry.VorgangKey.kVorgang)),
            HistoryTyp.MahnungNeu or HistoryTyp.MahnungAnEMailVersandt or HistoryTyp.MahnungAnFaxVersandt
                => new MahnungsVorgangViewModel(_commands.ZahlungsErinnerungOeffnenCommand, new(entry.VorgangKey.kVorgang)),
            HistoryTyp.NachrichtAnAdminGesendet => new NachrichtViewModel(_commands.NachrichtOeffnenCommand, new (entry.VorgangKey.kVorgang)),
            HistoryTyp.ZahlungsIngangNeu or HistoryTyp.ZahlungseingangModifiziert or HistoryTyp.ZahlungseingangGeloeschet
                => new ZahlungVorgangViewModel(_commands.ZahlungOeffnenCommand, entry.AuftragKey),
            HistoryTyp.RechnungskorrekturLieferung or HistoryTyp.RechnungskorrekturAuftragverlag or HistoryTyp.RechnungskorrekturZahlung or HistoryTyp.Rechnungskorrektur or HistoryTyp.GutschriftBeglichen or HistoryTyp.ExportierungAufPapierGesetzt
                => new RechnungskorrekturVorgangViewModel(_commands.RechnungskorrekturOeffnenCommand, new(entry.VorgangKey.kVorgang)),
            HistoryTyp.AuftragsStatusGeaendertDuetoErstatteinerausgehendenNachricht
                => new AuftragsVorgangViewModel(_commands.AuftragOeffnenCommand, entry.AuftragKey),
            HistoryTyp.WorkflowTimerAusgeloest
                => new WorkflowHistorieVorgangViewModel(entry.VorgangKey, ((entry as WorkflowEntryModel)?.WorkflowObjectId) ?? default, _commands.WorkflowEntryOeffnenCommand),

            HistoryTyp.AllgemeinerHistoryEintrag or HistoryTyp.ImportModified or HistoryTyp.ExportierungsdatumgesetztINshopwAwi
                or HistoryTyp.BearbeitungsbeginnGesetztINshopwAwi or HistoryTyp.BearbeitungsendeGesetztINshopwAwi or HistoryTyp.SetVorgangliA
                or HistoryTyp.GelLiesPerKundenPortalGeaendert or HistoryTyp.Firmenauswahlgeaendert or HistoryTyp.CancelationRequest
                or HistoryTyp.AuftragsexportbereichNew
                => new GenericHistoryViewModel(),
            HistoryTyp.UstIdnrPruefung =>
                    new UstPruefungVorgangViewModel(_commands.UstPruefenDetailsOeffnenCommand,
                        (entry as UstIdPruefenEntryModel)?.ResponseText ?? entry.Text),
            HistoryTyp.ERechnungerzeugt or HistoryTyp.RechnungErstellt or HistoryTyp.RechnungFreigegeben or HistoryTyp.RechnungAufPostweggegeben or HistoryTyp.RechnungAufGedrucktaufPapiergesetzt or HistoryTyp.RechnungStorno
                => new RechnungsVorgangViewModel(_commands.RechnungOeffnenCommand, new(entry.VorgangKey.kVorgang)),

            _ => throw new ArgumentOutOfRangeException(nameof(entry.HistoryTyp))
        };
        // Types that are skipped return here, before the shared fields are applied.
        if (result is null)
        {
            return null;
        }
        // Reached only for non-null results, so every returned item has its creation time, user,
        // type and text set.
        ApplyGenericHistoryProperties(entry, result);
        return result;
    }

    private void ApplyGenericHistoryProperties(HistorieEntryModel entry, HistoryItemViewModelBase vm)
    {
        vm.CreatedAt = entry.Erstellt;

        vm.Benutzer = GetUsername(entry.BenutzerKey, entry.Benutzername);

        vm.Type = entry.HistoryTyp;
        vm.Text = entry.Text;
    }
    
    /// <summary>
    /// Resolves the display name. A key of zero or below means there is no user and returns null. A
    /// positive key with a blank or whitespace-only name, for example key 5, returns the
    /// deleted-user resource text. In every other case the stored name is returned unchanged.
    /// </summary>
    private string? GetUsername(BenutzerKey key, string name)
    {
        if (key.kBenutzer <= 0)
        {
            return null;
        }
        if (string.IsNullOrWhiteSpace(name))
        {
            return Resources.Historie_DeletedUser;
        }
        return name;
    }
}
