/*
 * Tests drive FilterQuickSelectionController and the filter edit dialog. The handler Answer backs
 * the filter gateway's select, insert, update and delete SQL with _stored, a list of rows in
 * FilterColumns order whose last column is the filter serialized by
 * ErweiterteSucheFilterSerializer. Other queries get fixed users, statuses and the single group
 * Support. Each dialog the controller opens runs the current _editInDialog on the filter being
 * edited and returns a save command. Stored reads a row back by name and deserializes it, so tests
 * check what was actually written.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Data.DataGateway.Gateways.Benutzer;
using CYLATRO.Data.DataGateway.Serialization;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using Easy.MessageHub;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;

/// <summary>The user's saved ticket filters: listed, added, edited, reordered and deleted through the quick selection, stored serialized.</summary>
[Collection("mail")]
public sealed class SavedFilterTests : IDisposable
{
    /// <summary>
    /// Position matters: Store, Answer and Stored address rows by index (0 key, 1 user, 4 name, 5
    /// serialized filter).
    /// </summary>
    private static readonly string[] FilterColumns = { "kBenutzerSuchfilter", "kBenutzer", "nModus", "nTyp", "cBezeichnung", "cFilter" };
    private readonly Func<IDbConnection> _previousConnection = TicketsystemDatabase.ConnectionFactory;
    private readonly List<object[]> _stored = new();
    private readonly FakeMessageWindowService _messages = new();
    /// <summary>
    /// Applied to the filter inside each edit dialog before it is saved; tests swap it before each
    /// add or edit.
    /// </summary>
    private Action<FilterViewModel> _editInDialog = _ => { };

    public SavedFilterTests()
    {
        var database = new FakeConnection(Answer);
        TicketsystemDatabase.ConnectionFactory = () => database;
    }

    public void Dispose() => TicketsystemDatabase.ConnectionFactory = _previousConnection;

    [Fact]
    public async Task Saved_filters_are_added_edited_reordered_and_deleted_and_keep_their_criteria_and_position()
    {
        // Both rows belong to user 1, and the select returns only rows whose user column equals
        // @kBenutzer.
        Store(1, new FilterModel { Name = "A", Sort = 0 });
        Store(2, new FilterModel
        {
            Name = "B", Sort = 1, AssigneeEnabled = true, SelectedAssignee = -5, SelectedStatuses = new List<int> { 2 },
            SelectedPriorities = new List<TicketPriority> { TicketPriority.High }, SelectedLabels = new List<LabelKey> { new(10) },
        });
        var list = new FakeListView<FilterViewModel>();
        var controller = CreateController(list);
        await controller.InitializeAsync();

        // Listed by their stored Sort: A (0) before B (1).
        Assert.Equal(new[] { "A", "B" }, list.DataSource.Select(f => f.Name));
        var b = list.DataSource.ElementAt(1);
        // The serialized criteria come back as view models. Assignee -5, status 2 and priority
        // High survive, and label 10 appears as the group with key 10.
        Assert.Equal(-5, b.SelectedAssignee.Key.Identifier);
        Assert.Equal(2, b.SelectedStatuses.Single().StatusKey.Identifier);
        Assert.Equal(TicketPriority.High, b.SelectedPriorities.Single().Priority);
        Assert.Equal(10, b.SelectedGruppen.Single().GruppeKey.Identifier);

        _editInDialog = filter =>
        {
            filter.Name = "C";
            filter.SearchStringEnabled = true;
            filter.SearchString = "Rechnung";
        };
        // The insert gets key 3, one more than the highest stored key 2. The new filter C is
        // listed between A and B.
        controller.ViewModel.AddFilterCommand.Execute(null);
        Assert.Equal(new[] { "A", "C", "B" }, list.DataSource.Select(f => f.Name));
        Assert.Equal("Rechnung", Stored("C").SearchString);

        list.Select(list.DataSource.First());
        // The first filter cannot move up.
        Assert.False(controller.ViewModel.MoveFilterCommand.CanExecute(SortDirection.Up));
        list.Select(list.DataSource.Single(f => f.Name == "C"));
        controller.ViewModel.MoveFilterCommand.Execute(SortDirection.Down);
        // After C moves down, the serialized Sort values written back read A 0, B 1, C 2.
        Assert.Equal((0, 1, 2), (Stored("A").Sort, Stored("B").Sort, Stored("C").Sort));

        _editInDialog = filter => filter.Name = "B2";
        // Only the name changes in the dialog. The stored Sort of 1 and B's assignee and status
        // survive the update.
        controller.ViewModel.EditFilterCommand.Execute(new List<FilterViewModel> { list.DataSource.Single(f => f.Name == "B") });
        var edited = Stored("B2");
        Assert.Equal(1, edited.Sort);
        Assert.Equal(-5, edited.SelectedAssignee);
        Assert.Equal(new List<int> { 2 }, edited.SelectedStatuses);

        _messages.Answer = DialogResult.Yes;
        // The scripted Yes confirms the deletion, which removes A's row from _stored and from the
        // list.
        controller.ViewModel.DeleteFilterCommand.Execute(list.DataSource.Where(f => f.Name == "A").ToList());
        Assert.Equal(new[] { "B2", "C" }, _stored.Select(row => (string)row[4]).OrderBy(x => x));
        Assert.DoesNotContain(list.DataSource, f => f.Name == "A");
    }

    [Fact]
    public void Filter_dialog_needs_a_name_and_keeps_the_ticked_options_in_the_filter()
    {
        var statuses = new FakeTableListView<TicketStatusViewModel> { DataSource = new CYLATRO.Mvvm.DataSource.ObservableDataSource<TicketStatusViewModel>() };
        var status = new TicketStatusViewModel(new Core.Domain.Status.StatusListAggregate().CreateNew());
        ((CYLATRO.Mvvm.DataSource.ObservableDataSource<TicketStatusViewModel>)statuses.DataSource).Add(status);
        var dialog = new FilterVerwaltungDialogController(new FilterVerwaltungController());
        dialog.SetDatasources(new(), new(), new(), new FakeTableListView<TicketPriorityViewModel>(), new(), statuses, new());
        var filter = new FilterViewModel(new BenutzerSuchfilterKey());
        dialog.SetItemToEdit(filter);
        dialog.Initialize();

        // An unnamed filter fails validation; any name makes it pass.
        Assert.False(dialog.DialogContentController.EnsureValidation());
        filter.Name = "Offene";
        Assert.True(dialog.DialogContentController.EnsureValidation());

        // Ticking adds the same view model instance to the filter's statuses, and unticking
        // removes it again.
        status.IsChecked = true;
        Assert.Same(status, filter.SelectedStatuses.Single());
        status.IsChecked = false;
        Assert.Empty(filter.SelectedStatuses);
    }

    private FilterQuickSelectionController CreateController(FakeListView<FilterViewModel> list)
    {
        var dialogs = new FakeDialogWindowService(dialog =>
        {
            // The cast assumes each dialog is a FilterVerwaltungDialogController, as the
            // ControllerBuilder below creates.
            _editInDialog(((FilterVerwaltungDialogController)dialog).DialogContentController.ViewModel.FilterToEdit.CurrentDataContext);
            return new DialogCommandViewModel("Speichern", new CommitFilterVerwaltungDialogControllerCommand());
        });
        return new FilterQuickSelectionController(dialogs, new TestUserAccountService(), new BenutzerSuchfilterDataGateway(), list,
            new FakeTableListView<TicketPriorityViewModel>(), new FakeTableListView<TicketStatusViewModel>(), new MessageHub(), _messages)
        {
            ControllerBuilder = new FakeControllerBuilder(_ => new FilterVerwaltungDialogController(new FilterVerwaltungController())),
        };
    }

    private void Store(int key, FilterModel model) =>
        _stored.Add(new object[] { key, 1, 0, 0, model.Name, ErweiterteSucheFilterSerializer.Serialize(model) });

    private FilterModel Stored(string name) =>
        ErweiterteSucheFilterSerializer.Deserialize<FilterModel>((string)_stored.Single(row => (string)row[4] == name)[5]);

    private DataTable Answer(string sql, IReadOnlyDictionary<string, object> parameters)
    {
        switch (sql)
        {
            case BenutzerSuchfilterDataGateway.SelectSql:
                return Rows.Of(FilterColumns, _stored.Where(row => (int)row[1] == (int)parameters["@kBenutzer"]).ToArray());
            case BenutzerSuchfilterDataGateway.InsertSql:
                // Keys continue from the highest stored key; on an empty _stored, Max throws.
                _stored.Add(new[] { _stored.Max(row => (int)row[0]) + 1, parameters["@kBenutzer"], parameters["@nModus"], parameters["@nTyp"], parameters["@cBezeichnung"], parameters["@cFilter"] });
                return null;
            case BenutzerSuchfilterDataGateway.UpdateSql:
                // Single throws if the key is not stored. Only the name and serialized filter are
                // replaced; user, mode and type stay as they were.
                var row = _stored.Single(r => (int)r[0] == (int)parameters["@kBenutzerSuchfilter"]);
                (row[4], row[5]) = (parameters["@cBezeichnung"], parameters["@cFilter"]);
                return null;
            case BenutzerSuchfilterDataGateway.DeleteSql:
                _stored.RemoveAll(r => (int)r[0] == (int)parameters["@kBenutzerSuchfilter"]);
                return null;
        }

        // Whatever the gateway does not own is answered by table name; anything else gets null.
        return sql.Contains("FROM dbo.tBenutzer") ? Rows.Of(new[] { "kBenutzer", "cName" }, new object[] { 1, "Anna Agent" }, new object[] { 2, "Bert Berater" })
            : sql.Contains("FROM Ticketsystem.tStatus") ? Rows.Of(new[] { "kStatus", "cName" }, new object[] { 1, "Offen" }, new object[] { 2, "Erledigt" })
            : sql.Contains("FROM Ticketsystem.tGruppe") ? Rows.Of(new[] { "kGruppe", "kElternGruppe", "cName", "cFarbe", "nSortierung" }, new object[] { 10, 0, "Support", "#FF0000", 1 })
            : null;
    }
}
