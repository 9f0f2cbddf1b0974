/*
 * Replaces the static TicketsystemDatabase.ConnectionFactory with a connection that answers three
 * SQL shapes from fields, and restores the previous factory on Dispose. The lock query returns the
 * caller's own instance and host while _holder is null, and another instance on another host once
 * it is set. The settings UPDATE stores the value, and the SELECT returns it, or no row before any
 * save.
 */
using System.Data;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MultiWawiSynchronization;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>Only the installation holding the session lock fetches mail; the list settings of a user come back as saved.</summary>
[Collection("mail")]
public sealed class SessionLockTests : IDisposable
{
    private readonly Func<IDbConnection> _previousConnection = TicketsystemDatabase.ConnectionFactory;
    /// <summary>
    /// Null means the lock row echoes the locker's own parameters; any other value makes another
    /// installation the holder.
    /// </summary>
    private string _holder;
    /// <summary>
    /// Last saved settings value; null keeps the settings SELECT empty.
    /// </summary>
    private string _stored;

    /// <summary>
    /// Each command gets a fresh DataTable, so columns never accumulate across queries.
    /// </summary>
    public SessionLockTests() =>
        TicketsystemDatabase.ConnectionFactory = () => new FakeConnection((sql, parameters) =>
        {
            var table = new DataTable();
            if (sql == ProcessLocker.SynchronizeSql)
            {
                table.Columns.Add("cInstanz");
                table.Columns.Add("cHostname");
                table.Columns.Add("nProcessId", typeof(int));
                // The process id 42 equals the one the locker is built with, so in both phases
                // only instance and host differ.
                table.Rows.Add(_holder ?? (string)parameters["@cInstanz"], _holder == null ? parameters["@cHostname"] : "anderer-rechner", 42);
            }
            else if (sql.StartsWith("UPDATE Ticketsystem.tBenutzerEinstellung", StringComparison.Ordinal))
            {
                _stored = (string)parameters["@cWert"];
            }
            else if (sql.StartsWith("SELECT cWert FROM Ticketsystem.tBenutzerEinstellung", StringComparison.Ordinal))
            {
                table.Columns.Add("cWert");
                if (_stored != null)
                {
                    table.Rows.Add(_stored);
                }
            }

            return table;
        });

    public void Dispose() => TicketsystemDatabase.ConnectionFactory = _previousConnection;

    [Fact]
    public void Locker_reports_taking_and_losing_the_lock()
    {
        var locker = new ProcessLocker(Environment.MachineName, 42);
        var events = new List<string>();
        locker.SessionLockActivated += (_, e) => events.Add("aktiv:" + e.ActiveSessionLock.IsSameProcess);
        locker.SessionLockDeactivated += (_, e) => events.Add("inaktiv:" + e.ActiveSessionLock.Hostname);

        locker.SynchronizeSessionLock();
        // A second synchronisation with an unchanged holder must raise no further activation
        // event.
        locker.SynchronizeSessionLock();
        Assert.True(locker.IsCurrentSynchronizingWawi());

        _holder = "andere-instanz";
        locker.SynchronizeSessionLock();

        Assert.False(locker.IsCurrentSynchronizingWawi());
        Assert.False(locker.GetActiveSessionLock().IsSameHostName);
        // Exactly one event per change of holder: activation reports the same process, and
        // deactivation names the new holder's host.
        Assert.Equal(new[] { "aktiv:True", "inaktiv:anderer-rechner" }, events);
    }

    [Fact]
    public void List_settings_of_a_user_come_back_as_saved()
    {
        var service = new ServicedeskQuickFilterService();
        var saved = new TicketListFilterDto
        {
            ActiveQuickFilters = new() { TicketListQuickFilter.OffeneTickets, TicketListQuickFilter.OhneBearbeiter },
            SelectedLabels = new() { new LabelKey(3), new LabelKey(8) },
            SelectedUserFilter = new BenutzerSuchfilterKey(5),
            FilterString = "Rechnung 4711",
            SortField = SortingColumn.TicketNr,
            SortDirection = SortingDirection.Descending,
            FilterLocation = FilterLocation.GruppeMitUnterebenen,
            IsPaperbinRequested = true,
        };

        // With no stored value the filter settings come back null rather than as defaults.
        Assert.Null(service.GetServicedeskTicketListQuickFilterSettings(new BenutzerKey(1)));
        service.SaveServicedeskTicketListFilterSettings(new BenutzerKey(1), saved);
        var restored = service.GetServicedeskTicketListQuickFilterSettings(new BenutzerKey(1));

        Assert.Equal(saved.ActiveQuickFilters, restored.ActiveQuickFilters);
        Assert.Equal(saved.SelectedLabels, restored.SelectedLabels);
        Assert.Equal((saved.SelectedUserFilter, saved.FilterString, saved.SortField, saved.SortDirection, saved.FilterLocation, saved.IsPaperbinRequested),
            (restored.SelectedUserFilter, restored.FilterString, restored.SortField, restored.SortDirection, restored.FilterLocation, restored.IsPaperbinRequested));
    }
}
