/*
 * Runs UserAccountService against a FakeConnection whose responses are picked by exact command
 * text, so each SQL constant gets its own table and any other command gets null. Checks that
 * rights come from the rights rows and that an administrator holds every right. It also checks
 * that the login and the MandantKey reach the queries as parameters.
 */
using System.Data;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Wawi.UserManagement;

namespace CYLATRO.Wawi.Tests;

public class UserAccountServiceTests
{
    /// <summary>
    /// Serialization handlers are registered once for the class before any test runs.
    /// </summary>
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
        // An administrator passes ExportDaten without holding it, while an empty rights table
        // refuses everything.
        var rows = new Dictionary<string, DataTable>();
        var database = new FakeConnection { Respond = command => rows.GetValueOrDefault(command.CommandText) };
        rows[UserAccountService.SelectBenutzer] = Table(("kBenutzer", typeof(int)), ("cLogin", typeof(string)), ("cName", typeof(string)), ("kFirma", typeof(int)));
        rows[UserAccountService.SelectBenutzer].Rows.Add(7, "anna", "Anna Muster", 3);
        rows[UserAccountService.SelectRechte] = Table(("cRecht", typeof(string)));
        foreach (var granted in rechte)
            rows[UserAccountService.SelectRechte].Rows.Add(granted);

        // The connection factory hands out the same connection every time, so every executed
        // command lands in one log.
        var service = new UserAccountService("anna", new MandantKey(2), () => database);

        Assert.Equal(expected, service.AuthorizeCurrentUser(recht));
        Assert.Equal((7, "Anna Muster", 3, rechte.Contains("Administrator")),
                     (service.CurrentUser.BenutzerKey.kBenutzer, service.CurrentUser.UserDisplayName, service.CurrentUser.PrimaryBenutzerFirmaKey.kFirma, service.CurrentUser.UserIsAdmin));
        Assert.Equal("anna", database.Executed.Single(e => e.Text == UserAccountService.SelectBenutzer)["@cLogin"]);
        Assert.Equal(2, database.Executed.Single(e => e.Text == UserAccountService.SelectFirmaOfMandant)["@kMandant"]);
    }

    [Fact]
    public void A_login_that_names_no_active_user_is_refused()
    {
        // A connection with no configured responses yields no user row, which must throw rather
        // than authorise.
        var service = new UserAccountService("niemand", new MandantKey(1), () => new FakeConnection());

        Assert.Throws<InvalidOperationException>(() => service.AuthorizeCurrentUser(BenutzerRecht.TICKET_SYSTEM));
    }

    private static DataTable Table(params (string Name, Type Type)[] columns)
    {
        var table = new DataTable();
        foreach (var (name, type) in columns)
            table.Columns.Add(name, type);
        return table;
    }
}
