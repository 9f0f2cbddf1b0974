/*
 * Exercises ObservableDataSource through its refresh and bulk-change paths: a synchronous loader,
 * an asynchronous one made by the factory method, and range adds and removes. Each test subscribes
 * its handlers first, then acts, then compares what the handlers recorded, so both the order of
 * the events and how many fired are part of what is checked.
 */
using CYLATRO.Mvvm.DataSource;

namespace CYLATRO.Mvvm.Tests;

public class DataSourceTests
{
    [Fact]
    public void Refreshing_replaces_the_items_with_what_the_loader_returns_now_and_tells_it_once()
    {
        var loaded = new List<string>();
        var calls = 0;
        // The loader counts its calls and returns a copy of loaded as it is at call time, so items
        // added afterwards reach the source only through a refresh.
        var source = new ObservableDataSource<string>(() => { calls++; return loaded.ToList(); });
        var callsBeforeRefresh = calls;
        var events = new List<string>();
        source.DataRefreshing += (_, _) => events.Add("refreshing");
        source.DataSourceItemsChanged += (_, _) => events.Add("items");
        source.DataRefreshed += (_, _) => events.Add("refreshed");

        loaded.AddRange(new[] { "a", "b" });
        source.RefreshData();

        // Zero calls before the refresh shows that constructing the source does not run the
        // loader.
        Assert.Equal(0, callsBeforeRefresh);
        Assert.Equal(new[] { "a", "b" }, source);
        Assert.Equal(new[] { "refreshing", "items", "refreshed" }, events);
    }

    [Fact]
    public async Task An_async_loader_fills_the_source_on_refresh_and_reports_loading_meanwhile()
    {
        var release = new TaskCompletionSource<IEnumerable<int>>();
        var source = ObservableDataSource<int>.CreateWithAsyncRefreshFunction(() => release.Task);
        var loading = new List<bool>();
        source.IsLoadingChanged += (_, isLoading) => loading.Add(isLoading);

        var refresh = source.RefreshDataAsync();
        // Read while the loader's task is still pending, before SetResult completes it.
        var emptyMeanwhile = source.IsEmpty();
        release.SetResult(new[] { 1, 2, 3 });
        await refresh;

        Assert.True(emptyMeanwhile);
        Assert.Equal(new[] { 1, 2, 3 }, source);
        // Loading is reported as true when the refresh starts and as false once the awaited task
        // has filled the source.
        Assert.Equal(new[] { true, false }, loading);
    }

    [Fact]
    public void Bulk_changes_tell_the_change_once_and_removing_reports_whether_items_were_given()
    {
        var source = new ObservableDataSource<int>(new[] { 1, 2, 3 });
        var changes = 0;
        source.WhenDataSourceItemsChanged.Subscribe(_ => changes++);

        source.AddRange(new[] { 4, 5 });
        // Only 1 of the given values is present, yet the call reports true, while the call with no
        // values reports false.
        var removedSome = source.RemoveRange(new[] { 1, 9 });
        var removedNone = source.RemoveRange(Array.Empty<int>());

        Assert.Equal((true, false), (removedSome, removedNone));
        Assert.Equal(new[] { 2, 3, 4, 5 }, source);
        Assert.Equal(3, changes);
    }
}
