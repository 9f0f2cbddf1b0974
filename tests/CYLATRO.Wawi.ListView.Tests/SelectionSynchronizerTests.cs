/*
 * Tests SelectionSynchronizer<Row>. Without a handler on RequestChangeItemSelection, requests are
 * queued and returned by GetUnhandledSelectionRequests. With a handler, they are raised as events
 * instead. SynchronizeWith takes the grid's selection: ItemSelectionChanged carries only the Row
 * items, while SelectedObjects keeps every object.
 */
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Wawi.ListView.Presentation;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// J2: selection requests between a list view model and its grid.
/// </summary>
public class SelectionSynchronizerTests
{
    private readonly SelectionSynchronizer<Row> _synchronizer = new();

    [Fact]
    public void Without_a_grid_requests_wait_and_a_selection_is_taken_at_once()
    {
        var row = new Row();

        _synchronizer.SelectFirst();
        _synchronizer.Select(new object[] { row });
        _synchronizer.UnSelectAll();

        // Queued requests keep their order: SelectFirst, Select and UnSelectAll give First,
        // Specific and None.
        Assert.Equal(new[] { SelectionMethod.First, SelectionMethod.Specific, SelectionMethod.None },
            _synchronizer.GetUnhandledSelectionRequests().Select(r => r.SelectionMethod));
        // After the closing UnSelectAll, nothing is selected.
        Assert.Empty(_synchronizer.SelectedItems);
    }

    [Fact]
    public void With_a_grid_requests_go_to_it_and_its_selection_comes_back_typed()
    {
        var requests = new List<ItemSelectionRequestEventArgs>();
        var changes = new List<ItemSelectionChangedEventArgs<Row>>();
        _synchronizer.RequestChangeItemSelection += (_, e) => requests.Add(e);
        _synchronizer.ItemSelectionChanged += (_, e) => changes.Add(e);
        var row = new Row();

        // Selecting by field value is a Specific request that carries the field name and the
        // value.
        _synchronizer.SelectItemByVisibleFieldValue("Name", "Anna");
        _synchronizer.UnSelectAll();
        // The grid reports one Row and one object of another type.
        _synchronizer.SynchronizeWith(new object[] { row, "no row" });

        Assert.Empty(_synchronizer.GetUnhandledSelectionRequests());
        Assert.Equal(("Name", (object)"Anna"), (requests[0].IdFieldName, requests[0].FieldValue));
        Assert.Equal(new[] { SelectionMethod.Specific, SelectionMethod.None }, requests.Select(r => r.SelectionMethod));
        // Exactly one change event, and its typed list holds only the row.
        Assert.Equal(new[] { row }, Assert.Single(changes).ItemsSelectedAfter);
        // The untyped list keeps both reported objects.
        Assert.Equal(2, _synchronizer.SelectedObjects.Count);
    }
}
