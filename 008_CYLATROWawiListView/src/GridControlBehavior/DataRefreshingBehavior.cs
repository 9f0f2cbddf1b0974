/*
 * Refreshes the grid whenever the list view model raises RequestRefreshVisibleData, subscribing
 * when the data context attaches and removing the handler when it detaches.
 */
using System;
using System.Windows;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Properties;
using CYLATRO.Wawi.ListView.Presentation;
using CYLATRO.Mvvm;
using CYLATRO.Shared.Threading;
using DevExpress.Xpf.Grid;

namespace CYLATRO.Wawi.ListView.GridControlBehavior;

/// <summary>
/// Sorgt dafür, dass sich das GridControl von selbst erneuert
/// </summary>
internal sealed class DataRefreshingBehavior : BehaviorWithDataContextBase< GridControl, ListViewModelBase >
{
   /// <inheritdoc />
   protected override void OnDataContextAttached( ListViewModelBase? attachedContext )
   {
      // The weak event manager keeps the view model from holding the grid alive through this
      // handler.
      if ( attachedContext != null )
         WeakEventManager< ListViewModelBase, EventArgs >.AddHandler( attachedContext, nameof( IListViewModel.RequestRefreshVisibleData ), HandleRequestRefreshVisibleData );
   }

   private void HandleRequestRefreshVisibleData( object? sender, EventArgs e )
   {
      // Grid calls must run on the WPF dispatcher thread, and the Begin/End pair wraps RefreshData
      // so the grid processes the update as one batch.
      ExecuteAction.OnUIThread(
         () =>
         {
            AssociatedObject.BeginDataUpdate();
            AssociatedObject.RefreshData();
            AssociatedObject.EndDataUpdate();
         } );
   }

   /// <inheritdoc />
   protected override void OnDataContextDetached( ListViewModelBase? detachedContext )
   {
      if ( detachedContext != null )
         WeakEventManager< ListViewModelBase, EventArgs >.RemoveHandler( detachedContext, nameof( IListViewModel.RequestRefreshVisibleData ), HandleRequestRefreshVisibleData );
   }
}
