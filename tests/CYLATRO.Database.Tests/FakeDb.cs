/*
 * Implements IDbConnection and IDbCommand in memory, so the data layer runs unchanged while every
 * command it sends is logged and answered by a delegate. Each FakeCommand execute method goes
 * through FakeConnection.Run, which logs the text and the parameter name/value pairs into Executed
 * before asking Respond. ExecuteNonQuery, ExecuteScalar and ExecuteReader then reshape that one
 * answer for their return type. Clones share the log and the delegate, so commands run on a clone
 * appear in the original's Statements. FakeTransaction only records Commit and Rollback, while
 * Rows and SqlError build fake result tables and server errors.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace CYLATRO.Database.Tests;

/// <summary>
/// Test helper standing in for the SQL Server connection behind the part's IDbConnection seam: it records
/// every command (text and parameter values) and answers from <see cref="Respond"/> (a DataTable or several
/// become the reader, a number the affected rows / scalar). Also compiled into the list-view, editors and Wawi tests.
/// </summary>
internal sealed class FakeConnection : IDbConnection, ICloneable
{
    public FakeConnection()
    {
    }

    /// <summary>A second connection to the same fake server (the session code clones connections).</summary>
    private FakeConnection(FakeConnection server)
    {
        // The log list is shared, not copied, so commands run on a clone show up in this
        // connection's Statements.
        Executed = server.Executed;
        Respond = server.Respond;
        ConnectionString = server.ConnectionString;
    }

    public object Clone() => new FakeConnection(this);

    /// <summary>
    /// Every command in run order, including session SET statements.
    /// </summary>
    public List<Executed> Executed { get; } = new();

    /// <summary>Answer for a command; null gives an empty reader / 1 row.</summary>
    public Func<FakeCommand, object> Respond { get; set; } = _ => null;

    /// <summary>The statements of the job itself (session setup and PK allocation left out).</summary>
    public List<Executed> Statements => Executed.Where(e => !e.Text.StartsWith("SET ")).ToList();

    public string ConnectionString { get; set; } = "Data Source=127.0.0.1;Initial Catalog=Wawi;Integrated Security=True";
    public int ConnectionTimeout => 15;
    public string Database => "Wawi";
    /// <summary>
    /// Open and Close only toggle this flag.
    /// </summary>
    public ConnectionState State { get; private set; } = ConnectionState.Closed;
    /// <summary>
    /// Counts Open calls, so tests can see how often the layer opened the connection.
    /// </summary>
    public int Opened { get; private set; }

    public FakeTransaction Transaction { get; private set; }

    public IDbTransaction BeginTransaction() => BeginTransaction(IsolationLevel.ReadCommitted);
    /// <summary>
    /// Only the latest transaction is kept; starting another overwrites it.
    /// </summary>
    public IDbTransaction BeginTransaction(IsolationLevel il) => Transaction = new FakeTransaction(this, il);
    public void ChangeDatabase(string databaseName) => throw new NotSupportedException();
    public void Close() => State = ConnectionState.Closed;
    public IDbCommand CreateCommand() => new FakeCommand { Connection = this };
    public void Open() { State = ConnectionState.Open; Opened++; }
    public void Dispose() => Close();

    internal object Run(FakeCommand command)
    {
        // Each parameter's name and value are captured at run time, so later changes to the
        // command's parameter list do not alter the record.
        Executed.Add(new Executed(command.CommandText, command.Parameters.Cast<IDataParameter>().Select(p => KeyValuePair.Create(p.ParameterName, p.Value)).ToList()));
        // Respond sees the live command, so it can branch on CommandText or the parameters.
        return Respond(command);
    }

    /// <summary>A table of rows for a reader: columns by name, one object[] per row.</summary>
    public static DataTable Rows(string[] columns, params object[][] rows)
    {
        var table = new DataTable();
        for (var i = 0; i < columns.Length; i++)
            table.Columns.Add(columns[i], rows.Select(r => r[i]).FirstOrDefault(v => v != null && v != DBNull.Value)?.GetType() ?? typeof(object));
        foreach (var row in rows)
            table.Rows.Add(row.Select(v => v ?? DBNull.Value).ToArray());
        return table;
    }

    /// <summary>A SqlException as the server raises it (number, severity); built by reflection, the type has no public constructor.</summary>
    public static SqlException SqlError(int number, byte severity = 16)
    {
        var flags = BindingFlags.NonPublic | BindingFlags.Instance;
        // Uses the constructor with the most parameters and fills its arguments by parameter name:
        // the number, the severity and a message. Other value-type parameters get their defaults,
        // strings are empty and the rest are null.
        var error = (SqlError)typeof(SqlError).GetConstructors(flags).OrderByDescending(c => c.GetParameters().Length).First()
            .Invoke(typeof(SqlError).GetConstructors(flags).OrderByDescending(c => c.GetParameters().Length).First().GetParameters()
                .Select(p => p.Name switch
                {
                    "infoNumber" => (object)number,
                    "errorClass" => severity,
                    "errorMessage" => $"Fehler {number}",
                    _ => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : p.ParameterType == typeof(string) ? "" : null
                }).ToArray());
        // SqlErrorCollection's constructor is non-public too, hence the nonPublic argument.
        var errors = (SqlErrorCollection)Activator.CreateInstance(typeof(SqlErrorCollection), true);
        typeof(SqlErrorCollection).GetMethod("Add", flags).Invoke(errors, new object[] { error });
        // SqlException takes its Errors from this collection, so its Number reads back the given
        // number.
        return (SqlException)typeof(SqlException).GetMethod("CreateException", BindingFlags.NonPublic | BindingFlags.Static, new[] { typeof(SqlErrorCollection), typeof(string) })
            .Invoke(null, new object[] { errors, "16.0" });
    }
}

internal sealed record Executed(string Text, List<KeyValuePair<string, object>> Parameters)
{
    /// <summary>
    /// Single throws when the name is missing or appears more than once, so an index lookup also
    /// checks that the parameter was sent exactly once.
    /// </summary>
    public object this[string parameterName] => Parameters.Single(p => p.Key == parameterName).Value;
}

internal sealed class FakeTransaction(IDbConnection connection, IsolationLevel isolationLevel) : IDbTransaction
{
    public IDbConnection Connection { get; } = connection;
    public IsolationLevel IsolationLevel { get; } = isolationLevel;
    public bool Committed { get; private set; }
    public bool RolledBack { get; private set; }
    public void Commit() => Committed = true;
    public void Rollback() => RolledBack = true;
    /// <summary>
    /// Disposing without Commit counts as a rollback, in line with how a transaction ends in a
    /// using block.
    /// </summary>
    public void Dispose() { if (!Committed) RolledBack = true; }
}

internal sealed class FakeCommand : IDbCommand
{
    public string CommandText { get; set; } = "";
    public int CommandTimeout { get; set; } = 30;
    public CommandType CommandType { get; set; }
    public IDbConnection Connection { get; set; }
    public IDataParameterCollection Parameters { get; } = new FakeParameters();
    public IDbTransaction Transaction { get; set; }
    public UpdateRowSource UpdatedRowSource { get; set; }

    private FakeConnection Fake => (FakeConnection)Connection;

    public void Cancel() { }
    /// <summary>
    /// Parameters are real SqlParameter objects, so the layer sets names, types and values just as
    /// it would for SQL Server.
    /// </summary>
    public IDbDataParameter CreateParameter() => new SqlParameter();
    public void Dispose() { }
    public void Prepare() { }

    /// <summary>
    /// Any answer other than an int, whether null or a table, counts as one affected row.
    /// </summary>
    public int ExecuteNonQuery() => Fake.Run(this) is int rows ? rows : 1;

    public object ExecuteScalar()
    {
        var answer = Fake.Run(this);
        // A table yields its first cell, and an empty table throws here. Other answers, null
        // included, are returned as they are.
        return answer is DataTable table ? table.Rows[0][0] : answer;
    }

    public IDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

    public IDataReader ExecuteReader(CommandBehavior behavior)
    {
        var answer = Fake.Run(this);
        var set = new DataSet();
        // An array gives one result set per table, a single table gives one set, and anything else
        // gives one empty set.
        foreach (var table in answer as DataTable[] ?? (answer is DataTable single ? new[] { single } : new[] { new DataTable() }))
            set.Tables.Add(table.DataSet == null ? table : table.Copy());
        return set.CreateDataReader();
    }

    private sealed class FakeParameters : ArrayList, IDataParameterCollection
    {
        public object this[string parameterName]
        {
            get => this[IndexOf(parameterName)];
            set => this[IndexOf(parameterName)] = value;
        }

        public bool Contains(string parameterName) => IndexOf(parameterName) >= 0;
        /// <summary>
        /// A linear search by ParameterName that returns -1 when the name is absent. The string
        /// indexer then fails with ArrayList's ArgumentOutOfRangeException.
        /// </summary>
        public int IndexOf(string parameterName) => FindIndex(p => ((IDataParameter)p).ParameterName == parameterName);
        public void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));

        private int FindIndex(Func<object, bool> match)
        {
            for (var i = 0; i < Count; i++)
                if (match(this[i])) return i;
            return -1;
        }
    }
}
