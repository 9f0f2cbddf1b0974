/*
 * Checks ListViewModelBase.ChangeLayout. The given layout becomes CurrentLayout.
 * CurrentLayoutChanged fires once for Reset and Notify and never for None. Passing the same
 * instance again does not fire again. An empty layout leaves the current one in place.
 */
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Presentation;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// J3: a layout handed to the list view model reaches the grid unless the grid produced it.
/// </summary>
public class ListViewModelTests
{
    /// <summary>
    /// The subclass has no data source, and its events drop their subscribers; the base gets null
    /// and a Row selection synchronizer.
    /// </summary>
    private sealed class TestListViewModel() : ListViewModelBase(null, new SelectionSynchronizer<Row>())
    {
        public override event EventHandler DataRefreshed { add { } remove { } }
        public override event EventHandler DataRefreshing { add { } remove { } }
        public override void SynchronizeLayout() { }
        public override TDataSource GetDataSource<TDataSource>() => null;
        public override Type GetItemType() => typeof(Row);
    }

    [Theory]
    [InlineData(nameof(LayoutChangeConsequence.Reset), true)]
    [InlineData(nameof(LayoutChangeConsequence.Notify), true)]
    [InlineData(nameof(LayoutChangeConsequence.None), false)]
    public void A_changed_layout_is_pushed_to_the_grid_unless_it_came_from_the_grid(string consequenceName, bool expectedPushed)
    {
        var consequence = Enum.Parse<LayoutChangeConsequence>(consequenceName);
        var viewModel = new TestListViewModel();
        var pushed = 0;
        viewModel.CurrentLayoutChanged += (_, _) => pushed++;
        var layout = Layouts.With("Name");

        // The second call passes the same instance, and the third an empty layout; neither adds to
        // the count.
        viewModel.ChangeLayout(layout, consequence);
        viewModel.ChangeLayout(layout, consequence);
        viewModel.ChangeLayout(GridLayout.Empty, consequence);

        Assert.Same(layout, viewModel.CurrentLayout);
        // At most one push: one for the pushing consequences, none for None.
        Assert.Equal(expectedPushed ? 1 : 0, pushed);
    }
}
