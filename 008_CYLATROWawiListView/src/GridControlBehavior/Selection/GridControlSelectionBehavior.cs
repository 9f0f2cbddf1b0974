/*
 * Connects a DevExpress GridControl to its IListViewModel data context for selection and cell
 * editing. When a context attaches, the grid's view and selection mode are checked, a matching
 * selection handler is built and given the context's initial selection, and the context's
 * open-cell-editor requests are subscribed. While the behavior is on the control, the grid's async
 * operation started and completed events are wrapped as Rx observables and passed on to the
 * context. Detaching the context removes the editor subscription and disposes the handler and both
 * event subscriptions.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Selection;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Shared.Threading;

namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

internal sealed class GridControlSelectionBehavior : BehaviorWithDataContextBase<GridControl, IListViewModel>
{
    /// <summary>
    /// Built anew for each attached context by CreateSelectionHandler and disposed when that
    /// context detaches.
    /// </summary>
    private ISelectionHandler? _selectionHandler;
    /// <summary>
    /// Rx subscription handles; disposing one removes its handler from the grid event.
    /// </summary>
    private IDisposable? _asyncOperationStartedHandler;
    private IDisposable? _asyncOperationCompletedHandler;

    /// <summary>
    /// The handler is added to the routed event on Subscribe and removed when the subscription is
    /// disposed; only the event args are passed on.
    /// </summary>
    private IObservable<RoutedEventArgs> WhenGridControlAsyncOperationCompleted(GridControl gridControl)
    {
        return Observable
            .FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                h => gridControl.AsyncOperationCompleted += h,
                h => gridControl.AsyncOperationCompleted -= h)
            .Select(x => x.EventArgs);
    }

    protected override void OnDataContextAttached(IListViewModel attachedContext)
    {
        // With no context, no selection handler is built and no editor request is subscribed.
        if (attachedContext == null)
            return;

        var selectionSynchronizer = attachedContext.SelectionSynchronizerBase;
        // CreateSelectionHandler throws for unsupported grid setups, so attaching fails before the
        // editor request below is subscribed.
        _selectionHandler = CreateSelectionHandler(AssociatedObject, selectionSynchronizer);
        _selectionHandler.ApplyInitialSelectionFromDataContext(AssociatedObject, selectionSynchronizer);

        // Removing first keeps one subscription if the same context is attached again.
        attachedContext.RequestOpenCellEditor -= HandleRequestOpenCellEditor;
        attachedContext.RequestOpenCellEditor += HandleRequestOpenCellEditor;
    }

    private void HandleRequestOpenCellEditor(object? sender, RequestOpenCellEditorEventArgs e)
    {
        var gridControl = AssociatedObject;
        // Requests lacking a row or a field name are ignored.
        if (e.RowObject == null || string.IsNullOrEmpty(e.FieldName))
            return;

        // The request may come from a background thread; grid state, columns and focus may only be
        // touched on the UI thread.
        ExecuteAction.OnUIThread(() =>
        {
            // An unknown field name is ignored, so CurrentColumn is never set to a missing column.
            var columnExists = gridControl.Columns.Any(gc => gc.FieldName == e.FieldName);
            if (!columnExists)
                return;

            // The editor opens on the current cell, so row and column are set before ShowEditor.
            gridControl.CurrentItem = e.RowObject;
            gridControl.CurrentColumn = AssociatedObject.Columns.GetColumnByFieldName(e.FieldName);
            gridControl.Focus();
            gridControl.View.ShowEditor(true);
        });
    }

    /// <summary>
    /// Picks a handler by selection mode, then by the view's runtime type; for example,
    /// SelectionMode Row with a TableView gives MultiRowTableViewSelectionHandler.
    /// </summary>
    private ISelectionHandler CreateSelectionHandler(GridControl control, ISelectionSynchronizer selectionSynchronizer)
    {
        if (control.View == null)
            throw new NotSupportedException("Dem Grid fehlt eine View.");

        if (control.View.ShowSelectionRectangle == true)
            throw new NotSupportedException("Bitte ohne rectangular selection arbeiten.");

        if (control.SelectionMode == MultiSelectMode.Cell)
            throw new NotSupportedException("Die korrekte Selectionsmethode sollte MultiSelectMode.Row sein.");

        // None means single-row handlers; an unmatched view type falls through to the final throw.
        if (control.SelectionMode == MultiSelectMode.None)
        {
            switch (control.View)
            {
                case TreeListView treeListView:
                    return new SingleRowTreeViewSelectionHandler(control, treeListView, selectionSynchronizer);
                case TableView tableView:
                    return new SingleRowTableViewSelectionHandler(control, tableView, selectionSynchronizer);
                case CardView cardView:
                    return new SingleRowCardViewSelectionHandler(control, cardView, selectionSynchronizer);
            }
        }

        if (control.SelectionMode == MultiSelectMode.Row || control.SelectionMode == MultiSelectMode.MultipleRow)
        {
            switch (control.View)
            {
                case TreeListView treeListView:
                    return new MultiRowTreeViewSelectionHandler(control, treeListView, selectionSynchronizer);
                case TableView tableView:
                    return new MultiRowTableViewSelectionHandler(control, tableView, selectionSynchronizer);
                case CardView cardView:
                    return new MultiRowCardViewSelectionHandler(control, cardView, selectionSynchronizer);
            }
        }

        // Reached for an unmatched view type or an unhandled selection mode.
        throw new NotSupportedException();
    }

    protected override void SubscribeForEvents(GridControl control)
    {
        base.SubscribeForEvents(control);

        // Kept in fields so UnsubscribeFromEvents can remove the grid handlers.
        _asyncOperationStartedHandler = WhenGridControlAsyncOperationStarted(control).Subscribe(HandleAsyncOperationStarted);

        _asyncOperationCompletedHandler = WhenGridControlAsyncOperationCompleted(control).Subscribe(HandleAsyncOperationCompleted);
    }

    protected override void UnsubscribeFromEvents(GridControl control)
    {
        base.UnsubscribeFromEvents(control);

        _asyncOperationStartedHandler!.Dispose();
        _asyncOperationCompletedHandler!.Dispose();
    }

    private void HandleAsyncOperationStarted(RoutedEventArgs e)
    {
        // Grid events can arrive while no context is attached; nothing is forwarded then.
        if (AssociatedDataContext != null)
        {
            AssociatedDataContext.NotifyAsyncOperationStarted();
        }
    }

    private void HandleAsyncOperationCompleted(RoutedEventArgs e)
    {
        if (AssociatedDataContext != null)
        {
            AssociatedDataContext.NotifyAsyncOperationCompleted();
        }
    }

    private IObservable<RoutedEventArgs> WhenGridControlAsyncOperationStarted(GridControl gridControl)
    {
        return Observable
            .FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                h => gridControl.AsyncOperationStarted += h,
                h => gridControl.AsyncOperationStarted -= h)
            .Select(x => x.EventArgs);
    }

    protected override void OnDataContextDetached(IListViewModel detachedContext)
    {
        if (detachedContext != null)
        {
            // The context stops reaching this behavior before the handler and subscriptions are
            // disposed.
            detachedContext.RequestOpenCellEditor -= HandleRequestOpenCellEditor;
            _selectionHandler!.Dispose();
            _asyncOperationCompletedHandler!.Dispose();
            _asyncOperationStartedHandler!.Dispose();
        }
    }
}
