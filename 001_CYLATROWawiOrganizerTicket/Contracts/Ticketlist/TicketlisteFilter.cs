/*
 * Builds a series of SELECT kTicket queries from the list's filter state, each carrying only the
 * SQL parameters of its own condition. The constructor adds the paper bin condition first, then
 * the groups, the search text, each distinct quick filter and last the saved filter's criteria.
 * Every helper ends in Add, which snapshots the parameters Parameter gathered since the previous
 * Add and clears them. Parameter names count up across the whole object, so names stay unique when
 * the queries share one batch.
 */
using System.Data.Common;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.ListView.Contracts.Datasource.AdvancedSearch;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using CYLATRO.Wawi.UserManagement.Contracts;
using Microsoft.Data.SqlClient;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Ticketlist
{
    /// <summary>
    /// Turns the list's filter state into SQL queries over Ticketsystem.tTicket, one per criterion; the list shows the
    /// tickets every query returns. The paper bin query always comes first, so the search table is always filled.
    /// Parameter names are numbered, because all queries run in one batch.
    /// </summary>
    public sealed class TicketlisteFilter : ITicketlisteFilter
    {
        private const string SelectTickets = "SELECT t.kTicket FROM Ticketsystem.tTicket t WHERE ";
        /// <summary>
        /// Closed means the ticket's status row has nGeschlossen = 1; a ticket whose kStatus
        /// matches no status row counts as not closed, so it passes the open-tickets filter.
        /// </summary>
        private const string ClosedStatus = "EXISTS (SELECT 1 FROM Ticketsystem.tStatus s WHERE s.kStatus = t.kStatus AND s.nGeschlossen = 1)";

        private readonly List<QueryComponents> _queryComponents = new List<QueryComponents>();
        private readonly List<DbParameter> _pendingParameters = new List<DbParameter>();
        private int _parameterCount;

        public TicketlisteFilter(IList<GruppeModel> selectedGruppen, string filterString, FilterModel selectedFilter,
            IList<TicketListQuickFilter> selectedQuickFilter, bool paperbinRequested, IUserAccount currentUser)
        {
            Add(paperbinRequested ? "t.dPapierkorb IS NOT NULL" : "t.dPapierkorb IS NULL");
            AddGruppen(selectedGruppen?.Select(x => x.GruppeKey).ToList());
            AddSearchString(filterString);

            // Distinct keeps a quick filter ticked twice from adding the same query twice; a null
            // list adds none.
            foreach (var quickFilter in (selectedQuickFilter ?? new List<TicketListQuickFilter>()).Distinct())
            {
                AddQuickFilter(quickFilter);
            }

            if (selectedFilter != null)
            {
                // A null user gives a null key, which only switches off the read/unread criterion.
                AddFilterModel(selectedFilter, currentUser?.BenutzerKey);
            }
        }

        public IEnumerable<QueryComponents> QueryComponents => _queryComponents;

        private void AddQuickFilter(TicketListQuickFilter quickFilter)
        {
            switch (quickFilter)
            {
                case TicketListQuickFilter.OhneBearbeiter:
                    Add("t.kBearbeiter IS NULL");
                    break;
                case TicketListQuickFilter.MitBearbeiter:
                    Add("t.kBearbeiter IS NOT NULL");
                    break;
                case TicketListQuickFilter.GeloesteTickets:
                    Add(ClosedStatus);
                    break;
                case TicketListQuickFilter.OffeneTickets:
                    Add("NOT " + ClosedStatus);
                    break;
                default:
                    // An enum value with no case here makes the whole filter construction fail
                    // instead of being ignored.
                    throw new ArgumentOutOfRangeException(nameof(quickFilter), quickFilter, null);
            }
        }

        private void AddFilterModel(FilterModel filter, BenutzerKey currentUser)
        {
            if (filter.SearchStringEnabled)
            {
                AddSearchString(filter.SearchString);
            }

            if (filter.CreatorEnabled)
            {
                Add($"t.kErsteller = {Parameter(filter.SelectedCreator)}");
            }

            if (filter.AssigneeEnabled)
            {
                Add($"t.kBearbeiter = {Parameter(filter.SelectedAssignee)}");
            }

            // Unbestimmt, or no current user, adds no condition.
            if (filter.TicketReadEnabled && filter.SelectedTicketRead != TicketRead.Unbestimmt && currentUser != null)
            {
                var read = $"EXISTS (SELECT 1 FROM Ticketsystem.tGelesen g WHERE g.kTicket = t.kTicket AND g.kBenutzer = {Parameter(currentUser.Identifier)})";
                Add(filter.SelectedTicketRead == TicketRead.Read ? read : "NOT " + read);
            }

            if (filter.ChangeDateEnabled)
            {
                // With 7 days, since is now minus 7 days: Changed keeps tickets changed since
                // then, and the other direction keeps those unchanged since then; the time comes
                // from the client's local clock.
                var since = Parameter(DateTime.Now.AddDays(-filter.SelectedChangeDateAmountOfDays));
                Add(filter.SelectedChangeDateDirection == ChangeDateDirection.Changed ? $"t.dGeaendert >= {since}" : $"t.dGeaendert < {since}");
            }

            if (filter.ReminderDateEnabled)
            {
                AddReminderDateRange(filter.SelectedReminderDateRange);
            }

            AddGruppen(filter.SelectedLabels);

            if (filter.SelectedStatuses?.Count > 0)
            {
                // The joined values travel as one comma-separated string parameter, and
                // STRING_SPLIT with CAST to INT turns them back into rows on the server, so any
                // number of statuses needs only one parameter.
                Add($"t.kStatus IN (SELECT CAST(value AS INT) FROM STRING_SPLIT({Parameter(string.Join(",", filter.SelectedStatuses))}, ','))");
            }

            if (filter.SelectedPriorities?.Count > 0)
            {
                // Priorities are cast to their enum numbers before joining, so the list holds
                // numbers the CAST can read.
                Add($"t.nPrioritaet IN (SELECT CAST(value AS INT) FROM STRING_SPLIT({Parameter(string.Join(",", filter.SelectedPriorities.Select(x => (int)x)))}, ','))");
            }
        }

        private void AddReminderDateRange(ReminderDateRange range)
        {
            // Handled before the clock is read, since it needs no time parameter.
            if (range == ReminderDateRange.KeineMehr)
            {
                Add("t.dErinnerung IS NULL");
                return;
            }

            var now = DateTime.Now;
            switch (range)
            {
                case ReminderDateRange.Erreicht:
                    Add($"t.dErinnerung <= {Parameter(now)}");
                    break;
                case ReminderDateRange.NaechstesMehrAlsDreissigTage:
                    Add($"t.dErinnerung > {Parameter(now.AddDays(30))}");
                    break;
                default:
                    var until = range switch
                    {
                        ReminderDateRange.NaechstenZweiStunden => now.AddHours(2),
                        ReminderDateRange.NaechstenAchtStunden => now.AddHours(8),
                        ReminderDateRange.NaechstenVierundzwanzigStunden => now.AddHours(24),
                        ReminderDateRange.NaechstesSiebenTage => now.AddDays(7),
                        ReminderDateRange.NaechstesVierzehnTage => now.AddDays(14),
                        ReminderDateRange.NaechstesDreissigTage => now.AddDays(30),
                        _ => throw new ArgumentOutOfRangeException(nameof(range), range, null)
                    };
                    // Window after now that includes its end: with NaechstenZweiStunden at 10:00,
                    // reminders after 10:00 up to and including 12:00 pass; reminders already
                    // reached are left to Erreicht.
                    Add($"t.dErinnerung > {Parameter(now)} AND t.dErinnerung <= {Parameter(until)}");
                    break;
            }
        }

        /// <summary>Tickets in one of the groups; the default group stands for tickets without any group.</summary>
        private void AddGruppen(IList<LabelKey> gruppen)
        {
            if (gruppen == null || gruppen.Count == 0)
            {
                return;
            }

            var conditions = new List<string>();
            // The default group is split off because it has no rows in tTicketGruppe; the other
            // ids are deduplicated before joining.
            var keys = gruppen.Where(x => !Equals(x, LabelKey.Default)).Select(x => x.Identifier).Distinct().ToList();
            if (keys.Count > 0)
            {
                conditions.Add($"EXISTS (SELECT 1 FROM Ticketsystem.tTicketGruppe tg WHERE tg.kTicket = t.kTicket AND tg.kGruppe IN (SELECT CAST(value AS INT) FROM STRING_SPLIT({Parameter(string.Join(",", keys))}, ',')))");
            }

            if (gruppen.Contains(LabelKey.Default))
            {
                conditions.Add("NOT EXISTS (SELECT 1 FROM Ticketsystem.tTicketGruppe tg WHERE tg.kTicket = t.kTicket)");
            }

            // Either part alone, or both joined with OR, inside parentheses; with only the default
            // group selected the query keeps tickets that lack any group row.
            Add("(" + string.Join(" OR ", conditions) + ")");
        }

        /// <summary>Ticket number, subject, sender and message text contain the text (case as the database collates).</summary>
        private void AddSearchString(string searchString)
        {
            if (string.IsNullOrWhiteSpace(searchString))
            {
                return;
            }

            // The trimmed text is escaped and wrapped in %, so it matches anywhere; one parameter
            // serves all five LIKE comparisons.
            var pattern = Parameter("%" + EscapeLike(searchString.Trim()) + "%");
            // Passes true as the recompile flag of its QueryComponents, unlike every other
            // condition.
            Add($"(t.cTicketNummer LIKE {pattern} ESCAPE '\\' OR t.cBetreff LIKE {pattern} ESCAPE '\\' OR EXISTS (SELECT 1 FROM Ticketsystem.tNachricht n WHERE n.kTicket = t.kTicket AND (n.cBetreff LIKE {pattern} ESCAPE '\\' OR n.cInhalt LIKE {pattern} ESCAPE '\\' OR n.cAbsender LIKE {pattern} ESCAPE '\\')))", true);
        }

        /// <summary>
        /// Backslash is doubled first, so the escapes added afterwards are not escaped again;
        /// 50%_off becomes 50\%\_off, which matches those characters literally under ESCAPE '\'.
        /// </summary>
        private static string EscapeLike(string value) =>
            value.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_").Replace("[", "\\[");

        private string Parameter(object value)
        {
            var name = "@ticketlisteFilter" + _parameterCount++;
            // The parameter is only queued here; Add hands the queue to the next query, so each
            // Parameter call must come before the Add of its own condition, which the interpolated
            // strings ensure.
            _pendingParameters.Add(new SqlParameter(name, value));
            return name;
        }

        private void Add(string condition, bool recompileExecutionPlan = false)
        {
            // ToList copies the queue before Clear, so each query keeps its own parameters.
            _queryComponents.Add(new QueryComponents(SelectTickets + condition, _pendingParameters.ToList(), recompileExecutionPlan));
            _pendingParameters.Clear();
        }
    }
}
