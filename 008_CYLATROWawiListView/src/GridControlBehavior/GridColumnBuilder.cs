/*
 * Creates DevExpress grid columns either from a stored layout entry or from a dynamic column
 * request read through reflection. BuildLayoutColumn only sets the field name and then copies the
 * stored layout through ApplyLayoutSettingsToGridColumn. That method is static, so the same layout
 * can also be applied to columns that already exist. BuildDynamicColumn reads visibility, header
 * text and moving permission from the request object through the PropertyInfo arguments it is
 * given.
 */
namespace CYLATRO.Wawi.ListView.GridControlBehavior
{
    using System.Reflection;
    using System.Windows.Data;
    using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
    using CYLATRO.Wawi.ListView.TableListView;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.Xpf.Grid;
    using System.ComponentModel.DataAnnotations;

    internal sealed class GridColumnBuilder
    {
        internal GridColumn BuildLayoutColumn(string fieldName, GridLayoutColumn gridLayoutColumn)
        {
            var gridControlColumn = new GridColumn();

            gridControlColumn.FieldName = fieldName;
            ApplyLayoutSettingsToGridColumn(gridControlColumn, gridLayoutColumn);

            return gridControlColumn;
        }

        /// <summary>
        /// The column's Name and FieldName are both set to devExpressGridColumnName, while the
        /// displayed value comes from the binding on wpfBindingPath.
        /// </summary>
        internal GridColumn BuildDynamicColumn(
            PropertyInfo keyProperty,
            PropertyInfo valueProperty,
            string wpfBindingPath,
            bool allowEdit,
            DisplayAttribute keyPropertyDisplayAttribute,
            string devExpressGridColumnName,
            object additionColumnRequest,
            PropertyInfo visibleProperty,
            PropertyInfo allowMovingProperty)
        {
            // Visible falls back to true when visibleProperty is null or returns null. The binding
            // is TwoWay only if valueProperty has a setter. The header uses the Display attribute
            // name and otherwise the keyProperty value of the request. Moving is allowed when
            // allowMovingProperty is null, and otherwise follows its bool value.
            var gridColumn = new GridColumn
            {
                Visible = (bool?)visibleProperty?.GetValue(additionColumnRequest) ?? true,
                Binding = new Binding(wpfBindingPath)
                {
                    Mode = valueProperty.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay
                },
                Header = keyPropertyDisplayAttribute != null
                    ? keyPropertyDisplayAttribute.Name
                    : keyProperty.GetValue(additionColumnRequest),
                AllowEditing = allowEdit ? DefaultBoolean.True : DefaultBoolean.False,
                IsSmart = true,
                Name = devExpressGridColumnName,
                AllowMoving = allowMovingProperty == null
                    ? DefaultBoolean.True
                    : (bool)allowMovingProperty.GetValue(additionColumnRequest)
                        ? DefaultBoolean.True
                        : DefaultBoolean.False,
                FieldName = devExpressGridColumnName
            };

            return gridColumn;
        }

        internal static void ApplyLayoutSettingsToGridColumn(GridColumn gridControlColumn, GridLayoutColumn gridLayoutColumn)
        {
            gridControlColumn.ShowInColumnChooser = gridLayoutColumn.ShowInColumnChooser;
            gridControlColumn.Header = gridLayoutColumn.Header;
            gridControlColumn.Visible = gridLayoutColumn.Visible;
            gridControlColumn.VisibleIndex = gridLayoutColumn.VisibleIndex;
            // The column chooser caption prefers OriginalHeader and falls back to Header when it
            // is null.
            gridControlColumn.ColumnChooserHeaderCaption = gridLayoutColumn.OriginalHeader ?? gridLayoutColumn.Header;

            // A negative SortIndex means the layout has no sort position, and the column's current
            // index is left unchanged.
            if (gridLayoutColumn.SortIndex >= 0)
            {
                gridControlColumn.SortIndex = gridLayoutColumn.SortIndex;
            }

            // SortOrder 0 is skipped. Other values are cast directly, so stored numbers must
            // follow the ColumnSortOrder enum values.
            if (gridLayoutColumn.SortOrder > 0)
            {
                gridControlColumn.SortOrder = (ColumnSortOrder)gridLayoutColumn.SortOrder;
            }

            // The width is only taken for columns that are neither fixed-width nor pinned, and
            // only when it is between 0 and 3500 exclusive. For example, NaN, 0 or 4000 keep the
            // column's existing width.
            if (gridControlColumn.FixedWidth != true && gridControlColumn.Fixed == FixedStyle.None &&
                !double.IsNaN(gridLayoutColumn.Width) &&
                gridLayoutColumn.Width > 0 && gridLayoutColumn.Width < 3500)
            {
                gridControlColumn.Width = gridLayoutColumn.Width;
                gridControlColumn.MinWidth = 20;
            }

            if (gridLayoutColumn.UnboundType != null)
            {
                gridControlColumn.UnboundType = (UnboundColumnType)gridLayoutColumn.UnboundType;
            }

            // An empty stored format becomes null, and so does an empty unbound expression below,
            // so empty layout strings remove the setting instead of applying an empty format or
            // expression.
            GridColumnOptions.SetDisplayFormatString(
                gridControlColumn,
                gridLayoutColumn.DisplayFormat == string.Empty
                    ? null
                    : gridLayoutColumn.DisplayFormat);

            gridControlColumn.UnboundExpression = gridLayoutColumn.UnboundExpression == string.Empty
                                                      ? null
                                                      : gridLayoutColumn.UnboundExpression;
        }
    }
}
