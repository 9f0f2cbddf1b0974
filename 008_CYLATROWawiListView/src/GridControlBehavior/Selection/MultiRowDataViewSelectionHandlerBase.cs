/*
 * Keeps a DevExpress GridControl's multi-row selection and an ISelectionSynchronizer in step in
 * both directions. Requests raised by the synchronizer go through HandleSelectionRequest onto the
 * UI thread and into the grid. Grid SelectionChanged events go through
 * GetSelectedRowsFromGridAsync and end in SynchronizeWith. The constructor subscribes to
 * synchronizer requests and ItemsSource changes, but a derived constructor must call
 * RestoreSelectionChangedHandler before grid selection changes are listened to. Each Rx
 * subscription sits in a disposable field and is released by Dispose, and server-mode grids skip
 * handle-based mirroring.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Wawi.ListView.GridControlBehavior.Selection.Extensions;
using System.Collections.Generic;
namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

internal abstract class MultiRowDataViewSelectionHandlerBase : ISelectionHandler, IDisposable
{
    /// <summary>
    /// Each of these four fields holds one Rx subscription; disposing it detaches the matching
    /// event handler.
    /// </summary>
    private IDisposable? _itemSelectionRequest;
    private IDisposable? _selectionChangedHandler;
    private IDisposable? _itemsSourceChanged;
    private IDisposable? _itemsSourceCollectionChanged;

    /// <summary>
    /// Built from Application.Current.Dispatcher during construction, so an instance can only be
    /// created while a WPF Application exists.
    /// </summary>
    protected readonly SynchronizationContext
        UiSynchronizationContext = new DispatcherSynchronizationContext(Application.Current.Dispatcher);

    private readonly GridControlRowFinder
        _gridControlRowFinder = new();

    /// <summary>
    /// Serializes SynchronizeWith calls made from SyncronizeSelectedItems.
    /// </summary>
    private readonly object
        _selectSyncLock = new();

    protected MultiRowDataViewSelectionHandlerBase(GridControl gridControl, DataViewBase dataViewBase,
        ISelectionSynchronizer selectionSynchronizer)
    {
        // The properties are assigned before any subscription is made, because the handlers read
        // GridControl, DataViewBase and SelectionSynchronizer.
        GridControl = gridControl;
        DataViewBase = dataViewBase;
        SelectionSynchronizer = selectionSynchronizer;

        SubscribeForSelectionRequestFromDataContext(selectionSynchronizer);
        SubscribeForGridDataSourceEvents(gridControl);
    }

    private void UnsubscribeFromGridDataSourceEvents()
    {
        _itemsSourceChanged?.Dispose();
    }

    private void SubscribeForGridDataSourceEvents(GridControl gridControl)
    {
        UnsubscribeFromGridDataSourceEvents();

        _itemsSourceChanged =
            WhenGridControlItemsSourceChanged(gridControl)
                .Subscribe(HandleItemsSourceChanged);

        // Called once directly so the current ItemsSource is observed at once, not only after the
        // first ItemsSourceChanged event.
        HandleItemsSourceChanged(null);
    }

    /// <summary>
    /// Handles changes in the source data collection
    /// Subscribes/unsubscribes from collection change events when the source changes
    /// This allows us to reacta accordingly when items are added or removed (i.e. search by key value on a new collection)
    /// </summary>
    public void HandleItemsSourceChanged(object? args)
    {
        // Returns early when ItemsSource does not implement INotifyCollectionChanged, which
        // includes null, since there are no collection events to observe.
        if (GridControl.ItemsSource is not INotifyCollectionChanged newCollection)
        {
            return;
        }

        // The old collection subscription is disposed before the new one is made, so at most one
        // collection is observed at a time.
        _itemsSourceCollectionChanged?.Dispose();
        _itemsSourceCollectionChanged =
            WhenGridControlItemsSourceItemsChanged(newCollection)
                .Subscribe(HandleItemsInItemsSourceChanged);
    }

    /// <summary>
    /// Reacts when items are added or removed from the source data.
    /// If the ItemsSource changes entirely, the entire collection is updated (i.e. "clear" or "reset")
    /// </summary>
    private async void HandleItemsInItemsSourceChanged(
        System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        var gridControl = GridControl;

        // Server-mode grids are skipped, because handle-based reselection is not applied there.
        if (gridControl.IsServerMode())
        {
            return;
        }

        // Picks a nearby valid row as the anchor: the focused row, else the one above it, else the
        // one below it, else 0. Example: focused handle 5 is invalid after a removal and 4 is
        // valid, so 4 is used.
        var currentControllerRow = 0;

        if (gridControl.IsValidRowHandle(gridControl.View.FocusedRowHandle))
        {
            currentControllerRow = gridControl.View.FocusedRowHandle;
        }
        else if (gridControl.IsValidRowHandle(gridControl.View.FocusedRowHandle - 1))
        {
            currentControllerRow = gridControl.View.FocusedRowHandle - 1;
        }
        else if (gridControl.IsValidRowHandle(gridControl.View.FocusedRowHandle + 1))
        {
            currentControllerRow = gridControl.View.FocusedRowHandle + 1;
        }

        // The rows are read back from the grid relative to that anchor, then reapplied with the
        // anchor as the row to scroll to.
        var rowsToSelect =
            await _gridControlRowFinder.GetSelectedRowsFromGridAsync(gridControl, gridControl.View, currentControllerRow);
        SelectRowObjects(gridControl, rowsToSelect, currentControllerRow);
    }

    /// <summary>
    /// Called once to mirror the current custom selection into the GridControl.
    /// Attention:
    /// This logic is only applied if @IsServerMode is set to 'false' - index based selection via GridControl is impossible for server mode.
    /// Server mode shows always only a maximal amount of content, so mirroring the cstom selection is not an option here. 
    /// </summary>
    public virtual void ApplyInitialSelectionFromDataContext(
        GridControl gridControl,
        ISelectionSynchronizer selectionSynchronizer)
    {
        // The list is materialized once so the empty check and the row lookup use the same
        // snapshot.
        var objectsToSelect = selectionSynchronizer.SelectedObjects.ToList();
        if (!objectsToSelect.Any())
        {
            return;
        }

        if (!gridControl.IsServerMode())
        {
            var rowsToSelect = _gridControlRowFinder.FindRowHandlesForItems(gridControl, objectsToSelect);
            SelectByRowObjects(gridControl, rowsToSelect, 0);
        }
    }

    /// <summary>
    /// Called when the GridControl selection changes (user action).
    /// </summary>
    /// <remarks>
    /// We need to work this via async behavior that awaits the result to ensure selection works smoothly and does not jump into a very wrong selection state
    /// </remarks>
    protected virtual async void HandleGridControlSelectionChanged(GridSelectionChangedEventArgs e)
    {
        // The grid subscription is dropped while syncing, so selection changes made during the
        // sync are not handled as new user selections. It is re-subscribed after the await.
        DisableSelectionChangedHandler();
        // ConfigureAwait(true) keeps EnableSelectionChangedHandler on the UI thread, where it
        // subscribes to a GridControl event.
        await SynchronizeSelectedItemsWithDatacontextAsync(GridControl, e.ControllerRow)
            .ConfigureAwait(true);
        EnableSelectionChangedHandler();
    }

    /// <summary>
    /// Derived constructors call this to start listening to grid selection changes. It then
    /// reconciles whatever happened before the subscription existed.
    /// </summary>
    protected void RestoreSelectionChangedHandler()
    {
        EnableSelectionChangedHandler();
        ReSynchronize();
    }

    private void EnableSelectionChangedHandler()
    {
        // Disposes any earlier subscription first, so repeated calls never attach the handler
        // twice.
        DisableSelectionChangedHandler();

        _selectionChangedHandler =
            WhenGridControlSelectionChanged()
                .Subscribe(HandleGridControlSelectionChanged);
    }

    private void DisableSelectionChangedHandler()
    {
        _selectionChangedHandler?.Dispose();
    }

    protected void ReSynchronize()
    {
        // When requests are queued, only the last one is applied. The queue is cleared before it
        // is handled, so requests raised while it is handled are not dropped with the old ones.
        var unprocessedSelectionRequests = SelectionSynchronizer.GetUnhandledSelectionRequests();

        if (unprocessedSelectionRequests.Any())
        {
            var lastSelectionRequest = unprocessedSelectionRequests.LastOrDefault();

            SelectionSynchronizer.ClearUnhandledQueue();

            HandleSelectionRequest(lastSelectionRequest);
        }
        else if (!GridControl.IsServerMode())
        {
            // With no pending requests, the grid's current selection becomes the source of truth.
            // A null SelectedItems is pushed as an empty list.
            if (GridControl.SelectedItems is not null)
            {
                SelectionSynchronizer.SynchronizeWith(GridControl.SelectedItems.OfType<object>().ToList());
            }
            else
            {
                SelectionSynchronizer.SynchronizeWith(new List<object>());
            }
        }
    }

    private void SubscribeForSelectionRequestFromDataContext(ISelectionSynchronizer selectionSynchronizer)
    {
        UnsubscribeSelectionRequestFromDataContext();

        _itemSelectionRequest =
            WhenSelectionSyncronizerItemSelectionRequested(selectionSynchronizer)
                .Subscribe(HandleSelectionRequest);
    }

    private void UnsubscribeSelectionRequestFromDataContext()
    {
        _itemSelectionRequest?.Dispose();
    }

    private IObservable<System.Collections.Specialized.NotifyCollectionChangedEventArgs>
        WhenGridControlItemsSourceItemsChanged(System.Collections.Specialized.INotifyCollectionChanged itemssource)
    {
        // FromEventPattern attaches the CollectionChanged handler on Subscribe and removes it when
        // the subscription is disposed.
        return Observable.FromEventPattern<NotifyCollectionChangedEventHandler, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(
                h => itemssource.CollectionChanged += h,
                h => itemssource.CollectionChanged -= h)
            .Select(x => x.EventArgs);
    }

    private IObservable<object>
        WhenGridControlItemsSourceChanged(GridControl gridControl)
    {
        // Emits the raw event pattern, not its args; HandleItemsSourceChanged ignores its argument
        // and rereads GridControl.ItemsSource.
        return Observable.FromEventPattern<ItemsSourceChangedEventHandler, ItemsSourceChangedEventArgs>(
                h => gridControl.ItemsSourceChanged += h,
                h => gridControl.ItemsSourceChanged -= h);
    }

    private IObservable<ItemSelectionRequestEventArgs>
        WhenSelectionSyncronizerItemSelectionRequested(
            ISelectionSynchronizer selectionSynchronizer)
    {
        return Observable.FromEventPattern<ItemSelectionRequestEventArgs>(
                h => selectionSynchronizer.RequestChangeItemSelection += h,
                h => selectionSynchronizer.RequestChangeItemSelection -= h)
            .Select(x => x.EventArgs);
    }

    protected IObservable<GridSelectionChangedEventArgs>
        WhenGridControlSelectionChanged()
    {
        return Observable.FromEventPattern<GridSelectionChangedEventHandler, GridSelectionChangedEventArgs>(
                h => GridControl.SelectionChanged += h,
                h => GridControl.SelectionChanged -= h)
            .Select(x => x.EventArgs);
    }

    /// <summary>
    /// This method expects that all visible rows are in single selection mode in the GridControl.
    /// It will sync selection and row data context into the <see cref="ISelectionSynchronizer" />
    /// </summary>
    protected async Task SynchronizeSelectedItemsWithDatacontextAsync(GridControl gridControl, int controllerRow)
    {
        // Reads the rows selected in the grid around controllerRow and pushes their objects into
        // the synchronizer.
        var dataViewBase = DataViewBase;

        var rowsToSelect = await _gridControlRowFinder.GetSelectedRowsFromGridAsync(gridControl, dataViewBase, controllerRow);
        SyncronizeSelectedItems(rowsToSelect);

        // In server mode the found row objects are also added to the grid's SelectedItems.
        if (gridControl.IsServerMode())
        {
            AddItemsInGridControlSelectedItems(gridControl, rowsToSelect);
        }
    }

    private void AddItemsInGridControlSelectedItems(GridControl gridControl,
        IReadOnlyDictionary<int, object> rowsToSelect)
    {
        // Adds only objects not already in SelectedItems, so running it twice creates no
        // duplicates.
        rowsToSelect.Values.ForEach(row =>
        {
            if (!gridControl.SelectedItems.Contains(row))
            {
                gridControl.SelectedItems.Add(row);
            }
        });
    }

    private void SyncronizeSelectedItems(
        IReadOnlyDictionary<int, object> rowsToSelect)
    {
        lock (_selectSyncLock)
        {
            SelectionSynchronizer.SynchronizeWith(rowsToSelect.Values.ToList());
        }
    }

    protected virtual void SelectFirst(GridControl gridControl)
    {
        // Moves focus to the first row, then makes that focused row the only selection. SelectLast
        // does the same with the last row.
        gridControl.View.MoveFirstRow();
        SelectFocusedItemInGridControl(gridControl);
    }

    protected virtual void SelectAll(GridControl gridControl)
    {
        gridControl.SelectAll();
    }

    protected virtual void SelectLast(GridControl gridControl)
    {
        gridControl.View.MoveLastRow();
        SelectFocusedItemInGridControl(gridControl);
    }

    /// <summary>
    /// Handles an explicit selection request (e.g. by ID or selection method).
    /// </summary>
    protected virtual void HandleSelectionRequest(ItemSelectionRequestEventArgs selectionRequest)
    {
        // All branches run through ExecuteAction.OnUIThread because they touch the grid.
        // Exceptions thrown here are raised inside that UI action.
        ExecuteAction.OnUIThread(() =>
        {
            var gridControl = GridControl;
            switch (selectionRequest.SelectionMethod)
            {
                case SelectionMethod.Specific:
                {
                    // With an IdFieldName, the row is found by field value, and a null FieldValue
                    // throws ArgumentException. Without one, InvolvedItems are matched to row
                    // handles, and only in client mode.
                    if (!string.IsNullOrWhiteSpace(selectionRequest.IdFieldName))
                    {   
                        if (selectionRequest.FieldValue is null)
                        {
                            throw new ArgumentException();
                        }
                        
                        SelectByVisibleFieldValueAsync(selectionRequest.IdFieldName, selectionRequest.FieldValue)
                            .ConfigureAwait(false);
                    }
                    else
                    {
                        if (!gridControl.IsServerMode())
                        {
                            var itemsToSelect = selectionRequest.InvolvedItems.ToList();
                            var rowsToSelect = _gridControlRowFinder.FindRowHandlesForItems(gridControl, itemsToSelect);
                            if (rowsToSelect.Any())
                            {
                                SelectByRowObjects(gridControl, rowsToSelect, 0);
                            }
                        }
                    }

                    break;
                }
                case SelectionMethod.First:
                    SelectFirst(gridControl);
                    break;
                case SelectionMethod.Last:
                    SelectLast(gridControl);
                    break;
                case SelectionMethod.All:
                    SelectAll(gridControl);
                    break;
                case SelectionMethod.None:
                    UnselectAllItems(gridControl);
                    break;
                default:
                    // Any SelectionMethod not listed above throws.
                    throw new ArgumentOutOfRangeException();
            }
        });
    }

    protected void SelectByRowObjects(GridControl gridControl,
        IReadOnlyDictionary<int, object> rowObjects, int rowToFocus)
    {
        // Picks the row to scroll to. A positive rowToFocus wins; otherwise the last entry's key
        // is used if any key is non-negative; otherwise the focused row is kept. Example:
        // rowToFocus 0 with keys {3, 7} gives 7, so 0 can never be forced here.
        var rowToMoveTo = rowToFocus > 0
            ? rowToFocus
            : rowObjects.Any(x => x.Key >= 0)
                ? rowObjects.Last().Key
                : gridControl.View.FocusedRowHandle;

        SelectRowObjects(gridControl, rowObjects, rowToMoveTo);
    }

    protected void SelectRowObjects(GridControl gridControl,
        IReadOnlyDictionary<int, object> rowObjects, int rowHandleToMoveTo)
    {
        CodeGuard.ArgumentNotNull(rowObjects, nameof(rowObjects));

        // Skips an empty set, and a set already matching the grid's selection, so unchanged
        // requests do not reset focus or scroll.
        if (rowObjects.Any() && AreRowObjectsAndSelectedItemsDifferent(rowObjects, gridControl))
        {
            SelectItemsInGridControl(gridControl, rowObjects, rowHandleToMoveTo);
        }
    }

    private void SelectFocusedItemInGridControl(GridControl gridControl)
    {
        // An empty dictionary is passed when nothing is focused, which clears the selection.
        var selectedRow = new Dictionary<int, object>();
        var row = DataViewBase.FocusedRowData?.Row;
        if (row is not null)
        {
            selectedRow.Add(DataViewBase.FocusedRowHandle, row);
        }

        SelectItemsInGridControl(gridControl, selectedRow, DataViewBase.FocusedRowHandle);
    }

    private void SelectItemsInGridControl(GridControl gridControl,
        IReadOnlyDictionary<int, object> rowObjects, int rowHandleToMoveTo)
    {
        // Clearing and reselecting happen inside BeginSelection/EndSelection so they count as one
        // selection change.
        gridControl.BeginSelection();
        gridControl.SelectedItems.Clear();
        // Selects by handle first, then adds any row object still missing from SelectedItems.
        rowObjects.Keys.ForEach(gridControl.SelectItem);

        AddItemsInGridControlSelectedItems(gridControl, rowObjects);

        gridControl.EndSelection();

        // Scrolling only happens for a valid handle, so a negative or stale handle leaves the view
        // where it is.
        if (gridControl.IsValidRowHandle(rowHandleToMoveTo))
        {
            BringSingleRowIntoView(gridControl, rowHandleToMoveTo);
        }
    }

    protected virtual void BringSingleRowIntoView(GridControl gridControl, int rowHandleToMoveTo)
    {
        // The visible index is read before scrolling because MoveFocusedRow takes a visible index,
        // not a row handle.
        var visibleIndex = gridControl.GetRowVisibleIndexByHandle(rowHandleToMoveTo);
        DataViewBase.ScrollIntoView(rowHandleToMoveTo);
        DataViewBase.MoveFocusedRow(visibleIndex);
    }

    private static bool AreRowObjectsAndSelectedItemsDifferent(
        IReadOnlyDictionary<int, object> rowObjects, GridControl gridControl)
    {
        // The comparison is order-sensitive. Example: the grid holds [A, B] and the request is [B,
        // A], so the rows count as different and are reselected.
        return !gridControl.SelectedItems.OfType<object>().ToArray().SequenceEqual(rowObjects.Values);
    }

    protected async Task SelectByVisibleFieldValueAsync(string idFieldName, object fieldValue)
    {
        var gridControl = GridControl;
        // Clears the selection first, so a search that finds no valid row leaves nothing selected.
        UnselectAllItems(gridControl);
        // ConfigureAwait(true) resumes on the UI context, where the grid is touched afterwards.
        var selectedRow =
            await _gridControlRowFinder.FindRowByVisibleFieldValueAsync(gridControl, idFieldName, fieldValue)
                .ConfigureAwait(true);

        if (GridControl.IsValidRowHandle(selectedRow.RowHandle))
        {
            SelectRowObjects(gridControl, new Dictionary<int, object> { { selectedRow.RowHandle, selectedRow.RowObject } }, selectedRow.RowHandle);
        }
    }

    protected void UnselectAllItems(GridControl gridControl)
    {
        gridControl.BeginSelection();
        // Setting CurrentItem to null clears the focused item as well as the selection.
        gridControl.CurrentItem = null;
        gridControl.UnselectAll();
        gridControl.EndSelection();
    }

    public virtual void Dispose()
    {
        _itemSelectionRequest?.Dispose();
        _selectionChangedHandler?.Dispose();
        _itemsSourceChanged?.Dispose();
        _itemsSourceCollectionChanged?.Dispose();
    }

    protected GridControl
        GridControl { get; }

    protected DataViewBase
        DataViewBase { get; }

    protected ISelectionSynchronizer
        SelectionSynchronizer { get; }

}
