/*
 * Checks how TableListViewLayoutService saves and reads table list layouts through
 * FakeLayoutGateway. A user reads back their own layout. A user without one gets the global user's
 * layout. A key with nothing stored yields the GridLayout.Empty instance itself.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Wawi.ListView.ApplicationServices;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// J4: a table list's layout is stored as JSON per user; the global user's layout is the fallback.
/// </summary>
public class TableListLayoutTests
{
    private static readonly ListViewLayoutKey Key = new("Tickets", "Tickets");

    [Fact]
    public async Task A_saved_layout_is_read_back_for_its_user_and_serves_others_only_when_global()
    {
        var gateway = new FakeLayoutGateway();
        var service = new TableListViewLayoutService(gateway);
        var anna = new BenutzerKey(5);
        var bernd = new BenutzerKey(6);

        await service.SaveUserTableLayoutAsync(Key, Layouts.With("Betreff", "Status"), anna);
        await service.SaveUserTableLayoutAsync(Key, Layouts.With("Betreff"), BenutzerKey.GlobalUserBenutzerKey);

        Assert.Equal(new[] { "Betreff", "Status" }, (await service.GetUserTableLayoutAsync(Key, anna)).Columns.Keys);
        // The second user saved nothing, so the global user's layout is returned.
        Assert.Equal(new[] { "Betreff" }, (await service.GetUserTableLayoutAsync(Key, bernd)).Columns.Keys);
        // Checked with Assert.Same, so the shared Empty instance is expected, not just any empty
        // layout.
        Assert.Same(GridLayout.Empty, await service.GetUserTableLayoutAsync(new ListViewLayoutKey("Andere", ""), anna));
    }
}
