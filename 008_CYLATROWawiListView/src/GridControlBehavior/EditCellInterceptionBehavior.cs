namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Reflection;
    using CYLATRO.Framework.UI.WPF.Behaviors;
    using CYLATRO.Shared.Extensions;
    using CYLATRO.Wawi.ListView.Contracts;
    using CYLATRO.Wawi.ListView.Contracts.Annotations;
    using CYLATRO.Wawi.ListView.Contracts.TableListView;
    using DevExpress.Data.TreeList;
    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.Grid.TreeList;

    /// <summary>
    /// Behavior, welches dafür sorgt, dass abgefragt wird, ob eine Zelle geändert werden darf oder nicht.
    /// Hier werden globale Bedingungen abgefragt.
    /// Die Regel ist modulbasiert, spezifisch also pro Row definiert im DataContext des GridControls.
    ///
    /// Nutzung:
    /// 1. GridControl.Behaviors hinzufügen
    /// 2. GridControl.DataContext auf ein IListViewModel setzen.
    /// 3. IListViewModel.AllowEditingCellWhen setzen
    /// </summary>
    internal sealed class EditCellInterceptionBehavior : BehaviorWithDataContextBase<GridControl, IListViewModel>
    {
        protected override void SubscribeForEvents(GridControl control)
        {
            base.SubscribeForEvents(control);

            // Only one handler is attached, and the table view is checked first; a view that is
            // neither table nor tree gets no editing check.
            var treeView = control.View as TreeListView;
            var tableView = control.View as TableView;

            if (tableView != null)
            {
                tableView.ShowingEditor += HandleShowingEditor;
            }
            else if (treeView != null)
            {
                treeView.ShowingEditor += HandleShowingTreeViewEditor;
            }
        }

        private void HandleShowingTreeViewEditor(object sender, TreeListShowingEditorEventArgs e)
        {
            if (AssociatedDataContext == null)
            {
                return;
            }

            // Both checks must allow the edit: the list-wide rule first, then the rules on the row
            // and property.
            e.Cancel = !DetermineAllowEditingCell(AssociatedDataContext, e.Node.Content, e.Column.FieldName) ||
                       !DetermineAllowCellCustomEditing(e.Node.Content, e.Column.FieldName);
        }

        private void HandleShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            // If there is no data context the event is not touched, so the grid's own editing
            // setting decides.
            if (AssociatedDataContext == null)
            {
                return;
            }

            e.Cancel = !DetermineAllowEditingCell(AssociatedDataContext, e.Row, e.Column.FieldName) ||
                       !DetermineAllowCellCustomEditing(e.Row, e.Column.FieldName);
        }

        /// <summary>
        /// Prüft die Zell-Bearbeitbarkeit, welche über verschiedene Wege gesteuert werden kann.
        /// 1) Über das ListViewColumnEditableAttribute an einem Property, welches auf ein bool-Property
        ///    der Row verweist, das die Editierbarkeit der Spalte steuert
        /// 2) Über das DataAnnotation-Attribut EditableAttribute auf dem Property in der Model-Klasse
        /// 3) Über das IsEditable-Property der Row (IListViewRowEditable)
        /// 4) Über das IsEditable-Property des Spaltenwerts (IListViewRowEditable)
        /// Greift keine dieser Regeln, ist die Zelle bearbeitbar.
        /// </summary>
        internal static bool DetermineAllowCellCustomEditing(Object row, string fieldname)
        {
            if (row == null)
            {
                return true;
            }

            var rowType = row.GetType();
            var fieldInfo = rowType.GetProperty(fieldname);

            if (fieldInfo == null)
            {
                return true;
            }

            // An attribute whose bool property is found has the final say, and the
            // EditableAttribute and IsEditable checks below are skipped.
            var permissionColumnAttr = fieldInfo.GetCustomAttributeValueOrDefault<ListViewColumnEditableAttribute, ListViewColumnEditableAttribute>(
                                                         gc => gc);
            if (permissionColumnAttr != null)
            {
                var property = rowType.GetProperty(permissionColumnAttr.ColumnName);

                // If the named property is missing or not a bool, the attribute is ignored and
                // checking goes on to the next rule.
                if (property != null && property.PropertyType == typeof(bool))
                {
                    return (bool)property.GetValue(row);
                }
            }

            var attribute = fieldInfo.GetCustomAttributeValueOrDefault<EditableAttribute, EditableAttribute>(
                                                     gc => gc);

            if (attribute != null)
            {
                return attribute.AllowEdit;
            }

            // When the row implements the interface, its IsEditable wins over a property value of
            // the same type.
            if (typeof(IListViewRowEditable).IsAssignableFrom(rowType))
            {
                return ((IListViewRowEditable)row)?.IsEditable ?? false;
            }

            if (typeof(IListViewRowEditable).IsAssignableFrom(fieldInfo.PropertyType))
            {
                // A null property value blocks editing.
                return ((IListViewRowEditable)fieldInfo.GetValue(row))?.IsEditable ?? false;
            }

            return true;
        }

        /// <summary>
        /// Prüft die Zell-Bearbeitbarkeit auf globaler Seite.
        /// Über das AllowEditingCellWhen-Property kann die Listview das Bearbeiten von Zellen unterbinden.
        /// </summary>
        internal static bool DetermineAllowEditingCell(IListViewModel listViewModel, Object row, string fieldName)
        {
            // With no rule set, this overload blocks every edit, so a list view must set
            // AllowEditingCellWhen to allow editing at all.
            if (listViewModel.AllowEditingCellWhen != null)
            {
                return listViewModel.AllowEditingCellWhen(row, fieldName);
            }

            return false;
        }

        /// <summary>
        /// Prüft die Zell-Bearbeitbarkeit auf globaler Seite.
        /// Über das AllowEditingCellWhen-Property kann die Listview das Bearbeiten von Zellen unterbinden.
        /// </summary>
        internal static bool DetermineAllowEditingCell(ITableListViewModel listViewModel, Object row, string fieldName)
        {
            // This overload gives the same result as the IListViewModel one: false when no rule is
            // set.
            return listViewModel.AllowEditingCellWhen != null && listViewModel.AllowEditingCellWhen(row, fieldName);
        }

        protected override void UnsubscribeFromEvents(GridControl control)
        {
            base.UnsubscribeFromEvents(control);

            var treeView = control.View as TreeListView;
            var tableView = control.View as TableView;

            // The table-first order must match the subscription, or a handler would stay attached.
            if (tableView != null)
            {
                tableView.ShowingEditor -= HandleShowingEditor;
            }
            else if (treeView != null)
            {
                treeView.ShowingEditor -= HandleShowingTreeViewEditor;
            }
        }

        protected override void OnDataContextAttached(IListViewModel attachedContext)
        {
        }

        protected override void OnDataContextDetached(IListViewModel detachedContext)
        {
        }
    }
}
