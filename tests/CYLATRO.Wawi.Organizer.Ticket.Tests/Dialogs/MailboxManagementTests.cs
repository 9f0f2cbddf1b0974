/*
 * Tests drive the mailbox management dialog and the single-mailbox edit view. Mailboxes are read
 * from an InMemoryMailboxStore installed as ExternalCommunicationService.Store, and saves write
 * SQL to a FakeConnection. That connection answers status and group lookups and hands out
 * increasing keys from 100 to identity-returning inserts into Ticketsystem.tEmail. The constructor
 * swaps both the static connection factory and the store, and Dispose restores both. A recording
 * OAuth service registered in the type registrar captures token removals. Connection tests talk to
 * TestMailServer on the local host and check the single message box that reports the result.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Framework.Core.OAuth;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Mailing;
using CYLATRO.Mailing.Oauth;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Mailing;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit.SelectEmailAdress;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using Easy.MessageHub;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;

/// <summary>The mailbox management dialog: add, edit, delete, validate and save mailboxes; test their connection against the local mail servers.</summary>
[Collection("mail")]
public sealed class MailboxManagementTests : IDisposable
{
    private readonly Func<IDbConnection> _previousConnection = TicketsystemDatabase.ConnectionFactory;
    /// <summary>
    /// Kept so Dispose can restore the static store along with the connection factory.
    /// </summary>
    private readonly IExternalCommunicationService _previousStore = ExternalCommunicationService.Store;
    private readonly InMemoryMailboxStore _store = new();
    private readonly FakeConnection _database;
    private readonly FakeMessageWindowService _messages = new();
    private readonly MessageHub _hub = new();
    /// <summary>
    /// Static, so its Removed list is shared across all tests in the class. The tests use different
    /// token keys, 33 and 44, so their checks don't see each other's removals.
    /// </summary>
    private static readonly RecordingMailerOAuthService _oauth = new();
    /// <summary>
    /// Per test instance: the first identity insert gets 100, the next 101, and so on.
    /// </summary>
    private int _nextKey = 100;

    public MailboxManagementTests()
    {
        // Matched by substring rather than exact constants. Only an INSERT into
        // Ticketsystem.tEmail that also selects SCOPE_IDENTITY gets a key row. Other statements
        // get an empty table.
        _database = new FakeConnection((sql, _) =>
            sql.Contains("FROM Ticketsystem.tStatus") ? Rows.Of(new[] { "kStatus", "cName" }, new object[] { 1, "Offen" }, new object[] { 2, "Erledigt" })
            : sql.Contains("FROM Ticketsystem.tGruppe") ? Rows.Of(new[] { "kGruppe", "kElternGruppe", "cName", "cFarbe", "nSortierung" }, new object[] { 10, 0, "Support", "#FF0000", 1 })
            : sql.StartsWith("INSERT INTO Ticketsystem.tEmail", StringComparison.Ordinal) && sql.Contains("SCOPE_IDENTITY") ? Rows.Of(new[] { "k" }, new object[] { _nextKey++ })
            : null);
        TicketsystemDatabase.ConnectionFactory = () => _database;
        ExternalCommunicationService.Store = _store;
        // Registers the recorder as the IMailerOAuthService instance, so token removals made
        // during a save land in its list.
        this.GetTypeRegistrar().RegisterTypeInstance<IMailerOAuthService>(_oauth);
    }

    public void Dispose()
    {
        TicketsystemDatabase.ConnectionFactory = _previousConnection;
        ExternalCommunicationService.Store = _previousStore;
    }

    [Fact]
    public async Task Mailboxes_added_edited_and_deleted_are_validated_saved_and_announced()
    {
        var alt = new EmailAusgangskanalModel { Key = new EmailAusgangskanalKey(5), Name = "Alt", ServerAddress = "smtp.example.org", ServerPort = 25, Username = "alt", EmailAddress = "alt@example.org" };
        // Info points at Alt through a model that carries only Alt's key. Deleting Alt later must
        // clear this link.
        var info = new EmailEingangskanalModel(new EmailEingangskanalKey(7), "Info", Protocol.Imap, "imap.example.org", 143, VerschluesselungsTyp.Keine, "info", "pw", 5, 30,
            "info@example.org", new StatusKey(1), null, false, LoeschModus.NichtLoeschen, 4711) { EmailAusgangskanal = new EmailAusgangskanalModel { Key = alt.Key } };
        _store.Ausgangskanaele.Add(alt);
        _store.Eingangskanaele.Add(info);
        var saved = new List<object>();
        // Both message types go into one list in publish order; the last assertions read index 0
        // and 1.
        _hub.Subscribe<Events.PostfachverwaltungGespeichertMessage>(saved.Add);
        _hub.Subscribe<Events.ChangedAlterVonAbzurufendenEmailsMessage>(saved.Add);
        var list = new FakeListView<PostfachListViewModel>();
        var controller = new TicketPostfachVerwaltungController(_messages, _hub, new TestUserAccountService(), new FakeDialogWindowService(_ => null),
            new SendEmailService(), list, _store);
        var dialog = new TicketPostfachVerwaltungDialogController(controller, _hub);
        await dialog.InitializeAsync();
        Assert.Equal(new[] { "Alt", "Info" }, list.DataSource.Select(row => row.Name));

        controller.ViewModel.PostfachListViewModel.AddEingangspostfachCommand.Execute(null);
        var neu = Assert.IsType<EingangspostfachViewModel>(controller.ViewModel.PostfachEditViewModel.CurrentViewModel);
        // A freshly added incoming mailbox with empty fields fails validation, and its row in the
        // list is flagged.
        Assert.False(controller.EnsureViewModelsAreValid());
        Assert.True(list.DataSource.Last().HasValidationErrors);

        neu.Name = "Neu";
        neu.Serveraddress = "127.0.0.1";
        neu.Serverport = TestMailServer.Imap;
        neu.Username = "imaptest";
        neu.Password = "geheim";
        neu.EmailAddress = "imaptest@localhost";
        neu.IntervalInMinutes = 10;
        // Alt is chosen as the response channel and deleted further down, so the insert writes
        // DBNull for @kEmailAusgangskanal.
        neu.SelectedResponseChannel = alt;
        // The group lookup returns only Support (10), so the selector has exactly one group to
        // tick.
        neu.GruppenSelectorControlViewModel.Gruppen.Single().IsChecked = true;

        // Selecting Info's row switches the edit view to Info. Raising its max mail age to 60
        // produces an update that resets the start point and a message naming key 7.
        list.Select(list.DataSource.Single(row => row.Name == "Info"));
        ((EingangspostfachViewModel)controller.ViewModel.PostfachEditViewModel.CurrentViewModel).MaxAgeOfMailInDays = 60;

        controller.ViewModel.PostfachListViewModel.AddAusgangspostfachCommand.Execute(null);
        var ausgang = Assert.IsType<AusgangspostfachViewModel>(controller.ViewModel.PostfachEditViewModel.CurrentViewModel);
        ausgang.Name = "Info";
        ausgang.Serveraddress = "127.0.0.1";
        ausgang.Serverport = TestMailServer.Smtp;
        ausgang.Username = "smtptest";
        ausgang.Password = "geheim";
        ausgang.Standard = true;
        // The new outgoing mailbox shares the name "Info" with the incoming one, so validation
        // fails. The check compares only the resource text before its first '{', because the shown
        // message has the placeholder filled in.
        Assert.False(controller.EnsureViewModelsAreValid());
        Assert.Contains(_messages.Shown, m => m.Message.Contains(Resources.Postfachverwaltung_Validation_MehrAlsEinKanalMitDemselbenNamen.Split('{')[0]));
        ausgang.Name = "Neu raus";
        // The mailbox switches to OAuth, gets token 33, then switches back to password login. The
        // save then removes token 33.
        ausgang.SelectedAuthentificationModeViewModel = ausgang.AvailableAuthentificationModes.Single(m => m.AuthentificationMode == AuthentificationMode.Oauth);
        ausgang.OauthTokenKey = new OAuthTokenKey(33);
        ausgang.SelectedAuthentificationModeViewModel = ausgang.AvailableAuthentificationModes.Single(m => m.AuthentificationMode == AuthentificationMode.EmailAndPassword);

        // Deleting Alt clears Info's outgoing link and the new mailbox's response channel, which
        // lets validation pass.
        controller.ViewModel.PostfachListViewModel.DeletePostfachCommand.Execute(list.DataSource.Where(row => row.Name == "Alt").ToList());
        Assert.Null(info.EmailAusgangskanal);
        Assert.True(controller.EnsureViewModelsAreValid());
        dialog.SavePostfaecher();

        Assert.True(_database.Committed);
        Assert.Contains(33, _oauth.Removed);
        var executed = _database.Executed;
        var insertEingang = executed.Single(x => x.Sql == PostfaecherSaveService.InsertEingangSql).Parameters;
        Assert.Equal("Neu", insertEingang["@cName"]);
        Assert.Equal(DBNull.Value, insertEingang["@kEmailAusgangskanal"]);
        Assert.Contains(executed, x => x.Sql == PostfaecherSaveService.InsertGruppeSql && (int)x.Parameters["@kGruppe"] == 10);
        var updateInfo = executed.Single(x => x.Sql == PostfaecherSaveService.UpdateEingangSql).Parameters;
        Assert.Equal(true, updateInfo["@nStartpunktZuruecksetzen"]);
        Assert.Equal(60, updateInfo["@nMaxAlterTage"]);
        Assert.Equal(true, executed.Single(x => x.Sql == PostfaecherSaveService.InsertAusgangSql).Parameters["@nStandard"]);
        // @kBehalten is a comma-separated list of the outgoing keys that survive, and key 5 must
        // not be among them.
        Assert.DoesNotContain("5", ((string)executed.Single(x => x.Sql == PostfaecherSaveService.DeleteAusgangSql).Parameters["@kBehalten"]).Split(','));
        Assert.IsType<Events.PostfachverwaltungGespeichertMessage>(saved[0]);
        Assert.Equal(new[] { new EmailEingangskanalKey(7) }, Assert.IsType<Events.ChangedAlterVonAbzurufendenEmailsMessage>(saved[1]).EingangskanalKeys);
    }

    /// <summary>
    /// Info (7) is POP3 and has no start point. Support (8) is IMAP with start point 4711.
    /// </summary>
    [Fact]
    public async Task A_mailbox_saved_with_another_protocol_loses_its_fetched_uids_and_imap_start_point()
    {
        _store.Eingangskanaele.Add(new EmailEingangskanalModel(new EmailEingangskanalKey(7), "Info", Protocol.Pop3, "mail.example.org", 110, VerschluesselungsTyp.Keine,
            "poptest", "pw", 5, 30, "info@example.org", new StatusKey(1), new StatusKey(1), false, LoeschModus.NichtLoeschen, null));
        _store.Eingangskanaele.Add(new EmailEingangskanalModel(new EmailEingangskanalKey(8), "Support", Protocol.Imap, "mail.example.org", 143, VerschluesselungsTyp.Keine,
            "imaptest", "pw", 5, 30, "support@example.org", new StatusKey(1), new StatusKey(1), false, LoeschModus.NichtLoeschen, 4711));
        var list = new FakeListView<PostfachListViewModel>();
        var controller = new TicketPostfachVerwaltungController(_messages, _hub, new TestUserAccountService(), new FakeDialogWindowService(_ => null),
            new SendEmailService(), list, _store);
        var dialog = new TicketPostfachVerwaltungDialogController(controller, _hub);
        await dialog.InitializeAsync();

        list.Select(list.DataSource.Single(row => row.Name == "Info"));
        var info = (EingangspostfachViewModel)controller.ViewModel.PostfachEditViewModel.CurrentViewModel;
        // Only Info changes protocol, so only key 7 loses its fetched UIDs and has its start point
        // reset; key 8 is updated with the reset off.
        info.SelectedProtocolViewModel = info.AvailableProtocols.Single(p => p.Protocol == Protocol.Imap);
        dialog.SavePostfaecher();

        var removal = Assert.Single(_database.Executed, x => x.Sql == PostfaecherSaveService.DeleteUidsSql);
        Assert.Equal(7, removal.Parameters["@kEmailEingangskanal"]);
        var updates = _database.Executed.Where(x => x.Sql == PostfaecherSaveService.UpdateEingangSql).ToDictionary(x => (int)x.Parameters["@kEmailEingangskanal"], x => x.Parameters["@nStartpunktZuruecksetzen"]);
        Assert.Equal(true, updates[7]);
        Assert.Equal(false, updates[8]);
    }

    /// <summary>
    /// Token 44 stays in place: deleting the mailbox and closing without saving must not reach
    /// RemoveOauthToken.
    /// </summary>
    [Fact]
    public async Task A_saved_oauth_mailbox_deleted_and_the_dialog_closed_unsaved_keeps_its_token()
    {
        _store.Ausgangskanaele.Add(new EmailAusgangskanalModel { Key = new EmailAusgangskanalKey(6), Name = "OAuth", AuthentificationMode = AuthentificationMode.Oauth, OauthTokenKey = new OAuthTokenKey(44) });
        var list = new FakeListView<PostfachListViewModel>();
        var controller = new TicketPostfachVerwaltungController(_messages, _hub, new TestUserAccountService(), new FakeDialogWindowService(_ => null),
            new SendEmailService(), list, _store);
        var dialog = new TicketPostfachVerwaltungDialogController(controller, _hub);
        await dialog.InitializeAsync();

        controller.ViewModel.PostfachListViewModel.DeletePostfachCommand.Execute(list.DataSource.ToList());
        dialog.Close();

        Assert.DoesNotContain(44, _oauth.Removed);
    }

    /// <summary>
    /// The IMAP and SMTP cases use the server's password and expect success. The POP3 case uses a
    /// wrong password and expects the warning.
    /// </summary>
    [Theory]
    [InlineData(Protocol.Imap, TestMailServer.Imap, "imaptest", TestMailServer.Password, true)]
    [InlineData(Protocol.Pop3, TestMailServer.Pop3, "poptest", "falsch", false)]
    [InlineData(Protocol.Smtp, TestMailServer.Smtp, "smtptest", TestMailServer.Password, true)]
    public async Task Connection_test_of_the_edited_mailbox_reports_the_servers_answer(Protocol protocol, int port, string user, string password, bool success)
    {
        // The store holds one incoming mailbox. Only the SMTP case opens a dialog, checked at the
        // end.
        _store.Eingangskanaele.Add(new EmailEingangskanalModel { Name = "Empfang", EmailAddress = "imaptest@localhost" });
        EmailChannelModelBase model = protocol == Protocol.Smtp ? new EmailAusgangskanalModel() : new EmailEingangskanalModel();
        model.Name = "Test";
        model.Protocol = protocol;
        model.ServerAddress = TestMailServer.Host;
        model.ServerPort = port;
        model.Username = user;
        model.UserPassword = password;
        model.EmailAddress = $"{user}@localhost";
        // The fake answers the address selection dialog by activating its first command and
        // returns ConfirmedCommand only if that activation succeeds.
        var dialogs = new FakeDialogWindowService(c => ((SelectEmailAdressDialogController)c).ActivateCommand(((SelectEmailAdressDialogController)c).DialogCommands[0]) ? ((SelectEmailAdressDialogController)c).ConfirmedCommand : null);
        var edit = new PostfachEditViewController(_messages, new ObservableDataSource<EmailAusgangskanalModel>(), new TestUserAccountService(), dialogs, _hub, new SendEmailService());
        edit.InjectCommitCommandRefreshRequestAction(() => { });
        await edit.InitializeGruppenControllerAsync();
        await edit.InitializeAsync();
        edit.SetEditModel(model);

        var viewModel = edit.ViewModel.CurrentViewModel;
        // Awaited to the end, so the message box and the loading flag are final when checked.
        await viewModel.TestConnectionCommand.ExecuteAsync(viewModel);

        // Exactly one message box is shown, and its text is the success resource only when the
        // server accepted the login.
        var (message, icon) = Assert.Single(_messages.Shown);
        Assert.True(success == (message == Resources.Postfachverwaltung_VerbindungTesten_MessageBox_Erfolg), message);
        Assert.Equal(success ? MessageBoxIcon.InformationToolTip : MessageBoxIcon.Warning, icon);
        Assert.False(viewModel.IsTestButtonLoadingDecoratorActive);
        Assert.Equal(protocol == Protocol.Smtp, dialogs.Shown.Count == 1);
    }

    /// <summary>Records the OAuth tokens the dialog removes.</summary>
    private sealed class RecordingMailerOAuthService : IMailerOAuthService
    {
        public List<int> Removed { get; } = new();
        /// <summary>
        /// Only RemoveOauthToken records anything. Renewal and authorization return null, while
        /// login and the email lookup throw NotSupportedException, so a test reaching them fails.
        /// </summary>
        public MailerOAuthAuthorization TryRenewLogin(MailerOAuthTokenKey tokenKey) => null;
        public Task<MailerOAuthAuthorization> TryRenewLoginAsync(MailerOAuthTokenKey tokenKey) => Task.FromResult<MailerOAuthAuthorization>(null);
        public Task<MailerOAuthTokenKey> LoginAsync(MailerOAuthAuthorization authorization, MailerOauthProvider oauthProvider) => throw new NotSupportedException();
        public string GetEmailFromAuthorization(MailerOAuthAuthorization authorization) => throw new NotSupportedException();
        public MailerOAuthAuthorization GetAuthorization(MailerOauthProvider oauthProvider) => null;
        public void RemoveOauthToken(MailerOAuthTokenKey tokenKey) => Removed.Add(tokenKey.Value);
    }
}
