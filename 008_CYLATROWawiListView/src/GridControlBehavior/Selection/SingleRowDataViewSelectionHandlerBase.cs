/*
 * Keeps a DevExpress GridControl's single-row selection in step with an ISelectionSynchronizer in
 * both directions. Requests raised by the synchronizer go through HandleSelectionRequest and
 * become grid selections; grid SelectedItemChanged events flow back through
 * SynchronizeSelectedItemsWithDatacontext. Programmatic selections go through SelectByRowObjects,
 * which detaches the grid handler while it changes the grid, then re-attaches it and calls
 * ReSynchronize, so its own changes are not echoed back. Derived constructors must call
 * RestoreSelectionChangedHandler, since the base constructor only subscribes to synchronizer
 * requests.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using JetBrains.Annotations;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.ListView.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

internal abstract class SingleRowDataViewSelectionHandlerBase : IDisposable
{
   [AssignNeverBeforeUse]
   private IDisposable? _itemSelectionRequest;

   [AssignNeverBeforeUse]
   private IDisposable? _selectionChangedHandler;

   /// <summary>
   /// Built from Application.Current's dispatcher at construction, so an Application must exist
   /// before a handler is created.
   /// </summary>
   protected readonly SynchronizationContext UiSynchronizationContext =
      new DispatcherSynchronizationContext(Application.Current.Dispatcher);

   private readonly GridControlRowFinder _gridControlRowFinder = new();

   protected SingleRowDataViewSelectionHandlerBase(
      GridControl gridControl,
      DataViewBase dataViewBase,
      ISelectionSynchronizer selectionSynchronizer)
   {
      GridControl = gridControl;
      DataViewBase = dataViewBase;
      SelectionSynchronizer = selectionSynchronizer;
      // Only the synchronizer side is wired here; the grid event handler is attached later by the
      // derived constructor.
      SubscribeForSelectionRequestFromDataContext(selectionSynchronizer);
   }

   protected GridControl GridControl { get; }
   protected DataViewBase DataViewBase { get; }
   protected ISelectionSynchronizer SelectionSynchronizer { get; }

   public virtual void ApplyInitialSelectionFromDataContext(
      GridControl gridControl,
      ISelectionSynchronizer selectionSynchronizer)
   {
      var selectedObjects = selectionSynchronizer.SelectedObjects;
      // An empty initial selection leaves the grid unchanged; otherwise only the last selected
      // object ends up selected.
      if (selectedObjects.Any())
      {
         SelectByRowObjects(gridControl, selectedObjects);
      }
   }

   private void HandleGridControlSelectionChanged(
      SelectedItemChangedEventArgs e)
   {
      // Server-mode grids are rejected, so grid-driven synchronization works only with client-side
      // data.
      if (GridControl.IsServerMode())
      {
         throw new NotSupportedException();
      }

      SynchronizeSelectedItemsWithDatacontext(e.OldItem, e.NewItem);
   }

   protected void RestoreSelectionChangedHandler()
   {
      EnableSelectionChangedHandler();
      ReSynchronize();
   }

   private void EnableSelectionChangedHandler()
   {
      // Disposing any previous subscription first keeps at most one handler attached; otherwise
      // repeated restores would process each grid change several times.
      DisableSelectionChangedHandler();
      _selectionChangedHandler = WhenGridControlSelectedItemChanged().Subscribe(HandleGridControlSelectionChanged);
   }

   private void DisableSelectionChangedHandler() => _selectionChangedHandler?.Dispose();

   private void SubscribeForSelectionRequestFromDataContext(
      ISelectionSynchronizer selectionSynchronizer)
   {
      UnsubscribeSelectionRequestFromDataContext();
      _itemSelectionRequest = WhenSelectionSynchronizerItemSelectionRequested(selectionSynchronizer)
         .Subscribe(HandleSelectionRequest);
   }

   private void UnsubscribeSelectionRequestFromDataContext() => _itemSelectionRequest?.Dispose();

   private IObservable<ItemSelectionRequestEventArgs> WhenSelectionSynchronizerItemSelectionRequested(
      ISelectionSynchronizer selectionSynchronizer)
   {
      return Observable.FromEventPattern<ItemSelectionRequestEventArgs>(
            h => selectionSynchronizer.RequestChangeItemSelection += h,
            h => selectionSynchronizer.RequestChangeItemSelection -= h)
         .Select(x => x.EventArgs);
   }

   protected IObservable<SelectedItemChangedEventArgs> WhenGridControlSelectedItemChanged()
   {
      return Observable
         .FromEventPattern<SelectedItemChangedEventHandler, SelectedItemChangedEventArgs>(
            h => GridControl.SelectedItemChanged += h,
            h => GridControl.SelectedItemChanged -= h).Select(x => x.EventArgs);
   }

   protected void SynchronizeSelectedItemsWithDatacontext(object? oldItem, object? newItem)
   {
      object?[] selection = newItem.YieldToArray();

      SelectByRowObjects(GridControl, selection!);

      SelectionSynchronizer.SynchronizeWith(selection!);
   }

   protected virtual void SelectFirst(GridControl gridControl)
   {
      // The focused row is moved first and its row object is then selected, so First and Last
      // requests select whatever row the view focuses.
      gridControl.View.MoveFirstRow();
      SelectFocusedItemInGridControl(gridControl);
   }

   /// <summary>
   /// Requests for SelectionMethod.All end here and throw unless a derived class overrides this.
   /// </summary>
   protected virtual void SelectAll(GridControl gridControl) => throw new NotSupportedException();

   protected virtual void SelectLast(GridControl gridControl)
   {
      gridControl.View.MoveLastRow();
      SelectFocusedItemInGridControl(gridControl);
   }

   protected virtual void HandleSelectionRequest(ItemSelectionRequestEventArgs selectionRequest)
   {
      // The whole switch is passed to ExecuteAction.OnUIThread, so the grid is touched from the UI
      // thread.
      ExecuteAction.OnUIThread(() =>
      {
         GridControl gridControl = GridControl;

         switch (selectionRequest.SelectionMethod)
         {
            case SelectionMethod.Specific:
            {
               // With an id field name the row is looked up by that field's value; without one the
               // request's own row objects are selected, of which only the last is kept.
               if (!string.IsNullOrWhiteSpace(selectionRequest.IdFieldName))
               {
                  if (selectionRequest.FieldValue is null)
                  {
                     throw new ArgumentException();
                  }
                  // The search task is started but not awaited, so the switch finishes before the
                  // matching row gets selected.
                  SelectByVisibleFieldValueAsync(gridControl, selectionRequest.IdFieldName, selectionRequest.FieldValue).ConfigureAwait(false);
               }
               else
               {
                  SelectByRowObjects(
                     gridControl,
                     selectionRequest.InvolvedItems);
               }

               break;
            }

            case SelectionMethod.First:
            {
               SelectFirst(gridControl);
               break;
            }
            case SelectionMethod.Last:
            {
               SelectLast(gridControl);
               break;
            }
            case SelectionMethod.All:
            {
               SelectAll(gridControl);
               break;
            }
            case SelectionMethod.None:
            {
               UnselectedAllItems();
               break;
            }
            default:
            {
               throw new ArgumentOutOfRangeException();
            }
         }
      });
   }

   private void SelectFocusedItemInGridControl(GridControl gridControl)
   {
      List<object> selectedItems = new();

      // When no row is focused or the focused row has no data object, the list stays empty and
      // SelectByRowObjects leaves the grid as it is.
      if (DataViewBase.FocusedRowData?.Row is { } rowObject)
      {
         selectedItems.Add(rowObject);
      }

      SelectByRowObjects(gridControl, selectedItems);
   }

   protected void SelectByRowObjects(GridControl gridControl, IReadOnlyList<object> rowObjects)
   {
      rowObjects.ArgumentNotNull(nameof(rowObjects));

      // An empty list does nothing: the handler stays as it was and ReSynchronize is not called.
      if (rowObjects.Any())
      {
         // Detached so the selection changes below do not raise HandleGridControlSelectionChanged
         // and feed back into the synchronizer.
         DisableSelectionChangedHandler();
         object[] selectedItems = gridControl.SelectedItems.OfType<object>().ToArray();

         if (IsGridSelectionNecessary(rowObjects, selectedItems))
         {
            // Only the last requested object is selected; e.g. rows [A, B] against a current
            // selection of [B] differ, so the grid is cleared and B alone is selected.
            object item = rowObjects.Last();

            gridControl.BeginSelection();
            gridControl.SelectedItems.Clear();
            gridControl.SelectedItems.Add(item);
            if (gridControl.SelectedItem != item || gridControl.CurrentItem != item)
            {
               gridControl.SelectedItem = item; 
               gridControl.CurrentItem = item; 
            }
            gridControl.EndSelection();
            BringSingleRowIntoView(gridControl);
         }

         // Runs whether or not the grid needed changing, so after every non-empty call the handler
         // is re-attached and pending requests are replayed.
         RestoreSelectionChangedHandler();
      }
   }

   private void BringSingleRowIntoView(GridControl gridControl)
   {
      int[] selectedRowHandles = gridControl.GetSelectedRowHandles();

      if (selectedRowHandles.Length==1)
      {
         int rowHandle = selectedRowHandles.Single();

         DataViewBase.ScrollIntoView(rowHandle);

         int visibleIndex = gridControl.GetRowVisibleIndexByHandle(rowHandle);

         DataViewBase.MoveFocusedRow(visibleIndex);
      }
   }


   [ExcludeFromCodeCoverage]
   private static bool IsGridSelectionNecessary(IReadOnlyList<object> rowObjects, object?[] selectedItems)
   {
      // Order-sensitive comparison with default equality: [A, B] and [B, A] count as different, so
      // the grid is reset.
      return !selectedItems.SequenceEqual(rowObjects);
   }

   protected async Task SelectByVisibleFieldValueAsync(GridControl gridControl, string idFieldName, object fieldValue)
   {
      RowSearchResult? match = await _gridControlRowFinder.FindRowByVisibleFieldValueAsync(gridControl, idFieldName, fieldValue);

      // Nothing is selected when the search yields an invalid row handle, e.g. no visible row with
      // that value.
      if (gridControl.IsValidRowHandle(match.RowHandle))
      {
         SelectByRowObjects(gridControl, new List<object>{match.RowObject});
      }
   }

   protected void UnselectedAllItems()
   {
      GridControl gridControl = GridControl;
      // The grid handler is not detached here, unlike in SelectByRowObjects.
      gridControl.BeginSelection();
      gridControl.CurrentItem = null;
      gridControl.UnselectAll();
      gridControl.EndSelection();
   }

   protected void ReSynchronize()
   {
      IReadOnlyCollection<ItemSelectionRequestEventArgs> selectionRequestsToSynchronize = SelectionSynchronizer.GetUnhandledSelectionRequests();

      if (selectionRequestsToSynchronize.Any())
      {
         ItemSelectionRequestEventArgs? lastSelectionRequest = selectionRequestsToSynchronize.LastOrDefault();

         // Only the latest queued request is replayed, e.g. queued First then Specific X handles
         // just X; clearing first means a ReSynchronize reached again during that replay finds the
         // queue empty and does not loop.
         SelectionSynchronizer.ClearUnhandledQueue();

         HandleSelectionRequest(lastSelectionRequest!);

         return;
      }

      // With no pending requests the synchronizer gets the grid's current item, or an empty list
      // when nothing is selected; server-mode grids are skipped.
      if (GridControl.IsServerMode() == false)
      {
         if (GridControl.SelectedItem is not null)
         {
            SelectionSynchronizer.SynchronizeWith(new List<object> { GridControl.SelectedItem });
         }
         else
         {
            SelectionSynchronizer.SynchronizeWith(new List<object>());
         }
      }
   }

   public virtual void Dispose()
   {
      DisableSelectionChangedHandler();
      _itemSelectionRequest?.Dispose();
   }
}
