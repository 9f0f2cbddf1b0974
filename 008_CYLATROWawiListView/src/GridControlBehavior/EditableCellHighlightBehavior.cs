/*
 * Gives a background highlight, taken from HighlightBrush, to grid columns whose AllowEditing is
 * explicitly False and whose ReadOnly is not set. When the behavior subscribes and the grid's view
 * is a TableView, it builds one format condition per such column and applies them at once. It
 * applies them again on the grid's Loaded event, and a field-name-plus-expression check keeps that
 * second pass from adding copies. Views of any other type get no highlighting and no Loaded hook.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    /// <summary>
    /// This behavior offers a quick setup of condition formating for all non editable columns (read only).
    /// </summary>
    internal sealed class EditableCellHighlightBehavior : BehaviorBase<GridControl>
    {
        /// <summary>
        /// Dependency property identifying the HighlightBrush dependency property. This is a dependency property.
        /// </summary>
        public static readonly DependencyProperty HighlightBrushProperty =
            DependencyProperty.Register("HighlightBrush", typeof(Brush), typeof(EditableCellHighlightBehavior));

        protected override void SubscribeForEvents(GridControl control)
        {
            base.SubscribeForEvents(control);

            if (control.View is TableView v)
            {
                // The weak event manager keeps the grid's Loaded event from holding a strong
                // reference to this behavior.
                WeakEventManager<GridControl, RoutedEventArgs>
                    .AddHandler(control, "Loaded", OnLoaded);
                InternalHandler(control, v);
            }
        }

        private void InternalHandler(GridControl c, TableView e)
        {
            List<FormatCondition> conditions = GetConditions(c.Columns);
            // With no matching columns the grid's data update bracket is skipped entirely.
            if (conditions.Any())
            {
                // The grid's data update and the format-condition update are both bracketed, so
                // the additions are applied as one batch.
                c.BeginDataUpdate();
                UpdateFormatConditions(e, conditions);
                c.EndDataUpdate();
            }
        }

        private List<FormatCondition> GetConditions(GridColumnCollection gridColumns)
        {
            var result = new List<FormatCondition>();

            foreach (GridColumn gridColumn in gridColumns)
            {
                // AllowEditing is a DefaultBoolean, so columns left at Default or set to True are
                // skipped; only an explicit False qualifies, and a column with ReadOnly set is
                // excluded even then.
                if (gridColumn.AllowEditing == DefaultBoolean.False && !gridColumn.ReadOnly)
                {
                    FormatCondition condition = GetFormatCondition(gridColumn.FieldName);
                    result.Add(condition);
                }
            }
            return result;
        }

        private FormatCondition GetFormatCondition(string fieldName)
        {
            // ApplyToRow false limits the background to the column's own cells. The brush is read
            // from HighlightBrush now, so assigning a different brush later does not change
            // conditions already added.
            var formatCondition = new FormatCondition
            {
                ApplyToRow = false,
                FieldName = fieldName,
                Expression = "[]",
                Format = new Format
                {
                    Background = HighlightBrush
                }
            };
            return formatCondition;
        }
        
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var grid = (GridControl)sender;
            if (grid.View is TableView tableView)
            {
                InternalHandler(grid, tableView);
            }
        }

        private void UpdateFormatConditions(TableView tableView, List<FormatCondition> conditions)
        {
            tableView.FormatConditions.BeginUpdate();
            // Both the subscribe pass and the Loaded pass reach this loop, so on the second pass
            // every condition matches one already present and is skipped, and the earlier
            // condition with its brush stays.
            foreach (FormatCondition condition in conditions)
            {
                // conditions are equal if field name and expression is equal
                if (!tableView.FormatConditions
                        .Any(cond => cond.FieldName == condition.FieldName && cond.Expression == condition.Expression))
                {
                    tableView.FormatConditions.Add(condition);
                }
            }
            tableView.FormatConditions.EndUpdate();
        }

        protected override void UnsubscribeFromEvents(GridControl control)
        {
            base.UnsubscribeFromEvents(control);
            WeakEventManager<GridControl, RoutedEventArgs>
                .RemoveHandler(control, "Loaded", OnLoaded);
        }

        public Brush HighlightBrush { get { return (Brush)GetValue(HighlightBrushProperty); } set { SetValue(HighlightBrushProperty, value); } }
    }
}
