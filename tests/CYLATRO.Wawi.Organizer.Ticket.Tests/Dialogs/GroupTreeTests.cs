/*
 * Tests drive a GruppeTreeController over a FakeConnection whose handler answers with three
 * groups: 10 Support, 11 Technik under 10, and 12 Vertrieb. It also answers a name check, key 20
 * for inserts, and unread counts. The constructor swaps the static
 * TicketsystemDatabase.ConnectionFactory and Dispose restores it. The xUnit "mail" collection
 * keeps these tests from running alongside other classes in that collection, which touch the same
 * factory. Each time the tree opens its edit dialog, FakeDialogWindowService calls whatever
 * _dialog holds at that moment, so a test scripts the dialog before each command. Hub messages
 * pile up in _published in publish order.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree.EditGruppeDialog;
using CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using Easy.MessageHub;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;

/// <summary>The group tree: the group dialog's rules, adding, editing, moving and removing groups, tickets dropped on a group.</summary>
[Collection("mail")]
public sealed class GroupTreeTests : IDisposable
{
    /// <summary>
    /// Captured before the constructor overwrites the static factory, so Dispose can put it back.
    /// </summary>
    private readonly Func<IDbConnection> _previousConnection = TicketsystemDatabase.ConnectionFactory;
    private readonly FakeConnection _database;
    private readonly FakeMessageWindowService _messages = new();
    private readonly MessageHub _hub = new();
    private readonly List<object> _published = new();
    private readonly FakeListView<CheckableGruppeViewModel> _list = new();
    /// <summary>
    /// Holds the script for the next edit dialog: it inspects and fills the dialog's view model,
    /// and its return value is handed back as the dialog's result. Tests replace it before each
    /// command that opens the dialog.
    /// </summary>
    private Func<EditGruppeDialogController, IDialogCommandViewModel> _dialog = _ => null;

    public GroupTreeTests()
    {
        // Matches the exact SQL constants. The name check reports a duplicate only for "Vertrieb"
        // under a key other than 12, so group 12 keeps its own name. Unread counts are 3 for group
        // 10 and 1 for key -1. Any other SQL gets null, which FakeConnection turns into an empty
        // table.
        _database = new FakeConnection((sql, parameters) => sql switch
        {
            GruppeService.SelectGruppenSql => Rows.Of(new[] { "kGruppe", "kElternGruppe", "cName", "cFarbe", "nSortierung" },
                new object[] { 10, 0, "Support", "#FF0000", 1 }, new object[] { 11, 10, "Technik", null, 2 }, new object[] { 12, 0, "Vertrieb", null, 3 }),
            GruppeService.NameTakenSql => Rows.Of(new[] { "nAnzahl" }, new object[] { (string)parameters["@cName"] == "Vertrieb" && (int)parameters["@kGruppe"] != 12 ? 1 : 0 }),
            GruppeService.InsertGruppeSql => Rows.Of(new[] { "k" }, new object[] { 20 }),
            GruppeService.UngeleseneTicketsSql => Rows.Of(new[] { "kGruppe", "nAnzahl" }, new object[] { 10, 3 }, new object[] { -1, 1 }),
            _ => null,
        });
        TicketsystemDatabase.ConnectionFactory = () => _database;
        // Both message types go into one list, so the assertions can rely on their relative order.
        _hub.Subscribe<NewGruppeAddedInUnreachableView>(_published.Add);
        _hub.Subscribe<Events.TicketGruppenChangedMessage>(_published.Add);
    }

    public void Dispose() => TicketsystemDatabase.ConnectionFactory = _previousConnection;

    /// <summary>
    /// Single throws if no entry or more than one entry has this display text.
    /// </summary>
    private CheckableGruppeViewModel Gruppe(string name) => _list.DataSource.Single(g => g.DisplayText == name);

    private async Task<GruppeTreeController> CreateTreeAsync()
    {
        // The cast assumes every dialog the tree opens is an EditGruppeDialogController.
        var dialogs = new FakeDialogWindowService(dialog => _dialog((EditGruppeDialogController)dialog));
        var tree = new GruppeTreeController(_list, new TestUserAccountService(), _messages, dialogs, _hub)
        {
            ControllerBuilder = new FakeControllerBuilder(_ => new EditGruppeDialogController(new EditGruppeController())),
        };
        // Loads the groups and unread counts through the fake connection into _list.
        await tree.InitializeAsync();
        return tree;
    }

    [Fact]
    public async Task Group_dialog_saves_only_a_named_unique_group_with_its_parent()
    {
        var tree = await CreateTreeAsync();
        // The list holds four entries, not three. The first gets the 1 answered for key -1,
        // Support gets 3, and Technik and Vertrieb get 0.
        Assert.Equal(new[] { 1, 3, 0, 0 }, _list.DataSource.Select(g => g.UnreadCount));
        // With Support selected, the new group's dialog proposes Support as parent.
        _list.Select(Gruppe("Support"));
        _dialog = dialog =>
        {
            var viewModel = dialog.GetViewModel();
            var save = dialog.DialogCommands.Single(command => command.Command is SaveGruppeCommand);
            Assert.True(viewModel.UseParent);
            Assert.Equal("Support", viewModel.SelectedParent.DisplayText);
            Assert.DoesNotContain(viewModel.PotentialParentGruppen, g => g.GruppeKey == LabelKeyConstants.Default);
            // Save stays disabled while the name is empty, when it collides with "Vertrieb", and
            // when UseParent is on but no parent is chosen. It enables only for "Hardware" under
            // Support.
            Assert.False(save.Command.CanExecute(null));
            viewModel.GruppeToEdit.DisplayText = "Vertrieb";
            Assert.False(save.Command.CanExecute(null));
            viewModel.GruppeToEdit.DisplayText = "Hardware";
            viewModel.SelectedParent = null;
            Assert.False(save.Command.CanExecute(null));
            viewModel.SelectedParent = viewModel.PotentialParentGruppen.Single(g => g.DisplayText == "Support");
            Assert.True(save.Command.CanExecute(null));
            return save;
        };

        tree.ViewModel.Commands.AddGruppeCommand.Execute(null);

        // The insert carries the name and the parent key 10. The insert's answer of 20 becomes the
        // new group's key in the published message.
        var insert = _database.Executed.Single(x => x.Sql == GruppeService.InsertGruppeSql).Parameters;
        Assert.Equal(("Hardware", 10), ((string)insert["@cName"], (int)insert["@kElternGruppe"]));
        Assert.Equal(20, Assert.IsType<NewGruppeAddedInUnreachableView>(_published.Single()).Gruppe.GruppeKey.Identifier);

        // Support is still selected, so the edit dialog edits Support. Its possible parents leave
        // out Support itself, its subgroups Technik and the new Hardware, and the Default entry,
        // which leaves only Vertrieb.
        _dialog = dialog =>
        {
            Assert.Equal(new[] { "Vertrieb" }, dialog.GetViewModel().PotentialParentGruppen.Select(g => g.DisplayText));
            dialog.GetViewModel().UseParent = false;
            return dialog.DialogCommands.Single(command => command.Command is SaveGruppeCommand);
        };
        Assert.True(tree.ViewModel.Commands.EditGruppeCommand.CanExecute(null));
        tree.ViewModel.Commands.EditGruppeCommand.Execute(null);
        // Turning UseParent off writes 0 as the parent, the same value the top-level rows carry in
        // kElternGruppe.
        Assert.Equal(0, (int)_database.Executed.Single(x => x.Sql == GruppeService.UpdateGruppeSql).Parameters["@kElternGruppe"]);
    }

    [Fact]
    public async Task Dropped_groups_get_their_new_parent_dropped_tickets_their_group_and_removed_groups_go_with_their_subgroups()
    {
        var tree = await CreateTreeAsync();
        var selectionChanges = 0;
        tree.SelectedGruppenChanged += (_, _) => selectionChanges++;
        _list.Select(Gruppe("Support"));
        // One selection raises SelectedGruppenChanged once.
        Assert.Equal(1, selectionChanges);
        // Selecting a parent also yields its child: 10 brings 11.
        Assert.Equal(new[] { 10, 11 }, tree.GetAllSelectedGruppenAndTheirChildren(tree.GetCurrentlySelectedGruppen()).Select(g => g.GruppeKey.Identifier));

        // Dropping beside a group gives that group's parent, which is null for the top-level
        // Vertrieb. Dropping onto a group makes the group itself the parent.
        Assert.Equal("Support", tree.GetParentForDrop(Gruppe("Technik"), besideTarget: true).DisplayText);
        Assert.Equal("Technik", tree.GetParentForDrop(Gruppe("Technik"), besideTarget: false).DisplayText);
        Assert.Null(tree.GetParentForDrop(Gruppe("Vertrieb"), besideTarget: true));
        // A null parent moves Technik to the top level, written as parent 0.
        tree.ChangeParentOfGruppen(null, new[] { Gruppe("Technik") });
        var move = _database.Executed.Single(x => x.Sql == GruppeService.UpdateParentSql).Parameters;
        Assert.Equal((11, 0), ((int)move["@kGruppe"], (int)move["@kElternGruppe"]));

        var ticket = new TicketlisteEntity { TicketKey = 5 };
        // Replace first clears ticket 5's groups and then adds group 12.
        tree.AddTicketsToGruppe(new[] { ticket }, Gruppe("Vertrieb"), replace: true);
        // Dropping onto the Default entry without replace issues neither statement: both Single
        // checks below would fail on a second row.
        tree.AddTicketsToGruppe(new[] { ticket }, _list.DataSource.Single(g => g.GruppeKey == LabelKeyConstants.Default), replace: false);
        Assert.Equal(5, (int)_database.Executed.Single(x => x.Sql == GruppeService.RemoveTicketGruppenSql).Parameters["@kTicket"]);
        Assert.Equal(12, (int)_database.Executed.Single(x => x.Sql == GruppeService.AddTicketGruppeSql).Parameters["@kGruppe"]);

        _list.Select(new[] { _list.DataSource.First(), Gruppe("Support") });
        // A selection that includes the list's first entry cannot be removed.
        Assert.False(tree.CanRemoveSelectedGruppen());
        _list.Select(Gruppe("Support"));
        // The removal asks for confirmation, and the scripted Yes lets it go ahead inside a
        // committed transaction.
        _messages.Answer = DialogResult.Yes;
        tree.ViewModel.Commands.RemoveGruppeCommand.Execute(null);
        Assert.True(_database.Committed);
        Assert.Equal(10, (int)_database.Executed.Single(x => x.Sql == GruppeService.DeleteGruppeSql).Parameters["@kGruppe"]);
        // The flags of every group-change message published during the whole test, in order.
        Assert.Equal(new[] { true, true, false }, _published.OfType<Events.TicketGruppenChangedMessage>().Select(m => m.RestoreSelection));
    }
}
