/*
 * FakeConnection sends every command through Run, which appends the SQL text and parameters to
 * Executed and asks the handler for rows; a null answer becomes an empty DataTable. FakeCommand
 * keeps its parameters in an SqlCommand's collection, so code creating and adding SqlParameters
 * works unchanged, and turns them into a name-to-value dictionary at execution. Reads, scalars and
 * non-queries all come from that one table. Transactions only toggle Committed.
 */
using System.Data;
using System.Data.SqlClient;

namespace CYLATRO.Wawi.Organizer.Ticket.Tests;

/// <summary>
/// A connection that answers each command from a handler (SQL text and parameters in, rows out), so the SQL the
/// repositories build can run without SQL Server.
/// </summary>
internal sealed class FakeConnection : IDbConnection
{
    private readonly Func<string, IReadOnlyDictionary<string, object>, DataTable> _handler;

    public FakeConnection(Func<string, IReadOnlyDictionary<string, object>, DataTable> handler) => _handler = handler;

    /// <summary>
    /// Every executed command in order, including those answered with null. Tests find statements
    /// by comparing Sql with the repositories' constants.
    /// </summary>
    public List<(string Sql, IReadOnlyDictionary<string, object> Parameters)> Executed { get; } = new();

    public string ConnectionString { get; set; } = string.Empty;
    public int ConnectionTimeout => 0;
    public string Database => "Fake";
    public ConnectionState State { get; private set; }
    public IDbTransaction BeginTransaction()
    {
        // Reset on each new transaction, so a commit from an earlier one isn't counted.
        Committed = false;
        return new FakeTransaction(this);
    }

    /// <summary>
    /// The isolation level is ignored.
    /// </summary>
    public IDbTransaction BeginTransaction(IsolationLevel il) => BeginTransaction();

    /// <summary>Whether the last transaction begun was committed.</summary>
    public bool Committed { get; private set; }
    public void ChangeDatabase(string databaseName) { }
    public void Close() => State = ConnectionState.Closed;
    public void Open() => State = ConnectionState.Open;
    public void Dispose() => Close();
    public IDbCommand CreateCommand() => new FakeCommand(this);

    internal DataTable Run(string sql, IReadOnlyDictionary<string, object> parameters)
    {
        Executed.Add((sql, parameters));
        return _handler(sql, parameters) ?? new DataTable();
    }

    private sealed class FakeTransaction(FakeConnection connection) : IDbTransaction
    {
        public IDbConnection Connection => connection;
        public IsolationLevel IsolationLevel => IsolationLevel.ReadCommitted;
        /// <summary>
        /// Rollback after Commit sets the flag back to false.
        /// </summary>
        public void Commit() => connection.Committed = true;
        public void Rollback() => connection.Committed = false;
        public void Dispose() { }
    }

    private sealed class FakeCommand : IDbCommand
    {
        private readonly FakeConnection _connection;
        /// <summary>
        /// Used only as a parameter holder. Run casts each parameter to SqlParameter, so anything
        /// else added would throw.
        /// </summary>
        private readonly SqlCommand _parameters = new();

        public FakeCommand(FakeConnection connection) => _connection = connection;

        public string CommandText { get; set; } = string.Empty;
        public int CommandTimeout { get; set; }
        public CommandType CommandType { get; set; }
        public IDbConnection Connection { get; set; }
        public IDataParameterCollection Parameters => _parameters.Parameters;
        public IDbTransaction Transaction { get; set; }
        public UpdateRowSource UpdatedRowSource { get; set; }
        public void Cancel() { }
        public IDbDataParameter CreateParameter() => _parameters.CreateParameter();
        public void Dispose() => _parameters.Dispose();
        public void Prepare() { }

        private DataTable Run() => _connection.Run(CommandText,
            _parameters.Parameters.Cast<SqlParameter>().ToDictionary(p => p.ParameterName, p => p.Value));

        /// <summary>
        /// The affected-row count is the number of rows the handler answered, which is 0 for a null
        /// answer.
        /// </summary>
        public int ExecuteNonQuery() => Run().Rows.Count;
        public IDataReader ExecuteReader() => Run().CreateDataReader();
        public IDataReader ExecuteReader(CommandBehavior behavior) => ExecuteReader();
        /// <summary>
        /// Null when the answer has no rows; otherwise the first column of the first row.
        /// </summary>
        public object ExecuteScalar() { var table = Run(); return table.Rows.Count > 0 ? table.Rows[0][0] : null; }
    }
}
