/*
 * Builds ticket list filters through TicketlisteFilter and checks the query pieces it yields: the
 * SQL text, the parameters and the recompile flag. It then checks how TempTableQueryBuilder turns
 * those pieces into steps on the #tSearch table. Finally it runs
 * TicketlisteModel.FilterTicketlisteAsync on an Entity Framework context whose interceptor
 * suppresses the connection, records every command and answers readers from a given DataTable. The
 * shared user with key 7 is passed into every filter and shows up as a parameter value. One test
 * reads the schema script copied to the output folder and checks the quick filters' status
 * conditions against the seeded "Gelöst" status row.
 */
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.ListView.Contracts.Datasource.AdvancedSearch;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.Organizer.Ticket.Core.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.TicketList;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.EntityFramework;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Search;
using CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;
using CYLATRO.Wawi.UserManagement.Contracts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Xunit;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests.ListDetails;

/// <summary>The ticket list's filter, search table and sorting, down to the SQL sent to the server.</summary>
public sealed class TicketListQueryTests
{
    /// <summary>
    /// User key 7 is passed into every filter, and the saved-filter test expects 7 as the
    /// read-check parameter.
    /// </summary>
    private static readonly IUserAccount User = new ListUser(new BenutzerKey(7));

    /// <summary>
    /// Null groups and quick filters become empty lists, so only the parts a test passes add a
    /// query. The paper-bin flag and the shared user are always passed.
    /// </summary>
    private static TicketlisteFilter Filter(IList<GruppeModel> gruppen = null, string text = null, FilterModel filter = null,
        IList<TicketListQuickFilter> quickFilters = null, bool paperbin = false) =>
        new(gruppen ?? new List<GruppeModel>(), text, filter, quickFilters ?? new List<TicketListQuickFilter>(), paperbin, User);

    [Fact]
    public void Filter_starts_with_the_paper_bin_and_narrows_by_groups_text_and_quick_filters()
    {
        // A group with key 3 plus the default group. The test expects a single parameter "3" and a
        // NOT EXISTS on tTicketGruppe, so the default group is not passed as a key.
        var gruppen = new List<GruppeModel> { new(new LabelKey(3), LabelKey.NoParent, "Support", "#ff0000", 0), GruppeModel.GetDefaultGruppe() };
        // The text "50%_off" holds the LIKE wildcards % and _. The test expects them escaped with
        // a backslash and the whole text wrapped in %.
        var queries = Filter(gruppen, "50%_off", quickFilters: new[] { TicketListQuickFilter.OffeneTickets }).QueryComponents.ToList();

        // One query each, in this order: paper bin, groups, text, quick filter.
        Assert.Equal(4, queries.Count);
        Assert.EndsWith("t.dPapierkorb IS NULL", queries[0].QueryString);
        Assert.Contains("tg.kGruppe IN", queries[1].QueryString);
        Assert.Contains("NOT EXISTS (SELECT 1 FROM Ticketsystem.tTicketGruppe", queries[1].QueryString);
        Assert.Equal("3", queries[1].QueryParameters.Single().Value);
        Assert.Equal("%50\\%\\_off%", queries[2].QueryParameters.Single().Value);
        // Only the text query is expected to ask for a recompiled execution plan.
        Assert.True(queries[2].RecompileExecutionPlan);
        Assert.Contains("NOT EXISTS (SELECT 1 FROM Ticketsystem.tStatus", queries[3].QueryString);
        // With the paper bin flag set and nothing else, only the paper-bin query is produced, with
        // the condition flipped.
        Assert.EndsWith("t.dPapierkorb IS NOT NULL", Filter(paperbin: true).QueryComponents.Single().QueryString);
    }

    /// <summary>
    /// Each case checks the last query, because the quick filters come after the paper-bin query.
    /// </summary>
    [Theory]
    [InlineData(TicketListQuickFilter.OhneBearbeiter, "t.kBearbeiter IS NULL")]
    [InlineData(TicketListQuickFilter.MitBearbeiter, "t.kBearbeiter IS NOT NULL")]
    [InlineData(TicketListQuickFilter.GeloesteTickets, "WHERE EXISTS (SELECT 1 FROM Ticketsystem.tStatus s WHERE s.kStatus = t.kStatus AND s.nGeschlossen = 1)")]
    public void Each_quick_filter_becomes_its_own_query(TicketListQuickFilter quickFilter, string condition) =>
        Assert.EndsWith(condition, Filter(quickFilters: new[] { quickFilter }).QueryComponents.Last().QueryString);

    [Fact]
    public void Ticket_in_the_resolved_standard_status_is_found_by_the_resolved_quick_filter_and_not_by_the_open_one()
    {
        // The status row a ticket set to "Gelöst" has in a new database: the standard statuses the shipped schema script creates.
        var script = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Sql", "Ticketsystem.sql"));
        // The greedy patterns need the whole tStatus insert on one line. Group 1 is the column
        // list and group 2 is every VALUES tuple.
        var seed = Regex.Match(script, @"INSERT INTO Ticketsystem\.tStatus \((.+)\) VALUES (.+);");
        var columns = seed.Groups[1].Value.Split(", ");
        // Each "(…)" tuple is split on ", " and zipped with the columns into a column → SQL
        // literal map. Single needs exactly one row named N'Gelöst'. Values stay raw literal text,
        // so they compare as strings.
        var resolved = Regex.Matches(seed.Groups[2].Value, @"\((.+?)\)")
            .Select(row => columns.Zip(row.Groups[1].Value.Split(", ")).ToDictionary(c => c.First, c => c.Second))
            .Single(status => status["cName"] == "N'Gelöst'");

        // A quick filter's query keeps the ticket when its status row does (EXISTS) or does not (NOT EXISTS) have column = value.
        bool Finds(TicketListQuickFilter quickFilter)
        {
            // The pattern captures the optional "NOT ", the status column and the compared value.
            // It must match at the end of the query text.
            var condition = Regex.Match(Filter(quickFilters: [quickFilter]).QueryComponents.Last().QueryString,
                @"WHERE (NOT )?EXISTS \(SELECT 1 FROM Ticketsystem\.tStatus s WHERE s\.kStatus = t\.kStatus AND s\.(\w+) = (\w+)\)$");
            Assert.True(condition.Success);
            // The check is (the row's value equals the filter's value) XOR NOT. Example: EXISTS …
            // nGeschlossen = 1 against a row holding "1" gives true XOR false, so the ticket is
            // found. The same comparison under NOT EXISTS gives true XOR true, so it is not found.
            return (resolved[condition.Groups[2].Value] == condition.Groups[3].Value) != condition.Groups[1].Success;
        }

        Assert.True(Finds(TicketListQuickFilter.GeloesteTickets));
        Assert.False(Finds(TicketListQuickFilter.OffeneTickets));
    }

    [Fact]
    public void Saved_filter_adds_only_enabled_criteria_with_distinct_parameter_names()
    {
        // The creator is disabled but given 99, so neither it nor kErsteller may appear. The
        // statuses and priorities have no enabled flag.
        var filter = new FilterModel
        {
            AssigneeEnabled = true, SelectedAssignee = 12, CreatorEnabled = false, SelectedCreator = 99,
            TicketReadEnabled = true, SelectedTicketRead = TicketRead.Unread,
            ReminderDateEnabled = true, SelectedReminderDateRange = ReminderDateRange.KeineMehr,
            SelectedStatuses = new List<int> { 1, 2 }, SelectedPriorities = new List<TicketPriority> { TicketPriority.High },
        };

        var queries = Filter(filter: filter).QueryComponents.ToList();
        var all = string.Join("\n", queries.Select(q => q.QueryString));

        // Six queries: the paper bin plus assignee, read state, reminder, statuses and priorities.
        Assert.Equal(6, queries.Count);
        Assert.DoesNotContain("kErsteller", all);
        Assert.Contains("NOT EXISTS (SELECT 1 FROM Ticketsystem.tGelesen g WHERE g.kTicket = t.kTicket AND g.kBenutzer = @", all);
        Assert.Contains("t.dErinnerung IS NULL", all);
        var parameters = queries.SelectMany(q => q.QueryParameters).ToList();
        // The list test shows the queries end up in one batch, so a parameter name used twice
        // would clash.
        Assert.Equal(parameters.Count, parameters.Select(p => p.ParameterName).Distinct().Count());
        // The values in order: assignee 12, the user key 7 for the unread check, the statuses
        // joined as "1,2", and High as the string "3". The KeineMehr reminder is a parameter-free
        // IS NULL check.
        Assert.Equal(new object[] { 12, 7, "1,2", "3" }, parameters.Select(p => p.Value));
    }

    [Fact]
    public void Search_table_is_seeded_by_the_first_query_and_narrowed_by_the_others()
    {
        // The first query seeds the table. Every later query deletes the keys it does not return.
        var steps = TempTableQueryBuilder.BuildTempTableFilterQueries(new[]
        {
            new QueryComponents("SELECT 1;", null, false), new QueryComponents("SELECT 2", null, true)
        }).ToList();

        // The first query loses its trailing semicolon so it can be wrapped as a derived table.
        // Its recompile flag is false, so no OPTION is added.
        Assert.Equal("INSERT INTO #tSearch(kPk) SELECT * FROM (SELECT 1) AS tmp", steps[0].QueryString);
        // The recompile flag appends OPTION(RECOMPILE) to that delete step only.
        Assert.Equal("DELETE FROM #tSearch WHERE kPk NOT IN (SELECT 2) OPTION(RECOMPILE)", steps[1].QueryString);
    }

    [Theory]
    [InlineData(SortingColumn.Received, SortingDirection.Descending, TicketGelesenmodus.UmkehrungPerBenutzer, "[DatumNeuesteNachricht] DESC")]
    [InlineData(SortingColumn.TicketNr, SortingDirection.Ascending, TicketGelesenmodus.Transparent, "[TicketId]")]
    [InlineData(SortingColumn.Status, SortingDirection.Ascending, TicketGelesenmodus.Transparent, "[TicketStatusName]")]
    public async Task List_query_joins_the_search_table_applies_the_read_mode_and_sorts(SortingColumn column, SortingDirection direction,
        TicketGelesenmodus modus, string orderBy)
    {
        // With no rows given, every reader is empty, so the result must be empty.
        var context = new RecordingContext();
        var result = await new TicketlisteModel().FilterTicketlisteAsync(context, Filter(text: "Rechnung"),
            new TicketlisteSorting(column, direction), modus, User.BenutzerKey);

        Assert.Empty(result);
        Assert.Contains(context.Commands, c => c.Contains("CREATE TABLE #tSearch(kPk INT)"));
        // Exactly one command starts with the insert, and the test expects the text filter's
        // delete inside that same command.
        var fill = context.Commands.Single(c => c.StartsWith("INSERT INTO #tSearch"));
        Assert.Contains("DELETE FROM #tSearch WHERE kPk NOT IN (SELECT t.kTicket FROM Ticketsystem.tTicket t WHERE (t.cTicketNummer LIKE @ticketlisteFilter0", fill);
        // The list select is expected to be the last command sent.
        var select = context.Commands.Last();
        Assert.Contains("FROM [Ticketsystem].[vTicketliste]", select);
        Assert.Contains("FROM [#tSearch]", select);
        Assert.Contains("[Ticketsystem].[vTicketLabels]", select);
        // Only the text after the last ORDER BY is searched, so the column name elsewhere in the
        // select does not count.
        Assert.Contains(orderBy, select[select.LastIndexOf("ORDER BY", StringComparison.Ordinal)..]);
        // Per-user read mode compares NachrichtGelesenNutzer with a parameter; transparent mode
        // leaves that comparison out.
        Assert.Equal(modus == TicketGelesenmodus.UmkehrungPerBenutzer, select.Contains("[NachrichtGelesenNutzer] = @"));
    }

    [Fact]
    public async Task List_reads_a_ticket_without_agent_customer_supplier_status_and_messages()
    {
        // One row of vTicketliste (no labels), its columns in the order the list query selects them; NULL where the view leaves them empty.
        var row = Rows.Of(["TicketKey", "AssigneeFullName", "AssigneeKey", "Content", "CustomerKey", "CustomerName", "DatumNeuesteNachricht",
            "Erstelldatum", "HasUnseenChanges", "IsInPaperbin", "Kundennummer", "LastMessageDirection", "LieferantKey", "LieferantName",
            "Lieferantennummer", "MessageCount", "NachrichtGelesenNutzer", "ReminderDate", "TicketId", "TicketPriority", "TicketStatusKey",
            "TicketStatusName", "Title", "TicketLabelKey", "ColorCode", "Displayname", "LabelKey", "LabelTicketKey"],
            [5, null, null, null, null, "", DateTime.Today, DateTime.Today, true, false, null, 0, null, null, null, 0, 7, null, "T000005",
                (byte)0, null, null, "Rechnung", null, null, null, null, null]);

        // Every reader in this context returns this single row, and the list's final select maps
        // it to one ticket.
        var ticket = (await new TicketlisteModel().FilterTicketlisteAsync(new RecordingContext(row), Filter(),
            new TicketlisteSorting(SortingColumn.Received, SortingDirection.Descending), TicketGelesenmodus.UmkehrungPerBenutzer, User.BenutzerKey)).Single();

        // The nullable columns left NULL must come back as null rather than breaking the read.
        Assert.Equal(("T000005", null, null, null, null, null, null), (ticket.TicketId, ticket.AssigneeFullName, ticket.Kundennummer, ticket.LieferantName,
            ticket.Lieferantennummer, ticket.TicketStatusName, ticket.Content));
    }

    /// <summary>
    /// Only the key is used by the filters. The other members return fixed values.
    /// </summary>
    private sealed class ListUser(BenutzerKey key) : IUserAccount
    {
        public BenutzerKey BenutzerKey => key;
        public string UserDisplayName => "Agent";
        public bool UserIsAdmin => false;
        public FirmaKey PrimaryBenutzerFirmaKey => null;
    }

    /// <summary>The list's context with the server left out: opening is skipped, commands are recorded and answer the given rows (none by default).</summary>
    private sealed class RecordingContext(DataTable rows = null) : TicketsystemEntityContext
    {
        /// <summary>
        /// With no table given, the recorder answers with an empty DataTable.
        /// </summary>
        private readonly Recorder _recorder = new(rows ?? new DataTable());

        public List<string> Commands => _recorder.Commands;

        /// <summary>
        /// The connection string is never used to reach a server, because the recorder suppresses
        /// opening. UseSqlServer still fixes the SQL dialect the commands are written in.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) =>
            optionsBuilder.UseSqlServer("Server=127.0.0.1;Database=Wawi;Integrated Security=false").AddInterceptors(_recorder);

        private sealed class Recorder(DataTable rows) : DbCommandInterceptor, IDbConnectionInterceptor
        {
            public List<string> Commands { get; } = new();

            /// <summary>
            /// Suppressing the open lets commands run with no server. Both the sync and async paths
            /// are covered.
            /// </summary>
            public InterceptionResult ConnectionOpening(DbConnection connection, ConnectionEventData eventData, InterceptionResult result) => InterceptionResult.Suppress();

            public ValueTask<InterceptionResult> ConnectionOpeningAsync(DbConnection connection, ConnectionEventData eventData, InterceptionResult result,
                CancellationToken cancellationToken = default) => ValueTask.FromResult(InterceptionResult.Suppress());

            /// <summary>
            /// Non-query commands such as the temp table setup are recorded and reported as zero
            /// rows affected.
            /// </summary>
            public override ValueTask<InterceptionResult<int>> NonQueryExecutingAsync(DbCommand command, CommandEventData eventData,
                InterceptionResult<int> result, CancellationToken cancellationToken = default)
            {
                Commands.Add(command.CommandText);
                return ValueTask.FromResult(InterceptionResult<int>.SuppressWithResult(0));
            }

            /// <summary>
            /// Each reader call builds a fresh reader over the same table, so every select sees the
            /// same rows.
            /// </summary>
            public override ValueTask<InterceptionResult<DbDataReader>> ReaderExecutingAsync(DbCommand command, CommandEventData eventData,
                InterceptionResult<DbDataReader> result, CancellationToken cancellationToken = default)
            {
                Commands.Add(command.CommandText);
                return ValueTask.FromResult(InterceptionResult<DbDataReader>.SuppressWithResult(rows.CreateDataReader()));
            }
        }
    }
}
