using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// Test helper standing in for the SQL Server connection: records every command (text and
/// parameters) and answers readers from <see cref="Respond"/>.
/// </summary>
internal sealed class FakeConnection : IDbConnection, ICloneable
{
    public List<(string Text, Dictionary<string, object> Parameters)> Executed { get; private set; } = new();

    public Func<IDbCommand, DataTable> Respond { get; set; } = _ => new DataTable();

    public object Clone() => new FakeConnection { Executed = Executed, Respond = Respond };

    public string ConnectionString { get; set; } = "Data Source=127.0.0.1;Initial Catalog=Wawi;Integrated Security=True";
    public int ConnectionTimeout => 15;
    public string Database => "Wawi";
    public ConnectionState State { get; private set; } = ConnectionState.Closed;
    public IDbTransaction BeginTransaction() => BeginTransaction(IsolationLevel.ReadCommitted);
    public IDbTransaction BeginTransaction(IsolationLevel il) => new FakeTransaction(this, il);
    public void ChangeDatabase(string databaseName) => throw new NotSupportedException();
    public void Close() => State = ConnectionState.Closed;
    public IDbCommand CreateCommand() => new FakeCommand(this);
    public void Open() => State = ConnectionState.Open;
    public void Dispose() => Close();

    internal DataTable Run(IDbCommand command)
    {
        Executed.Add((command.CommandText, command.Parameters.Cast<IDataParameter>().ToDictionary(p => p.ParameterName, p => p.Value)));
        return Respond(command);
    }

    public static DataTable Rows(string[] columns, params object[][] rows)
    {
        var table = new DataTable();
        for (var i = 0; i < columns.Length; i++)
            table.Columns.Add(columns[i], rows.Select(r => r[i]).FirstOrDefault(v => v != null)?.GetType() ?? typeof(string));
        foreach (var row in rows)
            table.Rows.Add(row.Select(v => v ?? DBNull.Value).ToArray());
        return table;
    }

    private sealed class FakeTransaction(IDbConnection connection, IsolationLevel isolationLevel) : IDbTransaction
    {
        public IDbConnection Connection { get; } = connection;
        public IsolationLevel IsolationLevel { get; } = isolationLevel;
        public void Commit() { }
        public void Rollback() { }
        public void Dispose() { }
    }

    private sealed class FakeCommand(FakeConnection connection) : IDbCommand
    {
        public string CommandText { get; set; } = "";
        public int CommandTimeout { get; set; } = 30;
        public CommandType CommandType { get; set; }
        public IDbConnection Connection { get; set; } = connection;
        public IDataParameterCollection Parameters { get; } = new FakeParameters();
        public IDbTransaction Transaction { get; set; }
        public UpdateRowSource UpdatedRowSource { get; set; }
        public void Cancel() { }
        public IDbDataParameter CreateParameter() => new SqlParameter();
        public void Dispose() { }
        public void Prepare() { }
        public int ExecuteNonQuery() { connection.Run(this); return 1; }
        public object ExecuteScalar() => connection.Run(this) is { Rows.Count: > 0 } t ? t.Rows[0][0] : null;
        public IDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);
        public IDataReader ExecuteReader(CommandBehavior behavior) => connection.Run(this).CreateDataReader();
    }

    private sealed class FakeParameters : ArrayList, IDataParameterCollection
    {
        public object this[string parameterName]
        {
            get => this[IndexOf(parameterName)];
            set => this[IndexOf(parameterName)] = value;
        }

        public bool Contains(string parameterName) => IndexOf(parameterName) >= 0;
        public int IndexOf(string parameterName) => this.Cast<IDataParameter>().ToList().FindIndex(p => p.ParameterName == parameterName);
        public void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));
    }
}
