/*
 * Turns list-view selection requests into selection changes on a DevExpress grid by handing them
 * to a GridControlSelectionBehavior. HandleSelectionRequest switches on the request's selection
 * method. First, last, select-all and unselect-all go straight to the behavior. Select and remove
 * by item first resolve the items, or id field values, to row handles asynchronously and then
 * apply them. The switch starts those helpers without awaiting them, so the request returns before
 * their selection is applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Contracts.ListView;

namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    internal sealed class CellSelectionHandler : IGridSelectionHandler
    {
        /// <summary>
        /// Every request from this handler is routed through this one behavior instance, which does
        /// the actual selecting on the grid.
        /// </summary>
        private readonly GridControlSelectionBehavior _gridControlSelectionBehavior;

        public CellSelectionHandler(GridControlSelectionBehavior selectionBehavior)
        {
            _gridControlSelectionBehavior = selectionBehavior;
        }

        /// <summary>
        /// Item contents win: if any items are given, field values are ignored. Otherwise each
        /// field value is looked up in the column named by idFieldName. If there are no items and
        /// idFieldName is blank or whitespace, nothing is selected.
        /// </summary>
        private async void SelectByRowContentsOrFieldValuesAsync(IEnumerable<object> involvedItems,
            IEnumerable<object> fieldValues, string idFieldName, GridControl gridControl)
        {
            // Both sequences are materialized once, so the Any check and the Select below do not
            // enumerate the caller's sequences again.
            var selectingItemList = involvedItems.ToList();
            var selectingFieldValues = fieldValues.ToList();
            
            if (selectingItemList.Any())
            {
                // ConfigureAwait(true) resumes on the captured context, so the selection call that
                // follows runs back on the calling (UI) context.
                var rowHandles = await _gridControlSelectionBehavior.GetRowHandlesForRowContentsAsync(selectingItemList, gridControl).ConfigureAwait(true);
                _gridControlSelectionBehavior.SelectByRowHandles(rowHandles);
            }
            else if (!string.IsNullOrWhiteSpace(idFieldName))
            {
                
                // One lookup task is created per field value, and all of them run together.
                // Task.WhenAll returns the handles in the same order as the field values.
                var taskList = selectingFieldValues.Select(fieldValue => _gridControlSelectionBehavior.GetRowHandleByFieldValueAsync(idFieldName, fieldValue));
                var fieldValueRowHandles = await Task.WhenAll(taskList).ConfigureAwait(true);
                // Only handles of 0 or more are kept. For example, results {3, -1, 7} select rows
                // 3 and 7, and all-negative results select nothing.
                _gridControlSelectionBehavior.SelectByRowHandles(fieldValueRowHandles.Where(result => result >= 0).ToArray());
            }
        }

        /// <summary>
        /// Removes only the given items from the selection and leaves the rest unchanged.
        /// idFieldName is not used here, so an empty item list does nothing.
        /// </summary>
        private async void UnselectByRowContentsAsync(IEnumerable<object> involvedItems, string idFieldName, GridControl gridControl)
        {
            var involvedItemsList = involvedItems.ToList();

            if (involvedItemsList.Any())
            {
                var selectionBehavior = _gridControlSelectionBehavior;
                // The same content-to-handle lookup as the select path, resumed on the captured
                // context before unselecting.
                var rowHandles = await _gridControlSelectionBehavior.GetRowHandlesForRowContentsAsync(involvedItemsList, gridControl).ConfigureAwait(true);
                selectionBehavior.UnselectByRowHandles(rowHandles);
            }
        }

        #region Implementation of IGridSelectionHandler

        /// <inheritdoc />
        public void HandleSelectionRequest(ListViewItemSelectionRequestEventArgs e, GridControl gridControl)
        {
            // Default and SingleElement share the item / field-value path. Any selection method
            // not listed here throws ArgumentOutOfRangeException.
            switch (e.SelectionMethod)
            {
                case ListViewSelectionMethod.Default:
                case ListViewSelectionMethod.SingleElement:
                {
                    SelectByRowContentsOrFieldValuesAsync(e.InvolvedItems, e.FieldValues, e.IdFieldName,
                        gridControl);
                    break;
                }
                case ListViewSelectionMethod.First:
                {
                    _gridControlSelectionBehavior.SelectFirst();
                    break;
                }
                case ListViewSelectionMethod.Last:
                {
                    _gridControlSelectionBehavior.SelectLast();
                    break;
                }
                case ListViewSelectionMethod.All:
                {
                    _gridControlSelectionBehavior.SelectAll();
                    break;
                }
                case ListViewSelectionMethod.Remove:
                {
                    // Started without awaiting, like the select path, so the removal completes
                    // after this method returns.
                    UnselectByRowContentsAsync(e.InvolvedItems, e.IdFieldName, gridControl);
                    break;
                }
                case ListViewSelectionMethod.UnselectAll:
                {
                    _gridControlSelectionBehavior.UnSelectAll();
                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion
    }
}
