/*
 * Routes grid selection requests, chosen by SelectionMethod, to a shared
 * GridControlSelectionBehavior. Row-wise requests (first row, last row, select all, unselect all)
 * go straight to that behavior. Item-based select and unselect first resolve the requested items
 * to row handles when the grid is not in server mode. Otherwise they look up one row by an id
 * field value. That lookup is asynchronous, so HandleSelectionRequest starts Select through an
 * async void wrapper and returns without waiting for it. Derived handlers can override Select,
 * UnSelect or HandleSelectionRequest to change these rules.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    /// <summary>
    /// Contract through which a grid behavior hands over a selection request together with the
    /// GridControl it applies to.
    /// </summary>
    internal interface IGridSelectionHandler
    {
        void HandleSelectionRequest(ItemSelectionRequestEventArgs e, GridControl gridControl);
    }

    internal abstract class SelectionHandlerBase : IGridSelectionHandler
    {
        /// <summary>
        /// Behavior shared with subclasses through SelectionBehavior; it does every row-handle
        /// lookup and selection change.
        /// </summary>
        private readonly GridControlSelectionBehavior _selectionBehavior;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SelectionHandlerBase(GridControlSelectionBehavior selectionBehavior)
        {
            _selectionBehavior = selectionBehavior;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual async Task Select(IEnumerable<object?> involvedItems, object? fieldValue, string? idFieldName, GridControl gridControl)
        {
            // Materialises the items once so the emptiness check and the handle lookup see the
            // same sequence.
            var involedItemsSnapshot = involvedItems.ToList();

            // Items are matched to row handles by content only outside server mode; with no items,
            // or in server mode, control falls through to the id field lookup.
            if (involedItemsSnapshot.Any() && !GridControlSelectionBehavior.IsServerMode(gridControl))
            {
                var rowHandles = SelectionBehavior.GetRowHandlesForRowContents(involedItemsSnapshot, gridControl);
                SelectionBehavior.SelectByRowHandles(rowHandles);
                return;
            }

            // Without an id field name there is nothing to look up, so the current selection stays
            // as it is.
            if (string.IsNullOrWhiteSpace(idFieldName))
            {
                return;
            }

            int rowHandle = await SelectionBehavior.GetRowHandleByFieldValueAsync(idFieldName!, fieldValue);

            // When the lookup finds no valid row, the whole selection is cleared rather than kept.
            if (gridControl.IsValidRowHandle(rowHandle))
            {
                SelectionBehavior.SelectByRowHandles(new HashSet<int> { rowHandle });
            }
            else
            {
                SelectionBehavior.UnSelectAll(gridControl);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void UnSelect(IEnumerable<object?> involvedItems, string? idFieldName, GridControl gridControl)
        {
            List<object?> involvedItemSnapshot = involvedItems.ToList();
            // Unlike Select, an empty item list or server mode combined with a blank id field name
            // takes neither branch and leaves the selection unchanged.
            if (involvedItemSnapshot.Any() && !GridControlSelectionBehavior.IsServerMode(gridControl))
            {
                var rowHandles = SelectionBehavior.GetRowHandlesForRowContents(involvedItemSnapshot, gridControl);
                SelectionBehavior.UnselectByRowHandles(rowHandles, gridControl);
            }
            else if (!string.IsNullOrWhiteSpace(idFieldName))
            {
                throw new System.NotImplementedException();
            }
        }

        protected GridControlSelectionBehavior SelectionBehavior
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selectionBehavior;
            }
        }

        /// <summary>
        /// Bridges the synchronous switch to the asynchronous Select; as an async void method it
        /// cannot be awaited by HandleSelectionRequest.
        /// </summary>
        private async void SelectAndObserve(IEnumerable<object?> involvedItems, object? fieldValue, string? idFieldName, GridControl gridControl)
        {
            await Select(involvedItems, fieldValue, idFieldName, gridControl);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void HandleSelectionRequest(ItemSelectionRequestEventArgs e, GridControl gridControl)
        {
            switch (e.SelectionMethod)
            {
                case SelectionMethod.First:
                case SelectionMethod.Fallback:
                    // The selection is applied asynchronously, so this method may return before it
                    // completes; exceptions from Select are raised on the calling context.
                    SelectAndObserve(e.InvolvedItems, e.FieldValue, e.IdFieldName, gridControl);
                    break;
                case SelectionMethod.FirstRow:
                    SelectionBehavior.SelectFirst(gridControl);
                    break;
                case SelectionMethod.LastRow:
                    SelectionBehavior.SelectLast(gridControl);
                    break;
                case SelectionMethod.SelectAll:
                    SelectionBehavior.SelectAll(gridControl);
                    break;
                case SelectionMethod.Unselect:
                    UnSelect(e.InvolvedItems, e.IdFieldName, gridControl);
                    break;
                case SelectionMethod.UnSelectAll:
                    SelectionBehavior.UnSelectAll(gridControl);
                    break;
                default:
                    // Any SelectionMethod value not listed above, including undefined enum values,
                    // is rejected.
                    throw new System.ArgumentOutOfRangeException();
            }
        }
    }
}
