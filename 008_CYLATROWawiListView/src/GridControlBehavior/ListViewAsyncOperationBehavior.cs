/*
 * Forwards a grid's asynchronous operation events to the data source of its list view model. When
 * the grid starts an async operation, the data source is told it is refreshing. When the operation
 * completes, it is told the refresh has finished. This happens only when a data context is
 * associated and its DataSourceObject is an IQueryableDataSource; otherwise the events are
 * ignored.
 */
using System.Windows;
using DevExpress.Xpf.Grid;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    internal sealed class ListViewAsyncOperationBehavior : BehaviorWithDataContextBase<GridControl, IListViewModel>
    {
        /// <inheritdoc />
        protected override void OnDataContextAttached(IListViewModel attachedContext)
        {
        }

        /// <inheritdoc />
        protected override void OnDataContextDetached(IListViewModel detachedContext)
        {
        }

        /// <inheritdoc />
        protected override void RegisterForEvents(GridControl control)
        {
            // Unsubscribing before subscribing keeps exactly one handler per event, even if
            // registration runs more than once for the same grid.
            control.AsyncOperationCompleted -= AsyncOperationCompletedHandler;
            control.AsyncOperationCompleted += AsyncOperationCompletedHandler;
            control.AsyncOperationStarted -= AsyncOperationStartedHandler;
            control.AsyncOperationStarted += AsyncOperationStartedHandler;
        }

        /// <inheritdoc />
        protected override void UnregisterFromEvents(GridControl control)
        {
            // Mirrors the registration, so the grid no longer calls into this behavior once
            // unregistered.
            control.AsyncOperationCompleted -= AsyncOperationCompletedHandler;
            control.AsyncOperationStarted -= AsyncOperationStartedHandler;
        }

        private void AsyncOperationCompletedHandler(object sender, RoutedEventArgs routedEventArgs)
        {
            if (AssociatedDataContext != null)
            {
                // The type pattern also rejects a null DataSourceObject, so no separate null check
                // is needed.
                if (AssociatedDataContext.DataSourceObject is IQueryableDataSource dataSourceObject)
                {
                    dataSourceObject.RefreshedData();
                }
            }
        }

        private void AsyncOperationStartedHandler(object sender, RoutedEventArgs routedEventArgs)
        {
            if (AssociatedDataContext != null)
            {
                if (AssociatedDataContext.DataSourceObject is IQueryableDataSource dataSourceObject)
                {
                    // Paired with RefreshedData in the completion handler, which marks the end of
                    // the same grid operation.
                    dataSourceObject.RefreshingData();
                }
            }
        }
    }
}
