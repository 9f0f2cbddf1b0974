/*
 * Makes the first click on an unsorted date column header produce a descending sort instead of an
 * ascending one. The header-click handler sets a flag when the view allows sorting, the column's
 * field type is DateTime or nullable DateTime and the column has no sort order yet. The
 * StartSorting handler then sets every sorted date column in SortInfo to descending and clears the
 * flag. That flag is the only state the two handlers share, so the click must be raised before
 * sorting starts.
 */
namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    using System;
    using System.Linq;
    using System.Windows;
    using CYLATRO.Framework.UI.WPF.Behaviors;
    using DevExpress.Data;
    using DevExpress.Xpf.Grid;

    /// <summary>
    /// Behavior, welches dafür sorgt, dass das erste Klick auf einen Datum-Header
    /// Absteigend sortiert.
    ///
    /// Nutzung: GridControl.Behaviors hinzufügen
    /// </summary>
    internal sealed class DateTimeDescendingSortDirectionBehavior : BehaviorBase<GridControl>
    {
        /// <summary>
        /// Both types are listed because Contains compares field types exactly, and a nullable
        /// DateTime field would not match typeof(DateTime).
        /// </summary>
        private static readonly Type[] DateTimeTypes = { typeof(DateTime), typeof(DateTime?) };
        private bool _userSortsByDate;

        protected override void SubscribeForEvents(GridControl control)
        {
            base.SubscribeForEvents(control);

            // Removing the handlers before adding them keeps them from being attached twice if
            // subscription runs again for the same control.
            control.StartSorting -= HandleSorting;
            control.View.ColumnHeaderClick -= HandleHeaderClicked;
            control.StartSorting += HandleSorting;
            control.View.ColumnHeaderClick += HandleHeaderClicked;
        }
        private void HandleHeaderClicked(
            object sender,
            ColumnHeaderClickEventArgs e)
        {
            // Only columns without a sort order count, so later clicks on an already sorted date
            // column keep the grid's normal direction toggling.
            if (((DataViewBase)sender).AllowSorting
                && DateTimeTypes.Contains(e.Column.FieldType)
                && e.Column.SortOrder == ColumnSortOrder.None)
            {
                _userSortsByDate = true;
            }
        }
        private void HandleSorting(object sender, RoutedEventArgs e)
        {
            if (_userSortsByDate)
            {
                var grid = (GridControl)sender;
                var sortedColumns = grid.SortInfo;
                var columns = grid.Columns.Where(c => DateTimeTypes.Contains(c.FieldType));

                if (!sortedColumns.Any())
                {
                    // Returning here leaves the flag set, so the next sorting start still applies
                    // the descending rule.
                    return;
                }

                // Matching is by FieldName against all date columns, so every sorted date column
                // becomes descending, not only the clicked one; ToList fixes the matches before
                // they are changed.
                foreach (var sortedColumn in sortedColumns.Where(
                    x => columns.Select(v => v.FieldName).Contains(x.FieldName)).ToList())
                {
                    sortedColumn.SortOrder = System.ComponentModel.ListSortDirection.Descending;
                }

                _userSortsByDate = false;
            }
        }
        protected override void UnsubscribeFromEvents(GridControl control)
        {
            base.UnsubscribeFromEvents(control);
            control.StartSorting -= HandleSorting;
            control.View.ColumnHeaderClick -= HandleHeaderClicked;
        }
    }
}
