/*
 * Tests ListLayoutModel against the fake gateways. Loading falls back from the user's own layout
 * to the global user's, and then to the default passed to AssignLayoutSettings. Saving writes only
 * after UpdateChanges changed the layout. The global user writes into the stored global row. Reset
 * never writes, and the editor's session lists the client's users.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Wawi.ListView.Presentation;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// J3/J7: per-user list layouts with the global user's layout as fallback, change tracking and
/// the editor's user list.
/// </summary>
public class ListLayoutTests
{
    private static readonly ListViewLayoutKey Key = new("Artikel", "Artikelliste");
    private static readonly BenutzerKey User = new(5);
    /// <summary>
    /// xUnit creates a new class instance for each test, so every test starts with an empty
    /// gateway.
    /// </summary>
    private readonly FakeLayoutGateway _gateway = new();

    /// <summary>
    /// Every model gets the single-column "Default" layout, which is what the tests expect when
    /// nothing is stored.
    /// </summary>
    private ListLayoutModel CreateModel(params BenutzerSelectionDto[] benutzer)
    {
        var model = new ListLayoutModel(new FakeBenutzerGateway(benutzer), _gateway);
        model.AssignLayoutSettings(Key, Layouts.With("Default"));
        return model;
    }

    /// <summary>
    /// Rows: the own layout wins over the global one; with only the global one stored, it is used;
    /// with neither, the coded default is used.
    /// </summary>
    [Theory]
    [InlineData(true, true, "Own")]
    [InlineData(false, true, "Global")]
    [InlineData(false, false, "Default")]
    public void A_user_gets_the_own_layout_else_the_global_one_else_the_coded_default(bool ownStored, bool globalStored, string expectedColumn)
    {
        if (ownStored) _gateway.Store(User, Key, Layouts.With("Own"));
        if (globalStored) _gateway.Store(BenutzerKey.GlobalUserBenutzerKey, Key, Layouts.With("Global"));

        var layout = CreateModel().LoadListLayout(Key, User);

        Assert.Equal(expectedColumn, layout.LayoutValue.Columns.Keys.Single());
        // Whatever the source, the returned layout belongs to the requesting user.
        Assert.Equal(User, layout.BenutzerKey);
        // The setting key counts as new exactly when the user's own row was not found.
        Assert.Equal(!ownStored, layout.LayoutSettingKey.IsNew());
    }

    [Fact]
    public void Only_a_changed_layout_is_saved_and_under_its_owner()
    {
        var model = CreateModel();
        model.LoadListLayout(Key, User);

        // Saving without changes still succeeds but writes nothing.
        Assert.True(model.SaveCurrentListLayout().Successful);
        Assert.Empty(_gateway.Written);

        // Replaces the loaded "Default" layout, which makes the model report changes.
        model.UpdateChanges(Layouts.With("Name", "Preis"));
        Assert.True(model.HasChanges());
        Assert.True(model.SaveCurrentListLayout().Successful);

        // Exactly one write is recorded, with the loading user as owner.
        var (owner, written) = Assert.Single(_gateway.Written);
        Assert.Equal(User, owner);
        Assert.Equal(new[] { "Name", "Preis" }, written.LayoutValue.Columns.Keys);
    }

    [Fact]
    public void The_global_user_saves_into_the_stored_global_layout_and_an_empty_layout_is_refused()
    {
        _gateway.Store(BenutzerKey.GlobalUserBenutzerKey, Key, Layouts.With("Global"));
        // The first Store in this test, so the key is 1.
        var storedKey = _gateway.GetGlobalListViewLayout(Key).LayoutSettingKey;
        var model = CreateModel();
        model.LoadListLayout(Key, BenutzerKey.GlobalUserBenutzerKey);

        model.UpdateChanges(Layouts.With("Neu"));
        model.SaveCurrentListLayout();
        var (owner, written) = Assert.Single(_gateway.Written);
        Assert.Equal(BenutzerKey.GlobalUserBenutzerKey, owner);
        // The global user's write reuses the stored row's setting key instead of a new one.
        Assert.Equal(storedKey, written.LayoutSettingKey);

        // A layout without columns: the save fails and Written still holds only the earlier entry.
        model.UpdateChanges(Layouts.With());
        Assert.False(model.SaveCurrentListLayout().Successful);
        Assert.Single(_gateway.Written);
    }

    [Fact]
    public void Reset_gives_a_user_the_global_layout_and_the_global_user_the_coded_default()
    {
        _gateway.Store(BenutzerKey.GlobalUserBenutzerKey, Key, Layouts.With("Global"));
        _gateway.Store(User, Key, Layouts.With("Own"));
        var model = CreateModel();

        // The user's own layout is stored but ignored: reset gives a user the global layout and
        // gives the global user the coded default.
        Assert.Equal("Global", model.ResetLayoutToDefault(Key, User).LayoutValue.Columns.Keys.Single());
        Assert.Equal("Default", model.ResetLayoutToDefault(Key, BenutzerKey.GlobalUserBenutzerKey).LayoutValue.Columns.Keys.Single());
        Assert.Empty(_gateway.Written);
    }

    [Fact]
    public void The_editor_offers_the_clients_users_and_then_the_global_user()
    {
        var model = CreateModel(new BenutzerSelectionDto { BenutzerKey = User, BenutzerName = "Anna" });

        var session = model.GetSessionData(new FakeUserAccountService(User, isAdmin: true));

        // The global user is appended after the client's users.
        Assert.Equal(new[] { User, BenutzerKey.GlobalUserBenutzerKey }, session.AvailableBenutzer.Select(b => b.BenutzerKey));
        Assert.Equal(User, session.CurrentUserKey);
    }
}
