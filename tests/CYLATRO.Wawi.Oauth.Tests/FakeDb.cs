/*
 * Fake IConnectionProvider for the OAuth repositories. Each Aquire returns a new connection. Its
 * commands answer ExecuteReader from the table registered under the exact command text, record
 * ExecuteNonQuery calls in Executed, and return null for scalars. Parameters are built by a real
 * SqlCommand.
 */
using System.Data;
using CYLATRO.Wawi.Oauth.Module.Model.Common.Repo;

namespace CYLATRO.Wawi.Oauth.Tests;

/// <summary>
/// The database seam of the repositories: a connection whose queries answer from tables set per SQL
/// text and whose other commands are recorded.
/// </summary>
internal sealed class FakeDb : IConnectionProvider
{
    static FakeDb()
    {
        // Rows become objects through the row serialization the program's start registers.
        CYLATRO.Domain.Base.Serialization.SerializationHandlerReflection.Register();
    }

    /// <summary>
    /// Keys must match CommandText character for character; a query without a match reads an empty
    /// table, that is, no rows.
    /// </summary>
    public Dictionary<string, DataTable> Results { get; } = new();

    /// <summary>
    /// Only non-query commands are recorded here; reads are not.
    /// </summary>
    public List<IDbCommand> Executed { get; } = new();

    public IDbConnection Aquire() => new Connection(this);

    /// <summary>
    /// Creates an empty table whose typed columns follow the given order; callers add the rows.
    /// </summary>
    public static DataTable Table(params (string Column, Type Type)[] columns)
    {
        var table = new DataTable();
        foreach (var (column, type) in columns)
        {
            table.Columns.Add(column, type);
        }

        return table;
    }

    /// <summary>
    /// Open and Close only switch State, and BeginTransaction throws, so the code under test must
    /// not open a transaction.
    /// </summary>
    private sealed class Connection(FakeDb db) : IDbConnection, ICloneable
    {
        public string ConnectionString { get; set; } = "fake";
        public int ConnectionTimeout => 30;
        public string Database => "fake";
        public ConnectionState State { get; private set; }
        public IDbTransaction BeginTransaction() => throw new NotSupportedException();
        public IDbTransaction BeginTransaction(IsolationLevel il) => throw new NotSupportedException();
        public void ChangeDatabase(string databaseName) { }
        public void Close() => State = ConnectionState.Closed;
        public IDbCommand CreateCommand() => new Command(db) { Connection = this };
        public void Open() => State = ConnectionState.Open;
        public void Dispose() => Close();
        /// <summary>
        /// A clone shares the same FakeDb but starts with its own state, which defaults to Closed.
        /// </summary>
        public object Clone() => new Connection(db);
    }

    private sealed class Command(FakeDb db) : IDbCommand
    {
        // A real parameter collection, so parameters are built as for SQL Server.
        private readonly System.Data.SqlClient.SqlCommand _parameters = new();

        public string CommandText { get; set; }
        public int CommandTimeout { get; set; } = 30;
        public CommandType CommandType { get; set; }
        public IDbConnection Connection { get; set; }
        public IDataParameterCollection Parameters => _parameters.Parameters;
        public IDbTransaction Transaction { get; set; }
        public UpdateRowSource UpdatedRowSource { get; set; }
        public void Cancel() { }
        public IDbDataParameter CreateParameter() => _parameters.CreateParameter();
        public void Prepare() { }
        public void Dispose() { }

        public int ExecuteNonQuery()
        {
            // The command object itself is stored, so its text and parameters can be inspected
            // afterwards; one affected row is reported.
            db.Executed.Add(this);
            return 1;
        }

        public IDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public IDataReader ExecuteReader(CommandBehavior behavior) =>
            (db.Results.TryGetValue(CommandText, out var table) ? table : new DataTable()).CreateDataReader();

        public object ExecuteScalar() => null;
    }
}
