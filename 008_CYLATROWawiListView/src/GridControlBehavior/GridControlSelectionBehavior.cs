/*
 * Keeps a DevExpress GridControl's selection and a list view model's selection synchronizer in
 * step, in both directions. When a data context attaches, the behavior weakly subscribes to the
 * synchronizer's selection requests and the model's refresh requests. It then picks a single- or
 * multi-selection handler from the grid's SelectionMode, pushes the synchronizer's current and
 * selected objects into the grid, and reports the grid's resulting selection back. While the
 * control is attached, Rx subscriptions listen to CurrentItemChanged (SelectionMode None) or
 * SelectionChanged (other modes). Each of those events resolves row handles to rows
 * asynchronously, writes the rows into the grid and hands them to the synchronizer. Data refreshes
 * clear the grid selection, and the grid's async operation start and completion are forwarded to
 * the model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.Data.TreeList;
using DevExpress.Xpf.Grid;
using JetBrains.Annotations;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Contracts.Selection;
using CYLATRO.Wawi.ListView.Presentation;
using CYLATRO.Wawi.Style.Behaviors;
using CYLATRO.Wawi.Style.Resources;

namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    internal sealed class GridControlSelectionBehavior :
        BehaviorWithDataContextBase<GridControl, IListViewModel>
    {
        /// <summary>
        /// Set by InitializeGridSelectionHandler when the data context attaches and on every
        /// SelectionMode change; all selection requests from the synchronizer are delegated to it,
        /// so it must be set before the first request is handled.
        /// </summary>
        private IGridSelectionHandler _gridSelectionHandler;
        /// <summary>
        /// Active only while SelectionMode is not None; disposed on unsubscribe but not cleared,
        /// and replaced by the next subscribe call.
        /// </summary>
        private IDisposable _selectionSubscription;
        /// <summary>
        /// Active only while SelectionMode is None; the counterpart of _selectionSubscription, and
        /// the two are never created together by SubscribeForEvents.
        /// </summary>
        private IDisposable _currentItemChangedSubscription;
        /// <summary>
        /// Clears the grid selection after each DataController refresh; recreated by
        /// InitGridRefreshedSubscription and disposed in UnsubscribeFromEvents.
        /// </summary>
        private IDisposable _refreshSubscription;

        /// <summary>
        /// Returns the row handle that DevExpress finds for the given field value, searching
        /// asynchronously.
        /// </summary>
        internal async Task<int> GetRowHandleByFieldValueAsync(string idFieldName, object fieldValue)
        {
            return await AssociatedObject.FindRowByValueAsync(idFieldName, fieldValue);
        }

        /// <summary>
        /// Does nothing when the data context is not an IListViewModel.
        /// </summary>
        private void OnAsyncOperationStarted([NotNull] object sender, RoutedEventArgs e)
        {
            if (AssociatedDataContext is IListViewModel listViewModel) {
                listViewModel.NotifyAsyncOperationStarted();
            }
        }

        private void OnAsyncOperationCompleted([NotNull] object sender, RoutedEventArgs e)
        {
            if (AssociatedDataContext is IListViewModel listViewModel) {
                listViewModel.NotifyAsyncOperationCompleted();
            }
        }

        /// <summary>
        /// Server mode is rejected because neither lookup can search rows that are not loaded; tree
        /// views resolve contents through their nodes, and every other view scans row handles
        /// linearly.
        /// </summary>
        internal HashSet<int> GetRowHandlesForRowContents([NotNull] IList<object> rowContents, [NotNull] GridControl gridControl)
        {
            if (IsServerMode(gridControl)) {
                throw new NotSupportedException(Strings.Get.ListView_ListView_GetSelectedRowHandles_ServerModeException_Message);
            }

            if (gridControl.View is TreeListView treeListView) {
                return GetRowHandlesForTreeContents(rowContents, treeListView);
            }
            else {
                return GetRowHandlesForFlatContents(rowContents, gridControl);
            }
        }

        private HashSet<int> GetRowHandlesForFlatContents(
            [NotNull] IList<object> rowContents,
            [NotNull] GridControl grid)
        {
            // Null contents are dropped because they cannot be dictionary keys; duplicate non-null
            // contents make ToDictionary throw ArgumentException.
            var rowsToWatch = rowContents.Where(x => x != null).ToList();
            var handleMap = rowsToWatch.ToDictionary(key => key, _ => int.MinValue);
            // Scans handles from 0 upward and stops at the first invalid handle or once every
            // content is matched. For example, contents {A, B} against rows 0:X, 1:B, 2:A stop
            // after handle 2 with result {1, 2}.
            for (int rowHandle = 0,
                 handlesToMatch = rowsToWatch.Count();
                 grid.IsValidRowHandle(rowHandle) && handlesToMatch > 0;
                 ++rowHandle)
            {
                var capturedRowHandle = rowHandle;
                var row = grid.GetRow(rowHandle);
                if(row != null && handleMap.ContainsKey(row)){ 
                    handleMap[row] = capturedRowHandle;
                    handlesToMatch--;
                }
            }

            // Contents that were never matched still hold int.MinValue and are filtered out here,
            // so the set can be smaller than the input.
            return new HashSet<int>(from entry in handleMap where entry.Value >= 0 select entry.Value);
        }

        /// <summary>
        /// Contents without a node map to -1 and are dropped, and duplicate handles collapse in the
        /// set.
        /// </summary>
        private static HashSet<int> GetRowHandlesForTreeContents(
            [NotNull] IList<object> rowContents,
            [NotNull] TreeListView view)
        {
            return new HashSet<int>(rowContents
                .Select(x =>
                {
                    var node = view.GetNodeByContent(x);
                    if (node != null) {
                        return node.RowHandle;
                    }

                    return -1;
                })
                .Where(handle => handle > -1));
        }

        /// <summary>
        /// Begin/EndSelection batch the change, so the whole select-all is applied as one selection
        /// update.
        /// </summary>
        internal void SelectAll([NotNull] GridControl gridControl)
        {
            gridControl.BeginSelection();
            gridControl.SelectAll();
            gridControl.EndSelection();
        }

        /// <summary>
        /// The result is read after ExecuteAction.OnUIThread returns; it stays the empty array
        /// unless the action has run by then.
        /// </summary>
        internal int[] SelectByRowHandles([NotNull] ISet<int> rowHandles)
        {
            var selectedHandles = new int[0];
            ExecuteAction.OnUIThread(() =>
            {
                selectedHandles = SelectRangeAndLeaveIt(AssociatedObject, rowHandles);
            });

            return selectedHandles;
        }

        /// <summary>
        /// When SelectedItems is null, the grid is left untouched and only its current handles are
        /// returned. Otherwise the selection is replaced by rowHandles and focus moves to the first
        /// handle the set enumerates, or to handle 0 for an empty set.
        /// </summary>
        private int[] SelectRangeAndLeaveIt(
            [NotNull] GridControl gridControl,
            [NotNull] ISet<int> rowHandles)
        {
            if (gridControl.SelectedItems != null)
            {
                gridControl.BeginSelection();
                gridControl.UnselectAll();
                rowHandles.ForEach(gridControl.SelectItem);
                gridControl.EndSelection();

                // HashSet enumeration order decides which handle gets focus when several are
                // selected, so it need not be the lowest one.
                FocusAndMakeVisibleAfterSelect(rowHandles.Any() ? rowHandles.First() : 0);

                return gridControl.GetSelectedRowHandles();
            }

            return gridControl.GetSelectedRowHandles();
        }

        /// <summary>
        /// The view first moves focus to its first row, and that focused handle then becomes the
        /// only selected row. SelectByRowHandles runs inside this outer Begin/EndSelection pair.
        /// </summary>
        internal void SelectFirst([NotNull] GridControl gridControl)
        {
            gridControl.BeginSelection();
            gridControl.View.MoveFirstRow();
            var firstRowHandle = gridControl.View.FocusedRowHandle;
            SelectByRowHandles(new HashSet<int>() { firstRowHandle });
            gridControl.EndSelection();
        }

        /// <summary>
        /// Mirrors SelectFirst, using the focused handle after MoveLastRow.
        /// </summary>
        internal void SelectLast([NotNull] GridControl gridControl)
        {
            gridControl.BeginSelection();
            gridControl.View.MoveLastRow();
            var lastRowHandle = gridControl.View.FocusedRowHandle;
            SelectByRowHandles(new HashSet<int>() { lastRowHandle });
            gridControl.EndSelection();
        }

        /// <summary>
        /// Moves the focused row to int.MinValue before clearing, so the selection is emptied and
        /// focus is moved off the current row.
        /// </summary>
        internal void UnSelectAll([NotNull] GridControl gridControl)
        {
            gridControl.BeginSelection();
            gridControl.View.MoveFocusedRow(int.MinValue);
            gridControl.UnselectAll();
            gridControl.EndSelection();
        }

        /// <summary>
        /// Runs on the UI thread; returns without change when the grid or its SelectedItems is
        /// null, and removes only the listed handles, leaving others selected.
        /// </summary>
        internal void UnselectByRowHandles([NotNull] ISet<int> rowHandles, [NotNull] GridControl gridControl)
        {
            ExecuteAction.OnUIThread(() =>
            {
                if (gridControl?.SelectedItems == null)
                {
                    return;
                }

                gridControl.BeginSelection();
                rowHandles.ForEach(gridControl.UnselectItem);
                gridControl.EndSelection();
            });
        }

        /// <summary>
        /// The order matters. The handler must exist before SynchronizeSelectionAndAttachedGrid
        /// uses it, and the grid's selection is read only after the synchronizer's state has been
        /// applied to it.
        /// </summary>
        protected override void OnDataContextAttached([NotNull] IListViewModel attachedContext)
        {
            if (attachedContext is null)
                return;

            var selectionSynchronizer = attachedContext.SelectionSynchronizerBase;
            WeakEventManager<
                ISelectionSynchronizer,
                ItemSelectionRequestEventArgs>
                .AddHandler(selectionSynchronizer, nameof(ISelectionSynchronizer.SelectionRequest),
                    IListViewModel_SelectionRequest);
            WeakEventManager<IListViewModel, EventArgs>
                .AddHandler(attachedContext, nameof(IListViewModel.RefreshRequest),
                    RefreshControl);
            InitializeGridSelectionHandler(AssociatedObject.SelectionMode);
            SynchronizeSelectionAndAttachedGrid(selectionSynchronizer, AssociatedObject);
            // An empty array is sent when SelectedItems is null, so the synchronizer is still
            // updated.
            var selectedObjects = AssociatedObject.SelectedItems?.OfType<object>().ToArray() ?? new object[0];
            SynchronizeSelectionAndSender(selectionSynchronizer, selectedObjects);
        }

        /// <summary>
        /// Every refresh request from the model resets the selection to the first row, on the UI
        /// thread.
        /// </summary>
        private void RefreshControl(object sender, EventArgs e)
        {
            ExecuteAction.OnUIThread(() => SelectFirst(AssociatedObject));
        }

        /// <summary>
        /// Both requests use SelectionMethod.Set. The selected-objects request is sent after the
        /// current-object one, and it is skipped when the synchronizer has no selected objects.
        /// </summary>
        private void SynchronizeSelectionAndAttachedGrid(
            ISelectionSynchronizer selectionSynchronizer, GridControl gridControl)
        {
            if (selectionSynchronizer.CurrentObject != null) {
                _gridSelectionHandler.HandleSelectionRequest(
                    new ItemSelectionRequestEventArgs(SelectionMethod.Set, ((object)selectionSynchronizer.CurrentObject).Yield()),
                    gridControl);
            }

            if (selectionSynchronizer.SelectedObjects != null
                && selectionSynchronizer.SelectedObjects.Any()) {
                _gridSelectionHandler.HandleSelectionRequest(
                    new ItemSelectionRequestEventArgs(SelectionMethod.Set, selectionSynchronizer.SelectedObjects.ToList()),
                    gridControl);
            }
        }

        /// <summary>
        /// Removes exactly the two handlers added in OnDataContextAttached; grid-side subscriptions
        /// are released in UnsubscribeFromEvents instead.
        /// </summary>
        protected override void OnDataContextDetached([NotNull] IListViewModel detachedContext)
        {            
            if (detachedContext is null)
                return;

            WeakEventManager<
                ISelectionSynchronizer,
                ItemSelectionRequestEventArgs>
                .RemoveHandler(detachedContext.SelectionSynchronizerBase,
                    nameof(ISelectionSynchronizer.SelectionRequest),
                    IListViewModel_SelectionRequest);
            WeakEventManager<IListViewModel, EventArgs>
                .RemoveHandler(detachedContext, nameof(IListViewModel.RefreshRequest), RefreshControl);
        }

        /// <summary>
        /// Picks the subscription matching the grid's current SelectionMode. A later SelectionMode
        /// change goes through OnSelectionModeChanged, which only swaps the selection handler.
        /// </summary>
        protected override void SubscribeForEvents([NotNull] GridControl control)
        {
            base.SubscribeForEvents(control);

            if (control.View != null) {
                control.View.ShowSelectionRectangle = false;
            }

            // None means single selection tracked through CurrentItemChanged; Row and Cell track
            // SelectionChanged.
            if (control.SelectionMode == MultiSelectMode.None)
            {
                UnsubscribeMultiSelectModeSubscriptions();
                SubscribeSingleSelectModeSubscriptions();
            }
            else
            {
                UnsubscribeSingleSelectModeSubscriptions();
                SubscribeMultiModeSelectSubscriptions();
            }

            WeakEventManager<GridControl, PropertyChangedEventArgs>.AddHandler(control,
                nameof(GridControl.SelectionMode), OnSelectionModeChanged);
            InitGridRefreshedSubscription();

            control.AsyncOperationCompleted += OnAsyncOperationCompleted;
            control.AsyncOperationStarted += OnAsyncOperationStarted;
        }

        /// <summary>
        /// Disposes any previous subscription first. A new one is made only if the grid has a
        /// DataController at this point, and each Refreshed event queues UnselectAll on the UI
        /// thread.
        /// </summary>
        private void InitGridRefreshedSubscription()
        {
            UnsubscribeGridRefreshedSubscription();
            
            if (AssociatedObject.DataController != null)
            {                
                _refreshSubscription = WhenGridControlDataRefreshed
                    .Subscribe(args =>
                {
                    if (AssociatedObject != null)
                    {
                        ExecuteAction.BeginOnUIThread(() => { this.AssociatedObject?.UnselectAll(); });
                    }
                });
            }
        }

        private void UnsubscribeGridRefreshedSubscription()
        {
            _refreshSubscription?.Dispose();
        }

        /// <summary>
        /// Each property access builds a new observable; the Refreshed handler is attached only
        /// when it is subscribed and detached when that subscription is disposed.
        /// </summary>
        [NotNull]
        private IObservable<EventArgs> WhenGridControlDataRefreshed =>
            Observable.FromEventPattern<EventHandler, EventArgs>(
                    d => this.AssociatedObject.DataController.Refreshed += d,
                    d => this.AssociatedObject.DataController.Refreshed -= d)
                .Select(x => x.EventArgs);

        [NotNull]
        private IObservable<CurrentItemChangedEventArgs> WhenGridControlCurrentItemChanged =>
            Observable.FromEventPattern<CurrentItemChangedEventHandler, CurrentItemChangedEventArgs>(
                    d => AssociatedObject.CurrentItemChanged += d,
                    d => AssociatedObject.CurrentItemChanged -= d)
                .Select(x => x.EventArgs);

        [NotNull]
        private IObservable<GridSelectionChangedEventArgs> WhenGridControlSelectionChanged =>
            Observable.FromEventPattern<GridSelectionChangedEventHandler, GridSelectionChangedEventArgs>(
                    d => this.AssociatedObject.SelectionChanged += d,
                    d => this.AssociatedObject.SelectionChanged -= d)
                .Select(x => x.EventArgs);

        /// <summary>
        /// Disposing first prevents a second CurrentItemChanged handler when this runs again.
        /// </summary>
        private void SubscribeSingleSelectModeSubscriptions()
        {
            UnsubscribeSingleSelectModeSubscriptions();
            _currentItemChangedSubscription = WhenGridControlCurrentItemChanged
                .Subscribe(args => OnGridControlCurrentItemChanged(args));
        }

        /// <summary>
        /// Disposing first prevents a second SelectionChanged handler when this runs again.
        /// </summary>
        private void SubscribeMultiModeSelectSubscriptions()
        {
            UnsubscribeMultiSelectModeSubscriptions();
            _selectionSubscription = WhenGridControlSelectionChanged
                .Subscribe(e => SelectionMultiModeChanged(e));
        }

        /// <summary>
        /// Undoes everything SubscribeForEvents set up, disposing both mode subscriptions since
        /// either may be active.
        /// </summary>
        protected override void UnsubscribeFromEvents([NotNull] GridControl control)
        {
            base.UnsubscribeFromEvents(control);
            UnsubscribeSingleSelectModeSubscriptions();
            UnsubscribeMultiSelectModeSubscriptions();
            UnsubscribeGridRefreshedSubscription();
            WeakEventManager<GridControl, PropertyChangedEventArgs>.RemoveHandler(control,
                nameof(GridControl.SelectionMode), OnSelectionModeChanged);
            control.AsyncOperationCompleted -= OnAsyncOperationCompleted;
            control.AsyncOperationStarted -= OnAsyncOperationStarted;
        }

        private void UnsubscribeSingleSelectModeSubscriptions()
        {
            _currentItemChangedSubscription?.Dispose();
        }

        private void UnsubscribeMultiSelectModeSubscriptions()
        {
            _selectionSubscription?.Dispose();
        }

        /// <summary>
        /// None gives single selection, while Row and Cell share the multi-selection handler; any
        /// other mode throws NotSupportedException.
        /// </summary>
        private void InitializeGridSelectionHandler(MultiSelectMode multiSelectMode)
        {
            switch (multiSelectMode)
            {
                case MultiSelectMode.None:
                    _gridSelectionHandler = new SingleSelectionHandler(this);
                    break;
                case MultiSelectMode.Row:
                case MultiSelectMode.Cell:
                    _gridSelectionHandler = new MultiSelectionHandler(this);
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Only table, tree and card views get focus and scrolling; other view types are left as
        /// they are.
        /// </summary>
        private void FocusAndMakeVisibleAfterSelect(int rowHandle)
        {
            // Set focus
            if (this.AssociatedObject.View is TableView tableView) {
                tableView.FocusedRowHandle = rowHandle;
                tableView.ScrollIntoView(rowHandle);
            }
            else if (this.AssociatedObject.View is TreeListView treeView) {
                // Ancestors are expanded first so the node is reachable before it is focused and
                // scrolled to.
                ExpandStandardTree(rowHandle, treeView);

                treeView.FocusedRowHandle = rowHandle;
                // for the right visuals
                treeView.ScrollIntoView(rowHandle);
            }
            else if (this.AssociatedObject.View is CardView cardView) {
                cardView.FocusedRowHandle = rowHandle;
                cardView.ScrollIntoView(rowHandle);
            }
        }

        /// <summary>
        /// Recurses up to the root before setting IsExpanded, so expansion runs top-down. For a
        /// grandchild, the root is expanded first, then the parent, then the node itself; an
        /// unknown handle does nothing.
        /// </summary>
        private void ExpandStandardTree(int rowHandle, TreeListView treeView)
        {
            var node = treeView.GetNodeByRowHandle(rowHandle);
            if (node != null) {
                var parent = node.ParentNode;
                if (parent != null) {
                    ExpandStandardTree(parent.RowHandle, treeView);
                }

                node.IsExpanded = true;
            }
        }

        /// <summary>
        /// Async-mode placeholders and thread-safe proxies are unwrapped to the underlying row; any
        /// other row is returned as is.
        /// </summary>
        private static object ExtractOriginalRow(object gridRow)
        {
            if (gridRow is NotLoadedObject || gridRow is ReadonlyThreadSafeProxyForObjectFromAnotherThread) {
                return ReadonlyThreadSafeProxyForObjectFromAnotherThread.ExtractOriginalRow(gridRow);
            }
            
            return gridRow;
        }

        /// <summary>
        /// Yields null when no row is found for the handle.
        /// </summary>
        private async Task<object> GetRowByRowHandleAsync(int rowHandle, GridControl gridControl)
        {
            return (await GetViewModelRowsAsync(rowHandle.YieldToArray(), gridControl)).FirstOrDefault();
        }
        
        /// <summary>
        /// Handles are read one at a time in set order, and the synchronous GetRow is used when
        /// GetRowAsync returns null. Handles with no row are skipped, so the list can be shorter
        /// than the set.
        /// </summary>
        internal async Task<IReadOnlyList<object>> GetRowsByRowHandles([NotNull] GridControl gridControl, [NotNull] ISet<int> rowHandlesFromGrid)
        {
            var rowsFromGrid = new List<object>();

            foreach (var rowHandle in rowHandlesFromGrid)
            {
                var row = await gridControl.GetRowAsync(rowHandle);
                if (row == null)
                {
                    row = gridControl.GetRow(rowHandle);
                }

                if (row != null)
                {
                    rowsFromGrid.Add(row);
                }
                // In server mode, loading is requested for rows not yet loaded. The request comes
                // after the read and its callback does nothing, so this call does not add the row
                // to the result.
                if (gridControl.DataController != null
                    && gridControl.DataController.IsServerMode
                    && !gridControl.DataController.IsRowLoaded(rowHandle))
                {
                    gridControl.DataController.EnsureRowLoaded(rowHandle, delegate { });
                }
            }

            return rowsFromGrid;
        }

        internal static bool IsServerMode([NotNull] GridControl gridControl)
        {
            return gridControl.DataController != null && gridControl.DataController.IsServerMode;
        }

        internal async Task<IReadOnlyList<object>> GetRowsByRowHandlesAsync(GridControl gridControl, ISet<int> rowHandlesFromGrid)
        {
            return await this.GetRowsByRowHandles(gridControl, rowHandlesFromGrid);
        }
        
        /// <summary>
        /// A null or empty input gives an empty array; otherwise each row is unwrapped by
        /// ExtractOriginalRow.
        /// </summary>
        private IList<object> CastGridRowsToViewModelTypes(IReadOnlyList<object> gridRows)
        {
            var rows = gridRows != null ? gridRows.ToList() : new List<object>();
            
            if (!rows.Any())
            {
                return new object[0];
            }
            
            // ReSharper disable once StyleCop.SA1101
            return rows.Select(ExtractOriginalRow).ToList();
        }

        /// <summary>
        /// Passes Refresh with int.MinValue, which is not a valid handle, so the lookup uses the
        /// selected handles, then the focused row.
        /// </summary>
        private async void OnGridControlCurrentItemChanged(
            [NotNull] CurrentItemChangedEventArgs e)
        {
            await SelectRowByControllerRowAsync(CollectionChangeAction.Refresh, int.MinValue);
        }

        private void OnSelectionModeChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs e)
        {
            if (nameof(GridControl.SelectionMode) == e.PropertyName) {
                InitializeGridSelectionHandler(AssociatedObject.SelectionMode);
            }
        }

        private async void SelectionMultiModeChanged([NotNull] GridSelectionChangedEventArgs e)
        {
            var action = e.Action;
            var controllerRow = e.ControllerRow;
            await SelectRowByControllerRowAsync(action, controllerRow).ConfigureAwait(false);
        }

        /// <summary>
        /// The DataContext must be a ListViewModelBase, or the direct cast throws. A grid hosted in
        /// a parent grid's detail descriptor counts as master-detail, and the parent's focused
        /// detail grid is then used as the exposed grid.
        /// </summary>
        private async Task SelectRowByControllerRowAsync(
            CollectionChangeAction action,
            int controllerRow)
        {
            var gridControl = (GridControl) AssociatedObject;
            var viewModel = (ListViewModelBase)AssociatedObject.DataContext;
            var parentGrid = (gridControl.Parent as DetailDescriptorBase)?.Parent as GridControl;
            var isMasterDetailMode = parentGrid != null;
            var exposedGrid = (parentGrid?.View?.FocusedView?.DataControl as GridControl) ?? gridControl;
            if (gridControl.View == null || gridControl.SelectedItems == null || viewModel == null)
            {
                return;
            }

            // Distinct uses the rows' own equality, so the same object picked up twice is kept
            // once.
            var newSelectedRows = (await GetSelectedRowsAsync(action, controllerRow, isMasterDetailMode, exposedGrid, gridControl)).Distinct().ToList();
            // In master-detail mode the rows are written into the exposed detail grid rather than
            // this grid.
            SelectItemsInGrid(isMasterDetailMode ? exposedGrid : gridControl, newSelectedRows);

            SynchronizeSelectionAndSender(viewModel.SelectionSynchronizerBase, newSelectedRows);
        }

        /// <summary>
        /// Clearing and re-adding inside Begin/EndSelection applies the replacement as one
        /// selection update.
        /// </summary>
        private void SelectItemsInGrid(GridControl gridControl, IEnumerable<object> rows)
        {
            gridControl.BeginSelection();
            gridControl.SelectedItems.Clear();
            rows.ForEach(item => gridControl.SelectedItems.Add(item));
            gridControl.EndSelection();
        }

        /// <summary>
        /// Requests can arrive from any thread, so they are marshalled to the UI thread before the
        /// current handler applies them to the grid.
        /// </summary>
        private void IListViewModel_SelectionRequest(object sender, ItemSelectionRequestEventArgs e)
        {
            ExecuteAction.OnUIThread(() =>
            {
                _gridSelectionHandler.HandleSelectionRequest(e, AssociatedObject);
            });
        }

        private void SynchronizeSelectionAndSender(
            ISelectionSynchronizer selectionSynchronizerBase, IList<object> selectedRows)
        {
            selectionSynchronizerBase.SynchronizeWith(selectedRows.ToList());
        }
        
        /// <summary>
        /// Add returns the grid's SelectedItems plus the row at controllerRow, and Remove returns
        /// them without it. For example, selected {A, B} with Remove on B's row gives {A}. Refresh
        /// rebuilds from handles, any other action throws.
        /// </summary>
        private async Task<IList<object>> GetSelectedRowsAsync(
            CollectionChangeAction action,
            int controllerRow,
            bool isMasterDetailMode,
            GridControl exposedGrid,
            GridControl gridControl)
        {
            switch (action)
            {
                case CollectionChangeAction.Add:
                {
                    var row = await GetRowByRowHandleAsync(controllerRow, gridControl);
                    return gridControl.SelectedItems.OfType<object>().Concat(row.Yield()).ToList();
                }
                case CollectionChangeAction.Remove:
                {
                    var row = await GetRowByRowHandleAsync(controllerRow, gridControl);
                    return gridControl.SelectedItems.OfType<object>().Except(row.Yield()).ToList();
                }
                case CollectionChangeAction.Refresh:
                    if (isMasterDetailMode)
                    {
                        return await GetSelectedRowsFromControllerRowAsync(controllerRow, exposedGrid);
                    }
                    return await GetSelectedRowsFromControllerRowAsync(controllerRow, gridControl);
                default:
                    throw new NotSupportedException();
            }
        }
        
        /// <summary>
        /// Falls back in order: all selected handles, then controllerRow if valid, then the focused
        /// row. For example, with nothing selected, controllerRow int.MinValue and focus on handle
        /// 3, the row at 3 is returned; otherwise the list is empty.
        /// </summary>
        private async Task<IList<object>> GetSelectedRowsFromControllerRowAsync(
            int controllerRow,
            [NotNull] GridControl gridControl)
        {
            var selectedRowHandles = gridControl.GetSelectedRowHandles();
            if (selectedRowHandles.Any())
            {
                return await GetViewModelRowsAsync(selectedRowHandles, gridControl);
            }
            if (gridControl.IsValidRowHandle(controllerRow))
            {
                return await GetViewModelRowsAsync(controllerRow.YieldToArray(), gridControl);
            }
            var focusedRowHandle = gridControl.View.FocusedRowHandle;
            if (gridControl.IsValidRowHandle(focusedRowHandle))
            {
                return await GetViewModelRowsAsync(focusedRowHandle.YieldToArray(), gridControl);
            }
            return new List<object>();
        }

        /// <summary>
        /// Duplicate handles are removed before lookup, and the fetched rows are unwrapped from
        /// async proxies.
        /// </summary>
        private async Task<IList<object>> GetViewModelRowsAsync(
            [NotNull] int[] selectedRowHandles,
            [NotNull] GridControl gridControl)
        {
            var selectedRowsFromGrid = await GetRowsByRowHandlesAsync(gridControl, new HashSet<int>(selectedRowHandles.Distinct()));
            return CastGridRowsToViewModelTypes(selectedRowsFromGrid);
        }
    }
}
