/*
 * Tests the group-visibility controller against a FakeConnection that answers by SQL constant. The
 * data holds two user groups and two ticket groups. Group 6 is listed as closed, and only group 5
 * has a stored visibility, for user group 1. The constructor swaps the static connection factory
 * and Dispose restores it. The shared "mail" collection makes xUnit run these tests one after
 * another with the others that change that factory.
 */
using System.Data;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Benutzergruppen;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Events;
using CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung;
using CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung.Benutzergruppen;
using CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung.Sichtbarkeiten;
using CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;
using Easy.MessageHub;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>Group visibilities: the user groups that see a ticket group are shown, changed per group and saved together; a group named for other user groups is closed to the user.</summary>
[Collection("mail")]
public sealed class GruppenBerechtigungenTests : IDisposable
{
    /// <summary>
    /// Captured at construction so Dispose can put the earlier factory back.
    /// </summary>
    private readonly Func<IDbConnection> _previousConnection = TicketsystemDatabase.ConnectionFactory;
    /// <summary>
    /// Any other SQL gets null. Visibilities are answered only for group 5, so group 6 starts with
    /// no user groups.
    /// </summary>
    private readonly FakeConnection _connection = new((sql, parameters) => sql switch
    {
        GruppenBerechtigungenService.SelectBenutzergruppenSql => Rows.Of(new[] { "kBenutzergruppe", "cName" }, new object[] { 1, "Support" }, new object[] { 2, "Vertrieb" }),
        GruppeService.SelectGruppenSql => Rows.Of(new[] { "kGruppe", "kElternGruppe", "cName", "cFarbe", "nSortierung", "nErlaubt" },
            new object[] { 5, 0, "Reklamationen", "#FF0000", 1, 1 }, new object[] { 6, 0, "Lieferanten", "#00FF00", 2, 1 }),
        GruppenBerechtigungenService.GesperrteGruppenSql => Rows.Of(new[] { "kGruppe" }, new object[] { 6 }),
        GruppenBerechtigungenService.SelectSichtbarkeitenSql when (int)parameters["@kGruppe"] == 5 => Rows.Of(new[] { "kBenutzergruppe" }, new object[] { 1 }),
        _ => null,
    });

    public GruppenBerechtigungenTests() => TicketsystemDatabase.ConnectionFactory = () => _connection;

    public void Dispose() => TicketsystemDatabase.ConnectionFactory = _previousConnection;

    [Fact]
    public async Task User_groups_added_to_a_group_are_saved_for_it_alone_and_announced()
    {
        var alle = new FakeListView<BenutzergruppeViewModel>();
        var sichtbar = new FakeListView<BenutzergruppeViewModel>();
        var hub = new MessageHub();
        var published = new List<object>();
        hub.RegisterGlobalHandler((_, message) => published.Add(message));
        var controller = new GruppenBerechtigungenController(new SichtbarkeitenController(sichtbar), new BenutzergruppenController(alle),
            new TestUserAccountService(), hub);
        await controller.InitializeAsync();

        Assert.Equal("Reklamationen", controller.ViewModel.SelectedGruppe.DisplayText);
        // Group 6 comes back from GesperrteGruppenSql, so it is marked as not permitted.
        Assert.Equal(new[] { true, false }, controller.ViewModel.Gruppen.Select(g => g.IsPermittedToCurrentUser));
        Assert.Equal(new[] { "Support" }, sichtbar.DataSource.Select(b => b.Name));
        // Selecting "Vertrieb" in the list of all user groups and adding it makes it visible for
        // the selected group 5.
        alle.Select(b => b.Name == "Vertrieb");
        controller.Hinzufuegen();
        // Switching to group 6 shows no user groups, which reads as visible to all. This proves
        // the addition stayed with group 5 only.
        controller.ViewModel.SelectedGruppe = controller.ViewModel.Gruppen[1];
        Assert.True(controller.ViewModel.IstFuerAlleSichtbar);
        controller.ViewModel.SelectedGruppe = controller.ViewModel.Gruppen[0];
        Assert.Equal(new[] { "Support", "Vertrieb" }, sichtbar.DataSource.Select(b => b.Name));
        // Clears the log so that only the commands issued by Save are checked.
        _connection.Executed.Clear();
        controller.Save();

        // Save deletes the group's visibilities once, then inserts one row for each visible user
        // group: two user groups give three commands.
        Assert.Equal(new[] { GruppenBerechtigungenService.DeleteSichtbarkeitenSql, GruppenBerechtigungenService.InsertSichtbarkeitSql, GruppenBerechtigungenService.InsertSichtbarkeitSql },
            _connection.Executed.Select(e => e.Sql));
        // Every command names group 5, so group 6 is never written.
        Assert.All(_connection.Executed, e => Assert.Equal(5, e.Parameters["@kGruppe"]));
        // Sorted because the insert order is not fixed.
        Assert.Equal(new object[] { 1, 2 }, _connection.Executed.Skip(1).Select(e => e.Parameters["@kBenutzergruppe"]).Order());
        Assert.True(_connection.Committed);
        Assert.Single(published.OfType<GruppensichtbarkeitenVerwaltungGespeichertMessage>());
    }
}
