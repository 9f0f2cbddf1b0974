/*
 * Limits selection requests to at most one row for a grid in single-selection mode. It keeps the
 * base dispatch but rejects SelectAll and any request naming more than one item, throwing
 * NotSupportedException. Its Select also skips a null field value. After the asynchronous id
 * lookup, it passes a set that holds the handle only if the handle is valid. Select is called
 * directly rather than through the base async void wrapper, so an exception thrown before its
 * first await reaches the caller synchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    internal sealed class SingleSelectionHandler : SelectionHandlerBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SingleSelectionHandler(GridControlSelectionBehavior selectionBehavior)
            : base(selectionBehavior)
        {
        }

        /// <summary>
        /// Overridden so that the task from Select is inspected and SelectAll is refused; the other
        /// cases behave as in the base handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void HandleSelectionRequest(ItemSelectionRequestEventArgs e,GridControl gridControl)
        {
            switch (e.SelectionMethod)
            {
                case SelectionMethod.First:
                case SelectionMethod.Fallback:
                    // Not awaited; the NotSupportedException for more than one item is raised before
                    // the first await, so it is rethrown here from the already faulted task.
                    var selectTask = Select(e.InvolvedItems, e.FieldValue, e.IdFieldName, gridControl);
                    // A task that is still running is not checked again, so a fault raised later
                    // by the id lookup is not rethrown here.
                    if (selectTask.IsFaulted)
                    {
                        selectTask.GetAwaiter().GetResult();
                    }

                    break;
                case SelectionMethod.FirstRow:
                    SelectionBehavior.SelectFirst(gridControl);
                    break;
                case SelectionMethod.LastRow:
                    SelectionBehavior.SelectLast(gridControl);
                    break;
                case SelectionMethod.SelectAll:
                    // A single-selection grid cannot hold every row, so this request is refused
                    // instead of being passed to the behavior.
                    throw new NotSupportedException("Cannot Select All with SingleSelectionMode");

                case SelectionMethod.Unselect:
                    UnSelect(e.InvolvedItems, e.IdFieldName, gridControl);

                    break;
                case SelectionMethod.UnSelectAll:
                    SelectionBehavior.UnSelectAll(gridControl);
                    break;
                default:

                    throw new System.ArgumentOutOfRangeException();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task Select(IEnumerable<object> involvedItems, object fieldValue, string idFieldName, GridControl gridControl)
        {
            var involedItemsSnapshot = involvedItems.ToList();
            // For example, two involved items throw before the grid is touched, while zero or one
            // item continue.
            if (involedItemsSnapshot.Count > 1)
            {
                throw new NotSupportedException("Cannot Select more than one item with SingleSelectionMode");
            }

            // Same routing as the base Select: a single item outside server mode is resolved by
            // content.
            if (involedItemsSnapshot.Any() && !GridControlSelectionBehavior.IsServerMode(gridControl))
            {
                var rowHandles = SelectionBehavior.GetRowHandlesForRowContents(involedItemsSnapshot, gridControl);
                SelectionBehavior.SelectByRowHandles(rowHandles);
                return;
            }
            else if (string.IsNullOrWhiteSpace(idFieldName))
            {
                return;
            }
            else if(fieldValue==null)
            {
                return;
            }

            var rowHandle = await SelectionBehavior.GetRowHandleByFieldValueAsync(idFieldName, fieldValue);

            // The set holds the handle only when IsValidRowHandle accepts it and is otherwise
            // empty; the base class calls UnSelectAll in that case instead.
            SelectionBehavior.SelectByRowHandles(new HashSet<int>(rowHandle.Yield().Where(gridControl.IsValidRowHandle)));
        }

        /// <summary>
        /// Applies the same one-item limit to unselection; the remaining branches match the base
        /// UnSelect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void UnSelect(IEnumerable<object> involvedItems, string idFieldName,GridControl gridControl)
        {
            var involedItemsSnapshot = involvedItems.ToList();

            if (involedItemsSnapshot.Count() > 1)
            {
                throw new NotSupportedException("Cannot Select more than one item with SingleSelectionMode");
            }

            if (involedItemsSnapshot.Any() && !GridControlSelectionBehavior.IsServerMode(gridControl))
            {
                var rowHandles = SelectionBehavior.GetRowHandlesForRowContents(involedItemsSnapshot, gridControl);
                SelectionBehavior.UnselectByRowHandles(rowHandles, gridControl);
            }
            else if (!string.IsNullOrWhiteSpace(idFieldName))
            {
                throw new NotImplementedException();
            }
        }
    }
}
