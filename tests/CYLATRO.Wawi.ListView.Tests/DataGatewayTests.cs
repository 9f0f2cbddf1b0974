/*
 * Takes the layout and user gateways down to SQL through a faked connection. A layout is upserted
 * per user and name and its key written back, and reading it again is answered without a second
 * query. The users of a client are read with their names.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Wawi.ListView.ApplicationServices;
using CYLATRO.Wawi.ListView.Repository;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// J3/J7 down to the database: layouts in dbo.tUserLayout, users in dbo.tBenutzer.
/// </summary>
public class DataGatewayTests
{
    private static readonly ListViewLayoutKey Key = new("Artikel", "Artikelliste");

    public DataGatewayTests()
    {
        // Runs in the constructor so the registration is in place before any layout is serialized
        // in each test.
        CYLATRO.Domain.Base.Serialization.SerializationHandlerReflection.Register();
    }

    [Fact]
    public void A_layout_is_stored_per_user_and_name_and_read_back_once_until_written_again()
    {
        // UPDATE commands get back key 12; any other command gets a full layout row for user 5
        // with key 12.
        var fake = new FakeConnection
        {
            Respond = command => command.CommandText.Contains("UPDATE")
                ? FakeConnection.Rows(new[] { "kUserLayout" }, new object[] { 12 })
                : FakeConnection.Rows(new[] { "kUserLayout", "kBenutzer", "cName", "cWert" },
                    new object[] { 12, 5, "Artikel", ListViewLayoutSerializer.Serialize(Layouts.With("Name")) })
        };
        var gateway = new LayoutDataGateway(() => fake);
        var layout = new Data.Contracts.TransferObjects.BenutzerEinstellungen.ListViewLayoutDto { ListViewLayoutKey = Key, LayoutValue = Layouts.With("Name") };

        Assert.True(gateway.InsertOrUpdateLayoutData(new BenutzerKey(5), new[] { layout }));
        var read = gateway.GetBenutzerListViewLayout(new BenutzerKey(5), Key);
        gateway.GetBenutzerListViewLayout(new BenutzerKey(5), Key);

        var upsert = fake.Executed[0];
        // Insert and update are one statement: the insert runs only when the update matched no
        // row.
        Assert.Contains("IF @@ROWCOUNT = 0", upsert.Text);
        Assert.Equal((5, "Artikel"), ((int)upsert["@kBenutzer"], (string)upsert["@cName"]));
        // The key returned by the upsert is written back into the DTO.
        Assert.Equal(12, layout.LayoutSettingKey.kUserLayout);
        // Two commands for an upsert and two reads: the second read of the same user and key runs
        // no query.
        Assert.Equal(2, fake.Executed.Count);
        Assert.Equal(("Name", 12, new BenutzerKey(5)), (read.LayoutValue.Columns.Keys.Single(), read.LayoutSettingKey.kUserLayout, read.BenutzerKey));
    }

    [Fact]
    public void The_users_of_a_client_are_read_with_their_names()
    {
        var fake = new FakeConnection { Respond = _ => FakeConnection.Rows(new[] { "kBenutzer", "cName" }, new object[] { 5, "Anna" }) };

        var benutzer = new BenutzerDataGateway(() => fake).GetAvailableBenutzer(new MandantKey(3)).Single();

        Assert.Equal((new BenutzerKey(5), "Anna"), (benutzer.BenutzerKey, benutzer.BenutzerName));
        // The client key goes in as @kMandant.
        Assert.Equal(3, fake.Executed.Single()["@kMandant"]);
    }
}
