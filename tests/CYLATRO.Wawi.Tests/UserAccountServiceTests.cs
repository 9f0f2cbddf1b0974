using System.Data;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Wawi.UserManagement;

namespace CYLATRO.Wawi.Tests;

public class UserAccountServiceTests
{
    static UserAccountServiceTests()
    {
        CYLATRO.Domain.Base.Serialization.SerializationHandlerReflection.Register();
    }

    [Theory]
    [InlineData(new[] { "TICKET_SYSTEM" }, BenutzerRecht.TICKET_SYSTEM, true)]
    [InlineData(new[] { "TICKET_SYSTEM" }, BenutzerRecht.ExportDaten, false)]
    [InlineData(new[] { "Administrator" }, BenutzerRecht.ExportDaten, true)]
    [InlineData(new string[0], BenutzerRecht.Tabellenlisten, false)]
    public void The_current_user_holds_the_rights_granted_in_the_database_and_an_administrator_all(string[] rechte, BenutzerRecht recht, bool expected)
    {
        var database = new Database();
        database.Rows[UserAccountService.SelectBenutzer] = Table(("kBenutzer", typeof(int)), ("cLogin", typeof(string)), ("cName", typeof(string)), ("kFirma", typeof(int)));
        database.Rows[UserAccountService.SelectBenutzer].Rows.Add(7, "anna", "Anna Muster", 3);
        database.Rows[UserAccountService.SelectRechte] = Table(("cRecht", typeof(string)));
        foreach (var granted in rechte)
            database.Rows[UserAccountService.SelectRechte].Rows.Add(granted);

        var service = new UserAccountService("anna", new MandantKey(2), database.Open);

        Assert.Equal(expected, service.AuthorizeCurrentUser(recht));
        Assert.Equal((7, "Anna Muster", 3, rechte.Contains("Administrator")),
                     (service.CurrentUser.BenutzerKey.kBenutzer, service.CurrentUser.UserDisplayName, service.CurrentUser.PrimaryBenutzerFirmaKey.kFirma, service.CurrentUser.UserIsAdmin));
        Assert.Equal("anna", database.Parameters[UserAccountService.SelectBenutzer]["@cLogin"]);
        Assert.Equal(2, database.Parameters[UserAccountService.SelectFirmaOfMandant]["@kMandant"]);
    }

    [Fact]
    public void A_login_that_names_no_active_user_is_refused()
    {
        var service = new UserAccountService("niemand", new MandantKey(1), new Database().Open);

        Assert.Throws<InvalidOperationException>(() => service.AuthorizeCurrentUser(BenutzerRecht.TICKET_SYSTEM));
    }

    private static DataTable Table(params (string Name, Type Type)[] columns)
    {
        var table = new DataTable();
        foreach (var (name, type) in columns)
            table.Columns.Add(name, type);
        return table;
    }

    /// <summary>
    /// Answers each query with the rows set for its SQL text and records its parameters.
    /// </summary>
    private sealed class Database
    {
        public Dictionary<string, DataTable> Rows { get; } = new();

        public Dictionary<string, Dictionary<string, object>> Parameters { get; } = new();

        public IDbConnection Open() => new Connection(this);

        private sealed class Connection(Database database) : IDbConnection
        {
            public string ConnectionString { get; set; } = "fake";
            public int ConnectionTimeout => 0;
            public string Database => string.Empty;
            public ConnectionState State { get; private set; }
            public IDbTransaction BeginTransaction() => throw new NotSupportedException();
            public IDbTransaction BeginTransaction(IsolationLevel il) => throw new NotSupportedException();
            public void ChangeDatabase(string databaseName) { }
            public void Close() => State = ConnectionState.Closed;
            public IDbCommand CreateCommand() => new Command(database) { Connection = this };
            public void Open() => State = ConnectionState.Open;
            public void Dispose() => Close();
        }

        private sealed class Command(Database database) : IDbCommand
        {
            private readonly System.Data.SqlClient.SqlCommand _parameterSource = new();

            public string CommandText { get; set; }
            public int CommandTimeout { get; set; }
            public CommandType CommandType { get; set; }
            public IDbConnection Connection { get; set; }
            public IDataParameterCollection Parameters => _parameterSource.Parameters;
            public IDbTransaction Transaction { get; set; }
            public UpdateRowSource UpdatedRowSource { get; set; }
            public void Cancel() { }
            public IDbDataParameter CreateParameter() => _parameterSource.CreateParameter();
            public int ExecuteNonQuery() => 0;
            public object ExecuteScalar() => null;
            public void Prepare() { }
            public void Dispose() { }
            public IDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

            public IDataReader ExecuteReader(CommandBehavior behavior)
            {
                database.Parameters[CommandText] = Parameters.Cast<IDataParameter>().ToDictionary(p => p.ParameterName.StartsWith('@') ? p.ParameterName : "@" + p.ParameterName, p => p.Value);
                return (database.Rows.TryGetValue(CommandText, out var table) ? table : new DataTable()).CreateDataReader();
            }
        }
    }
}
