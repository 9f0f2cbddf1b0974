/*
 * Drives the create and edit ticket dialogs end to end through CreateOrEditTicketDialogService,
 * with real controllers and services wired over fakes. A FakeConnection answers each SQL statement
 * by its text; it is installed in the static TicketsystemDatabase.ConnectionFactory and restored
 * on Dispose. When the fake dialog window opens a dialog, it runs the per-test _inDialog callback
 * to fill in the form and then presses the commit command. Everything after the open call
 * therefore inspects what was stored: the parameters of executed statements, the hub events
 * published and the keys pushed to record recognition.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Data.DataGateway.Gateways.NummernkreiseVerwaltung;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.CoreConnector.Contracts.Servicedesk;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Organizer.Ticket.Contracts.Retoure;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.CreateTicketFromDialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Filesystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.DTO;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using Easy.MessageHub;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;

/// <summary>The create/edit ticket dialog: from the service desk, from a return, editing a stored ticket — down to what is stored.</summary>
[Collection("mail")]
public sealed class CreateTicketDialogTests : IDisposable
{
    /// <summary>
    /// Captured at construction so Dispose can put the shared static factory back. The "mail"
    /// collection keeps xUnit from running these tests in parallel with others in that collection
    /// while the factory is swapped.
    /// </summary>
    private readonly Func<IDbConnection> _previousConnection = TicketsystemDatabase.ConnectionFactory;
    private readonly FakeConnection _database;
    private readonly MessageHub _hub = new();
    private readonly List<object> _published = new();
    private readonly RecordingVorgangserkennung _vorgangserkennung = new();
    /// <summary>
    /// A unique temp file per test instance, used as the attachment on disk and deleted in Dispose.
    /// </summary>
    private readonly string _file = Path.Combine(Path.GetTempPath(), $"ticketdialog-{Guid.NewGuid():N}.txt");
    /// <summary>
    /// Read by the dialog handler only when the dialog is shown, so each test assigns it before
    /// calling an Open method; the default leaves the form untouched.
    /// </summary>
    private Action<CreateTicketDialogController, AttachmentsController> _inDialog = (_, _) => { };

    public CreateTicketDialogTests()
    {
        File.WriteAllText(_file, "Fehlerprotokoll");
        // Cases are tried top to bottom. Contains and StartsWith patterns answer the lookup
        // tables, exact constants answer the service's own statements, and null answers anything
        // else, such as group inserts and deletes. The answers feed the assertions below: ticket
        // insert key 7, message insert key 70, stored ticket 7 with subject "Alt", and one
        // attachment 700 holding bytes 1, 2, 3.
        _database = new FakeConnection((sql, _) => sql switch
        {
            _ when sql.Contains("FROM Ticketsystem.tStatus") => Rows.Of(new[] { "kStatus", "cName" }, new object[] { 1, "Offen" }, new object[] { 2, "Erledigt" }),
            _ when sql.Contains("FROM dbo.tBenutzer") => Rows.Of(new[] { "kBenutzer", "cName" }, new object[] { 1, "Anna Agent" }, new object[] { 2, "Bert Berater" }),
            _ when sql.Contains("FROM Ticketsystem.tGruppe") => Rows.Of(new[] { "kGruppe", "kElternGruppe", "cName", "cFarbe", "nSortierung" },
                new object[] { 10, 0, "Support", "#FF0000", 1 }, new object[] { 11, 0, "Technik", null, 2 }),
            NummernkreiseGateway.NextNumberSql => Rows.Of(new[] { "cPraefix", "nLetzteNummer", "nStellen" }, new object[] { "T", 42, 6 }),
            CreateTicketFromDialogService.InsertTicketSql => Rows.Of(new[] { "k" }, new object[] { 7 }),
            CreateTicketFromDialogService.InsertMessageSql => Rows.Of(new[] { "k" }, new object[] { 70 }),
            CreateTicketFromDialogService.SelectTicketSql => Rows.Of(new[] { "kTicket", "cTicketNummer", "cBetreff", "kStatus", "kBearbeiter", "kKunde", "kLieferant",
                "nPrioritaet", "dErinnerung", "nVonBenutzerErstellt", "nNachrichten" }, new object[] { 7, "T000007", "Alt", 1, 2, 0, 0, 1, DBNull.Value, true, 1 }),
            CreateTicketFromDialogService.SelectGruppenSql => Rows.Of(new[] { "kGruppe" }, new object[] { 10 }),
            CreateTicketFromDialogService.SelectFirstMessageSql => Rows.Of(new[] { "kNachricht", "cBetreff", "cInhaltHtml" }, new object[] { 70, "Alt [#T000007]", "<p>alt</p>" }),
            CreateTicketFromDialogService.SelectAttachmentsSql => Rows.Of(new[] { "kNachrichtAnhang", "cDateiname", "bInhalt", "nFreigabeStatus" },
                new object[] { 700, "alt.txt", new byte[] { 1, 2, 3 }, 0 }),
            _ when sql.StartsWith("SELECT cTicketNummer FROM", StringComparison.Ordinal) => Rows.Of(new[] { "cTicketNummer" }, new object[] { "T000007" }),
            CreateTicketFromDialogService.SelectNewestIncomingSql => Rows.Of(new[] { "kNachricht", "cAntwortAdresse", "nEingebetteteBilderAnzeigen" }, new object[] { 70, "", true }),
            _ => null,
        });
        // Every connection the ticket code opens is this one fake, so all executed statements land
        // in one list.
        TicketsystemDatabase.ConnectionFactory = () => _database;
        // All three dialog events go to one list, so Assert.Single also proves that no second
        // event was published.
        _hub.Subscribe<Events.TicketCreatedThroughDialogMessage>(_published.Add);
        _hub.Subscribe<Events.TicketCreatedFromRetoureMessage>(_published.Add);
        _hub.Subscribe<Events.TicketEditedThroughDialogMessage>(_published.Add);
    }

    public void Dispose()
    {
        TicketsystemDatabase.ConnectionFactory = _previousConnection;
        File.Delete(_file);
    }

    /// <summary>
    /// Single makes the lookup fail unless the statement ran exactly once.
    /// </summary>
    private IReadOnlyDictionary<string, object> Stored(string sql) => _database.Executed.Single(x => x.Sql == sql).Parameters;

    [Fact]
    public void Ticket_created_in_the_dialog_is_stored_with_its_fields_groups_and_attachment()
    {
        // Runs while the dialog is open, before the handler presses save.
        _inDialog = (dialog, attachments) =>
        {
            var viewModel = dialog.DialogContentController.ViewModel;
            // Group 10 from the preset data must arrive already checked.
            Assert.True(viewModel.GruppenSelectorControlViewModel.Gruppen.Single(g => g.DisplayText == "Support").IsChecked);
            viewModel.Subject = "Drucker defekt";
            viewModel.Content = "<p>Der <b>Drucker</b> druckt nicht.</p>";
            viewModel.SelectedPriority = viewModel.AvailablePrioritiesDatasource.Single(p => p.Priority == Data.Contracts.TransferObjects.Organizer.Enumerations.TicketPriority.High);
            viewModel.SelectedAgent = viewModel.AvailableAgentsDatasource.Single(a => a.AgentName == "Bert Berater");
            viewModel.HasReminderDate = true;
            viewModel.ReminderDate = new DateTime(2030, 1, 2);
            viewModel.GruppenSelectorControlViewModel.Gruppen.Single(g => g.DisplayText == "Technik").IsChecked = true;
            viewModel.KundeViewModel = new KundeViewModel(new EditTicketKunde("Eva", "Kunde", null, new Company("Kunde GmbH", null, null, null), "K-5", "eva@example.org", new KundeKey(5)));
            // The file from disk becomes the attachment whose bytes the attachment insert must
            // carry.
            attachments.AddAttachments(new[] { new AttachmentViewModelFactory().CreateAttachmentFromFileOnHardDisk(_file, new FilesystemAccessService().GetFileHash(_file), true) });
        };

        // The preset gives group 10 and the form adds group 11, so two group inserts are expected.
        CreateService().OpenCreateTicketDialogFromServicedesk(new TicketPresetData(new List<LabelKey> { new(10) }));

        var ticket = Stored(CreateTicketFromDialogService.InsertTicketSql);
        // Ticket number: prefix T, last number 42 and 6 digits give "T000042". Status 1 stays as
        // no status was chosen, priority 3 is High, and agent 2 and customer 5 were picked in the
        // form.
        Assert.Equal(("T000042", "Drucker defekt", 1, 3, 2, 5, 1), ((string)ticket["@cTicketNummer"], (string)ticket["@cBetreff"], (int)ticket["@kStatus"],
            (int)ticket["@nPrioritaet"], (int)ticket["@kBearbeiter"], (int)ticket["@kKunde"], (int)ticket["@kErsteller"]));
        Assert.Equal(new DateTime(2030, 1, 2), ticket["@dErinnerung"]);
        var message = Stored(CreateTicketFromDialogService.InsertMessageSql);
        // The message subject gets the ticket number appended in brackets.
        Assert.Equal("Drucker defekt [#T000042]", message["@cBetreff"]);
        // The HTML content is stored as text with its tags removed.
        Assert.Equal("Der Drucker druckt nicht.", ((string)message["@cInhalt"]).Trim());
        Assert.Equal(new[] { 10, 11 }, _database.Executed.Where(x => x.Sql == CreateTicketFromDialogService.InsertGruppeSql).Select(x => (int)x.Parameters["@kGruppe"]).OrderBy(x => x));
        var attachment = Stored(CreateTicketFromDialogService.InsertAttachmentSql);
        // The attachment hangs on message 70, the key the fake returns for the message insert.
        Assert.Equal((70, Path.GetFileName(_file)), ((int)attachment["@kNachricht"], (string)attachment["@cDateiname"]));
        Assert.Equal(File.ReadAllBytes(_file), attachment["@bInhalt"]);
        // The fake connection must report a commit.
        Assert.True(_database.Committed);
        Assert.IsType<Events.TicketCreatedThroughDialogMessage>(Assert.Single(_published));
    }

    [Fact]
    public void Ticket_from_a_return_has_the_returns_customer_and_number_as_subject()
    {
        _inDialog = (dialog, _) =>
        {
            var viewModel = dialog.DialogContentController.ViewModel;
            // Save is disabled until content is entered; the dialog handler later asserts that it
            // became enabled.
            Assert.False(dialog.DialogCommands.Single(command => command.Command is CommitTicketDialogCommand).CanActivate());
            // Customer fields come prefilled from the return data.
            Assert.Equal("Kunde GmbH", viewModel.KundeViewModel.GetModel().Company.Name);
            viewModel.Content = "<p>Ware beschädigt</p>";
        };
        CreateService().OpenCreateTicketDialogFromRetoure(new RetoureTicketData
        {
            RetoureNummer = "RMA-2030-17", KKunde = 5, Kundennummer = "K-5", Vorname = "Eva", Name = "Kunde", FirmaName = "Kunde GmbH", Email = "eva@example.org",
        });

        var ticket = Stored(CreateTicketFromDialogService.InsertTicketSql);
        // The return number becomes the ticket subject; priority 2 results without any priority
        // being chosen.
        Assert.Equal(("RMA-2030-17", 5, 2), ((string)ticket["@cBetreff"], (int)ticket["@kKunde"], (int)ticket["@nPrioritaet"]));
        // A ticket created from a return publishes the return-specific event instead of the dialog
        // one.
        Assert.IsType<Events.TicketCreatedFromRetoureMessage>(Assert.Single(_published));
    }

    [Fact]
    public void Edited_ticket_is_updated_its_removed_attachment_deleted_and_a_new_customer_sent_to_the_record_recognition()
    {
        _inDialog = (dialog, attachments) =>
        {
            var viewModel = dialog.DialogContentController.ViewModel;
            // Loaded from the fake's ticket row: subject "Alt" and agent key 2.
            Assert.Equal("Alt", viewModel.Subject);
            Assert.Equal("Bert Berater", viewModel.SelectedAgent.AgentName);
            viewModel.Subject = "Neu";
            // Key 2 in the status table, asserted as @kStatus below.
            viewModel.SelectedStatus = viewModel.AvailableStatusesDatasource.Single(s => s.DisplayValue == "Erledigt");
            // Unchecking group 10 must produce a single group delete for it.
            viewModel.GruppenSelectorControlViewModel.Gruppen.Single(g => g.DisplayText == "Support").IsChecked = false;
            viewModel.KundeViewModel = new KundeViewModel(new EditTicketKunde("Eva", "Kunde", null, null, "K-5", null, new KundeKey(5)));
            // Removes the one loaded attachment, key 700 on message 70.
            attachments.ViewModel.ListViewModel.DataSource.Single().Commands.RemoveAttachmentCommand.Execute(null);
        };

        CreateService().OpenEditTicketDialog(new TestUserAccountService(), new TicketKey(7));

        var ticket = Stored(CreateTicketFromDialogService.UpdateTicketSql);
        // Status 2 from the choice above, customer 5 from the new customer view model.
        Assert.Equal((7, 2, "Neu", 5), ((int)ticket["@kTicket"], (int)ticket["@kStatus"], (string)ticket["@cBetreff"], (int)ticket["@kKunde"]));
        // The first message's subject is rebuilt from the new subject and the existing number.
        Assert.Equal("Neu [#T000007]", Stored(CreateTicketFromDialogService.UpdateMessageSql)["@cBetreff"]);
        Assert.Equal(10, (int)Stored(CreateTicketFromDialogService.DeleteGruppeSql)["@kGruppe"]);
        Assert.Equal((700, 70), ((int)Stored(CreateTicketFromDialogService.DeleteAttachmentSql)["@kNachrichtAnhang"], (int)Stored(CreateTicketFromDialogService.DeleteAttachmentSql)["@kNachricht"]));
        Assert.Equal(7, Assert.IsType<Events.TicketEditedThroughDialogMessage>(Assert.Single(_published)).TicketChangeSet.Key.Identifier);
        // The changed customer pushes ticket key 7 to record recognition.
        Assert.Equal(new[] { 7 }, _vorgangserkennung.Pushed.Select(k => k.Identifier));
    }

    [Fact]
    public void Initial_attachment_removed_and_added_again_in_the_edit_dialog_stays_on_the_ticket()
    {
        // Same bytes as the loaded attachment 700, so the re-added file matches its content.
        File.WriteAllBytes(_file, new byte[] { 1, 2, 3 });
        _inDialog = (_, attachments) =>
        {
            attachments.ViewModel.ListViewModel.DataSource.Single().Commands.RemoveAttachmentCommand.Execute(null);
            attachments.AddAttachments(new[] { new AttachmentViewModelFactory().CreateAttachmentFromFileOnHardDisk(_file, new FilesystemAccessService().GetFileHash(_file), true) });
        };

        CreateService().OpenEditTicketDialog(new TestUserAccountService(), new TicketKey(7));

        // The re-added attachment is inserted with its bytes, and Stored fails if the insert ran
        // twice or not at all.
        Assert.Equal(new byte[] { 1, 2, 3 }, Stored(CreateTicketFromDialogService.InsertAttachmentSql)["@bInhalt"]);
    }

    /// <summary>
    /// Builds a fresh service graph per call. The dialog and its content controllers are created by
    /// the fake builder only when the service asks for them.
    /// </summary>
    private CreateOrEditTicketDialogService CreateService()
    {
        var user = new TestUserAccountService();
        var messages = new FakeMessageWindowService();
        var whitelist = new AnhangWhitelistAggregate();
        var createService = new CreateTicketFromDialogService();
        // Assigned inside the builder. The dialog handler runs only after the builder has created
        // the controller, so it sees the instance.
        AttachmentsController attachments = null;
        // Shows the dialog synchronously: applies _inDialog, checks that save is enabled, executes
        // it and reports it as the button pressed.
        var dialogs = new FakeDialogWindowService(dialog =>
        {
            var createDialog = (CreateTicketDialogController)dialog;
            _inDialog(createDialog, attachments);
            var save = createDialog.DialogCommands.Single(command => command.Command is CommitTicketDialogCommand);
            Assert.True(save.CanActivate());
            save.Command.Execute(null);
            return save;
        });
        // One factory for any requested type; it ignores the type and returns a
        // CreateTicketDialogController over new content controllers each time.
        var builder = new FakeControllerBuilder(_ =>
        {
            var ticketService = new TicketService();
            attachments = new AttachmentsController(new FilesystemAccessService(), user, ticketService, new FakeListView<AttachmentViewModel>(), new AttachmentViewModelFactory(),
                messages, null);
            var content = new CreateTicketController(attachments, dialogs, user, messages, null, _hub, null, ticketService, new FilesystemAccessService(),
                new AttachmentViewModelFactory(), whitelist, new AnhangWhitelistService(), new CustomerService());
            return new CreateTicketDialogController(content, user, createService);
        });
        // The whitelist and createService instances are shared with the controllers the builder
        // makes.
        return new CreateOrEditTicketDialogService(dialogs, builder, _hub, _vorgangserkennung, whitelist, createService, user);
    }

    /// <summary>
    /// Records the keys pushed for record recognition and reports the feature as enabled, so the
    /// edit test can check the push.
    /// </summary>
    private sealed class RecordingVorgangserkennung : IVorgangserkennungWorker
    {
        public List<TicketKey> Pushed { get; } = new();
        public bool IsVorgangserkennungEnabled() => true;
        public Task ErkenneVorgaengeFromWorkloadAsync() => Task.CompletedTask;
        public Task InitializeAsync() => Task.CompletedTask;
        public void Push(ISet<TicketKey> ticketKeys) => Pushed.AddRange(ticketKeys);
    }
}
