using System.Data;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Tests.Dialogs;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests.ListDetails;

/// <summary>
/// Points the service desk's database access at one <see cref="FakeConnection"/> for a test: each command is answered by the first
/// handler whose SQL fragment it contains (others get no rows) and recorded.
/// </summary>
internal sealed class DetailsDatabase : IDisposable
{
    private readonly Func<IDbConnection> _previous = TicketsystemDatabase.ConnectionFactory;
    private readonly List<(string Fragment, Func<IReadOnlyDictionary<string, object>, DataTable> Rows)> _answers = new();

    public DetailsDatabase()
    {
        Connection = new FakeConnection((sql, parameters) => _answers.FirstOrDefault(a => sql.Contains(a.Fragment)).Rows?.Invoke(parameters));
        TicketsystemDatabase.ConnectionFactory = () => Connection;
    }

    public FakeConnection Connection { get; }

    public DetailsDatabase Answer(string sqlFragment, string[] columns, params object[][] rows) => Answer(sqlFragment, _ => Rows.Of(columns, rows));

    public DetailsDatabase Answer(string sqlFragment, Func<IReadOnlyDictionary<string, object>, DataTable> rows)
    {
        _answers.Add((sqlFragment, rows));
        return this;
    }

    /// <summary>The parameters of every command whose SQL contains the fragment, in order.</summary>
    public List<IReadOnlyDictionary<string, object>> Commands(string sqlFragment) =>
        Connection.Executed.Where(e => e.Sql.Contains(sqlFragment)).Select(e => e.Parameters).ToList();

    public void Dispose() => TicketsystemDatabase.ConnectionFactory = _previous;
}
