/*
 * Covers the history panel. HistorySettingsService keeps filter settings per user and context and
 * raises SettingsChanged on save, and FilterSettingsViewModel reports changes.
 * HistoryItemViewModelFactory turns entries into typed item view models, and NotizCommands opens a
 * workflow invoice through the connector that fits the hosting screen. The constructor builds one
 * NotizCommands over Fakes and keeps the customer and invoice Fakes so tests can read their
 * recorded calls.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Workflow;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.CoreConnector.Contracts.Beschaffung;
using CYLATRO.Wawi.CoreConnector.Contracts.Kundenverwaltung;
using CYLATRO.Wawi.CoreConnector.Contracts.Retouren;
using CYLATRO.Wawi.CoreConnector.Contracts.Verkaufsverwaltung;
using CYLATRO.Wawi.CoreConnector.Contracts.Versandverwaltung;
using CYLATRO.Wawi.Editors.Historie;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Editors.Historie.InfoDialog;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Filter;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items.Factory;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Auftragsdetails;

namespace CYLATRO.Wawi.Editors.Tests;

public class HistoryTests
{
    /// <summary>
    /// Fake handles rather than the proxies, so the recorded Calls can be inspected after a command
    /// runs.
    /// </summary>
    private readonly Fake<IKundenverwaltungCoreConnector> _kunden;
    private readonly Fake<IRechnungCoreConnector> _rechnungen;
    private readonly NotizCommands _commands;

    public HistoryTests()
    {
        (var kunden, _kunden) = Fake<IKundenverwaltungCoreConnector>.Create();
        (var rechnungen, _rechnungen) = Fake<IRechnungCoreConnector>.Create();
        // Every connector and dialog service is a Fake without handler, so any call returns a
        // default value.
        _commands = new NotizCommands(null, kunden, Fake<IVerkaufsverwaltungCoreConnector>.Create().Object,
            Fake<IRetourenCoreConnector>.Create().Object, rechnungen, Fake<IRechnungskorrekturCoreConnector>.Create().Object,
            Fake<IKundeBearbeitenDialogService>.Create().Object, Fake<IVersandverwaltungCoreConnector>.Create().Object,
            Fake<IAuftragsdetailsDialogService>.Create().Object, Fake<IBeschaffungCoreConnector>.Create().Object,
            Fake<IInfoDialogService>.Create().Object, Fake<IMessageWindowService>.Create().Object);
    }

    [Fact]
    public async Task Filter_settings_are_loaded_per_user_and_context_defaulted_and_shared_with_every_editor_after_saving()
    {
        // Backing store keyed by user number and setting key; only user 4's order-history settings
        // are preset, with MaxHistoryCount 60.
        var stored = new Dictionary<(int, UserSettingKey), object>
        {
            [(4, UserSettingKey.AuftragsHistorieFilterSettings)] = HistorieFilterSettings.Default with { MaxHistoryCount = 60 }
        };
        // GetUserSetting reads with args[0] as user and args[1] as setting key; any other call is
        // treated as a save with the value in args[0], the user in args[1] and the key in args[2].
        var (settings, _) = Fake<IUserSettingsService>.Create((name, args) =>
            name == "GetUserSetting"
                ? stored.GetValueOrDefault((((BenutzerKey)args[0]).kBenutzer, (UserSettingKey)args[1]))
                : stored[(((BenutzerKey)args[1]).kBenutzer, (UserSettingKey)args[2])] = args[0]);
        // Any call on the account service yields a user whose calls all yield BenutzerKey 4, so
        // every lookup is for user 4.
        var (user, _) = Fake<IUserAccount>.Create((_, _) => new BenutzerKey(4));
        var (account, _) = Fake<IUserAccountService>.Create((_, _) => user);
        var service = new HistorySettingsService(settings, account);
        var received = new List<HistorySettingsChangedEventArgs>();
        service.SettingsChanged += received.Add;

        // Nothing is stored for the customer context, so Get falls back to the Default instance
        // itself.
        Assert.Same(HistorieFilterSettings.Default, await service.Get(HistoryContext.Kunde));
        Assert.Equal(60, (await service.Get(HistoryContext.Auftrag)).MaxHistoryCount);

        var ohneNotizen = HistorieFilterSettings.Default with { ShowNotes = false };
        // Saving for Kunde must land under KundenHistorieFilterSettings, be returned by the next
        // Get and raise exactly one event.
        await service.Save(HistoryContext.Kunde, ohneNotizen);

        Assert.Equal(ohneNotizen, stored[(4, UserSettingKey.KundenHistorieFilterSettings)]);
        Assert.Equal(ohneNotizen, await service.Get(HistoryContext.Kunde));
        Assert.Equal((HistoryContext.Kunde, ohneNotizen), (received.Single().Context, received.Single().Settings));
        // A context with no setting key is rejected.
        await Assert.ThrowsAsync<InvalidOperationException>(() => service.Get(HistoryContext.Unknown));
    }

    [Fact]
    public void The_filter_reports_the_complete_settings_on_each_change_but_not_when_loaded()
    {
        var filter = new FilterSettingsViewModel();
        var reported = new List<HistorieFilterSettings>();
        filter.FilterSettingsChanged += reported.Add;

        // Update loads settings without raising FilterSettingsChanged; only the later edit
        // reports.
        filter.Update(HistorieFilterSettings.Default with { MaxHistoryAge = TimeSpan.FromDays(45) });
        filter.Historie.ShowRetoure = false;

        var settings = Assert.Single(reported);
        // The single report carries the full settings object. The assertion expects a 30-day age
        // rather than the 45 days passed to Update, so the loaded age is not reported back
        // unchanged.
        Assert.Equal(HistorieFilterSettings.Default with { ShowHistoryRetoure = false, MaxHistoryAge = TimeSpan.FromDays(30) }, settings);
    }

    [Fact]
    public void History_entries_become_items_with_their_record_and_user_shown_and_notes_editable_by_their_writer()
    {
        // The factory is built for current user 4, which decides below which notes are editable.
        var factory = new HistoryItemViewModelFactory(_commands, new BenutzerKey(4), false);
        // Every entry shares AuftragKey 11 and VorgangKey 22, so each item's key shows which of
        // the two it was built from.
        HistorieEntryModel Entry(HistoryTyp typ, int kBenutzer, string name) => new()
        {
            HistoryTyp = typ, AuftragKey = new VerkaufAuftragKey(11), VorgangKey = new VorgangKey(22),
            BenutzerKey = new BenutzerKey(kBenutzer), Benutzername = name, Text = "Text", Erstellt = new DateTime(2024, 5, 1)
        };

        var auftrag = Assert.IsType<AuftragsVorgangViewModel>(factory.Create(Entry(HistoryTyp.AuftragNeu, 3, "Anna")));
        var rechnung = Assert.IsType<RechnungsVorgangViewModel>(factory.Create(Entry(HistoryTyp.RechnungErstellt, 5, " ")));
        var generic = Assert.IsType<GenericHistoryViewModel>(factory.Create(Entry(HistoryTyp.ImportModified, 0, "System")));
        var ustId = Assert.IsType<UstPruefungVorgangViewModel>(factory.Create(new UstIdPruefenEntryModel
            { HistoryTyp = HistoryTyp.UstIdnrPruefung, ResponseText = "<?xml version=\"1.0\"?><params/>", Text = "geprüft" }));

        // An order item takes its key from AuftragKey (11), while the invoice item takes it from
        // VorgangKey (22) and shows the deleted-user text for the blank name " ".
        Assert.Equal((11, "Anna", "Text", HistoryTyp.AuftragNeu), (auftrag.Key.kAuftrag, auftrag.Benutzer, auftrag.Text, auftrag.Type));
        Assert.Equal((22, Resources.Historie_DeletedUser), (rechnung.Key.kRechnung, rechnung.Benutzer));
        // The system entry with user 0 shows no user at all.
        Assert.Null(generic.Benutzer);
        // The open command accepts the item's key but not an arbitrary string.
        Assert.True(ustId.OeffnenCommand.CanExecute(ustId.Key));
        Assert.False(ustId.OeffnenCommand.CanExecute("geprüft"));
        // GutschriftNeu produces no item; Create returns null.
        Assert.Null(factory.Create(Entry(HistoryTyp.GutschriftNeu, 3, "Anna")));

        // A note is editable only when its BenutzerKey equals the factory's user 4.
        Assert.True(factory.Create(new NotizModel { BenutzerKey = new BenutzerKey(4), Text = "eigene" }).IsEditable);
        Assert.False(factory.Create(new NotizModel { BenutzerKey = new BenutzerKey(5), Text = "fremde" }).IsEditable);
    }

    /// <summary>
    /// Rows name the method expected on each connector, null meaning no call: in the customer
    /// context the customer connector edits the invoice, in the order context the invoice connector
    /// opens it.
    /// </summary>
    [Theory]
    [InlineData(HistoryContext.Kunde, "RechnungBearbeiten", null)]
    [InlineData(HistoryContext.Auftrag, null, "Oeffnen")]
    public void A_workflow_entry_opens_its_invoice_in_the_editor_of_the_hosting_screen(HistoryContext context, string kundenCall, string rechnungCall)
    {
        _commands.SetContext(context);

        // The command parameter is an object array of the VorgangKey and the workflow object kind.
        _commands.WorkflowEntryOeffnenCommand.Execute([new VorgangKey(8), WorkflowObjectId.RECHNUNG]);

        // SingleOrDefault on an empty call list yields a default tuple whose Name is null, so the
        // null rows assert that a connector was not called.
        Assert.Equal(kundenCall, _kunden.Calls.SingleOrDefault().Name);
        Assert.Equal(rechnungCall, _rechnungen.Calls.SingleOrDefault().Name);
        // The Args of the default tuple are null, so ?? picks the connector that was called;
        // either way the RechnungKey passed on carries the VorgangKey's 8.
        Assert.Equal(8, ((RechnungKey)(_kunden.Calls.SingleOrDefault().Args ?? _rechnungen.Calls.Single().Args)[0]).kRechnung);
    }
}
