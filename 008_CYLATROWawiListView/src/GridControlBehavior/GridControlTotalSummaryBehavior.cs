/*
 * Shows two right-aligned figures in the grid's fixed total summary panel: the grid's built-in row
 * count and a custom count of selected rows. On attach it creates both summary items, handles
 * CustomSummary to supply the selected count, and subscribes to a throttled selection-change
 * stream that asks the grid to recompute its totals. Detach reverses each step on the same item
 * instances. Attaching to a grid in server mode throws.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using CYLATRO.Framework.UI.WPF.Behaviors;

namespace CYLATRO.Wawi.ListView.GridControlBehavior;

internal sealed class GridControlTotalSummaryBehavior : BehaviorBase<GridControl>
{
    private GridSummaryItem _totalRowsSummaryItem = null!;
    private GridSummaryItem _totalSelectedSummaryItem = null!;
    private IDisposable? _selectionChangedHandler;
    /// <summary>
    /// Captured at construction from the application's dispatcher, so the behavior must be created
    /// while Application.Current exists; throttled selection events are marshalled back to this
    /// context.
    /// </summary>
    private readonly SynchronizationContext _uiSynchronizationContext = new DispatcherSynchronizationContext(Application.Current.Dispatcher);

    protected override void SubscribeForEvents(GridControl control)
    {
        base.SubscribeForEvents(control);

        if (control.IsServerMode())
        {
            throw new NotSupportedException("Das Update des Summaries ist zu Kostenintensiv für die Servergebundene ListView");
        }

        _totalSelectedSummaryItem = new GridSummaryItem
        {
            SummaryType = SummaryItemType.Custom,
            Alignment = GridSummaryItemAlignment.Right,
            Visible = true,
            DisplayFormat = "Ausgewählt: {0}"
        };
        _totalRowsSummaryItem = new GridSummaryItem
        {
            SummaryType = SummaryItemType.Count,
            Alignment = GridSummaryItemAlignment.Right,
            Visible = true,
            DisplayFormat = "Einträge: {0}"
        };

        control.View.ShowFixedTotalSummary = true;
        EnableSelectionChangedHandler();
        control.CustomSummary += HandleCustomSummaryChanged;
        AttachSummaryItems(control, _totalSelectedSummaryItem, _totalRowsSummaryItem);
    }
    private void EnableSelectionChangedHandler()
    {
        // Disposing any earlier subscription first keeps a repeated call from leaving two live
        // subscriptions that would each trigger a summary update.
        DisableSelectionChangedHandler();

        _selectionChangedHandler = WhenGridControlSelectionChanged(AssociatedObject)
                                 .Subscribe(HandleGridControlSelectionChanged);
    }

    private void DisableSelectionChangedHandler()
    {
        _selectionChangedHandler?.Dispose();
    }

    private IObservable<GridSelectionChangedEventArgs> WhenGridControlSelectionChanged(GridControl gridControl)
    {
        return Observable.FromEventPattern<GridSelectionChangedEventHandler, GridSelectionChangedEventArgs>(
                             h => gridControl.SelectionChanged += h,
                             h => gridControl.SelectionChanged -= h)
                         .Throttle(TimeSpan.FromMilliseconds(50))
                         .ObserveOn(_uiSynchronizationContext)
                         .Select(x => x.EventArgs);
    }

    private void HandleGridControlSelectionChanged(GridSelectionChangedEventArgs e)
    {
        // Null-conditional because a throttled event can still arrive after the behavior has been
        // detached from its grid.
        AssociatedObject?.UpdateTotalSummary();
    }

    private void AttachSummaryItems(GridControl gridControl, GridSummaryItem totalSelectedSummaryItem, GridSummaryItem totalRowsSummaryItem)
    {
        gridControl.TotalSummary.Add(totalRowsSummaryItem);
        gridControl.TotalSummary.Add(totalSelectedSummaryItem);
    }

    protected override void UnsubscribeFromEvents(GridControl control)
    {
        base.UnsubscribeFromEvents(control);
        DisableSelectionChangedHandler();
        control.CustomSummary -= HandleCustomSummaryChanged;
        DetachSummaryItems(control, _totalSelectedSummaryItem, _totalRowsSummaryItem);
    }

    private void DetachSummaryItems(GridControl gridControl, GridSummaryItem totalSelectedSummaryItem, GridSummaryItem totalRowsSummaryItem)
    {
        gridControl.TotalSummary.Remove(totalRowsSummaryItem);
        gridControl.TotalSummary.Remove(totalSelectedSummaryItem);
    }

    private void HandleCustomSummaryChanged(object? sender, CustomSummaryEventArgs e)
    {
        // Only the Finalize stage of the custom item is answered, since the selected count needs
        // no per-row accumulation; the count item is left to the grid. With three rows selected,
        // the selected figure is formatted with 3.
        if (e.SummaryProcess == CustomSummaryProcess.Finalize && Equals(e.Item, _totalSelectedSummaryItem))
        {
            e.TotalValue = AssociatedObject!.GetSelectedRowHandles().Length;
            e.TotalValueReady = true;
        }
    }
}
