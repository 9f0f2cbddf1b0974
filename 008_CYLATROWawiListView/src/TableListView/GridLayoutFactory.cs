/*
 * Builds GridLayout snapshots for a DevExpress grid in two ways: from the live state of its
 * columns, or as a base layout merged from grid columns and the properties of the displayed item
 * type. The live path copies each non-dynamic column's header, visibility, position, width, sort,
 * grouping, display format and unbound settings into an entry keyed by field name. The base path
 * matches each grid column to a property by field name. It resolves every setting from attached
 * default settings on the column, then property attributes, then the column's own values.
 * Properties without a column get entries built from attributes alone. Whether any property of the
 * type carries the legacy ListViewColumnSettingsAttribute is computed once and passed down,
 * because it changes the column-chooser default.
 */
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Framework.UI.WPF.AttachedProperties;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.ListView.GridControlBehavior;
using CYLATRO.Wawi.ListView.TableListView.Columns;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace CYLATRO.Wawi.ListView.TableListView;

/// <summary>
/// Factory for creating <see cref="GridLayout"/> instances for <see cref="TableListViewControl"/>.
/// </summary>
internal sealed class GridLayoutFactory
{
    /// <summary>
    /// Used only by the view-model overload of CreateBaseLayout to generate the grid columns; the
    /// parameterless constructor leaves it null.
    /// </summary>
    private readonly TableListViewColumnFactory _tableListViewColumnFactory;

    internal GridLayoutFactory() : this(null) { }

    internal GridLayoutFactory(TableListViewColumnFactory tableListViewColumnFactory)
    {
        _tableListViewColumnFactory = tableListViewColumnFactory;
    }

    /// <summary>
    /// Returns the shared empty layout rather than one derived from any grid.
    /// </summary>
    public GridLayout CreateDefault()
    {
        return GridLayout.Empty;
    }

    /// <summary>
    /// Retrieve the current <see cref="GridLayout"/> based on the state in the passed <paramref name="tableListViewControl"/>.
    /// </summary>
    /// <param name="tableListViewControl"> The <see cref="TableListViewControl"/> to get the current layout from.</param>
    /// <returns>The current <see cref="GridLayout"/>.</returns>
    public GridLayout GetCurrentLayout(TableListViewControl tableListViewControl)
    {
        // Reads the columns and the formatting string from the control and hands both to
        // GetLayoutFromColumns, so the saved layout reflects what the user currently sees.
        GridColumnCollection columns = tableListViewControl.GetColumns();

        return GetLayoutFromColumns(tableListViewControl.GetFormatting(), columns);
    }

    /// <summary>
    /// Get a <see cref="GridLayout"/> based on the values of the passed <see cref="GridColumnCollection"/>.
    /// </summary>
    /// <param name="columns">The columns to create the layout from.</param>
    /// <param name="formatting">The formatting data.</param>
    /// <returns>The created <see cref="GridLayout"/> from <paramref name="columns"/>.</returns>
    public GridLayout GetLayoutFromColumns(string formatting, GridColumnCollection columns)
    {
        // Keyed by FieldName; Dictionary.Add throws if two captured columns share a field name, so
        // field names must be unique among non-dynamic columns.
        Dictionary<string, GridLayoutColumn> layoutColumns = new(columns.Count);

        // Dynamically generated columns are filtered out so they are never persisted; ToList takes
        // a snapshot of the filtered columns before the loop reads them.
        foreach (GridColumn column in columns.Where(IsColumnCandidateForLayoutSettings).ToList())
        {
            double width = column.FixedWidth ? double.NaN : column.ActualWidth;   // NaN is important since otherwise the width will be set to the minimal width
                                                                                  // The width should only be explitely set if the user alread resized the column.
            int sortPriority = GetSortIndexValue(column, column.SortOrder);
            int order = GetSortOrderValue(column);
            // The enum is stored as its integer value so the layout object carries no DevExpress
            // type.
            int unboundType = (int)column.UnboundType;
            string fieldName = column.FieldName;

            string displayFormat = GridColumnOptions.GetDisplayFormatString(column);
            // Null when the column is not grouped or grouping is disabled for it; see
            // GetGroupIndexFromColumn.
            int? groupIndex = GetGroupIndexFromColumn(column);
            layoutColumns.Add(fieldName, new GridLayoutColumn(
                column.Header?.ToString(),
                column.Visible,
                column.VisibleIndex,
                column.ShowInColumnChooser,
                unboundType,
                column.UnboundExpression,
                width,
                sortPriority,
                order,
                column.ColumnChooserHeaderCaption?.ToString(),
                displayFormat,
                groupIndex));
        }

        // Unlike the base layouts, which use an empty string, this layout keeps the formatting
        // data taken from the control.
        GridLayout layout = new(layoutColumns, formatting);
        return layout;
    }

    /// <summary>
    /// Assigns the view model's data source to the grid as a side effect, even when that source
    /// turns out to be null. Columns are generated only when a source exists, and the grid view's
    /// AllowSorting setting is forwarded to the column factory. Without a view model or a data
    /// source, the result is GridLayout.Empty.
    /// </summary>
    internal GridLayout CreateBaseLayout(TableListViewModelBase tableListViewModel, Type genericItemType, GridControl gridControl, ColumnCustomizationsCollection columnCustomizations)
    {
        if (tableListViewModel is not null)
        {
            gridControl.ItemsSource = tableListViewModel.GetDataSource<IEnumerable>();

            if (gridControl.ItemsSource is not null)
            {
                IList<GridColumn> gridControlColumns = _tableListViewColumnFactory.CreateGridControlColumns(tableListViewModel, genericItemType, columnCustomizations, gridControl.View.AllowSorting);
                // The freshly generated columns are merged with the item type's properties, so the
                // result holds column-backed entries plus entries for properties that got no
                // column.
                GridLayout layout = ComposeColumnsFromGridColumnsAndProperties(gridControlColumns, genericItemType);

                return layout;
            }
        }

        return GridLayout.Empty;
    }

    /// <summary>
    /// Works in two passes. First, each grid column is matched by field name against the column
    /// properties of the type. Matched columns merge column and attribute defaults; unmatched ones
    /// are copied from the column alone. Second, every property from the column-generation list
    /// that is still missing gets an attribute-only entry. Example: columns Name and Total
    /// (unbound) with properties Name and Price give Name (merged), Total (column only) and Price
    /// (attribute only).
    /// </summary>
    private GridLayout ComposeColumnsFromGridColumnsAndProperties(IList<GridColumn> gridColumns, Type genericItemType)
    {
        // The two property lists come from different helpers: the first is used to match grid
        // columns, the second to add properties that have no column.
        List<PropertyInfo> columnProperties = ListViewColumnGenerator.GetColumnPropertiesFor(genericItemType);
        IList<PropertyInfo> properties = TableListViewColumnFactory.GetPropertiesForColumnGeneration(genericItemType);
        Dictionary<string, GridLayoutColumn> columns = [];
        // A single legacy-annotated property switches the whole type to legacy defaults for
        // visibility and column-chooser visibility.
        bool isAnnotatedWithLegacyColumnAttribute = properties.Any(IsAnnotatedWithLegacyColumnAttribute);

        foreach (GridColumn column in gridColumns)
        {
            // The first column with a given field name wins; later duplicates are skipped instead
            // of making Add throw.
            if (!columns.ContainsKey(column.FieldName))
            {
                PropertyInfo? property = columnProperties.FirstOrDefault(x => x.Name == column.FieldName);

                if (property is not null)
                {
                    GridLayoutColumn lcolumn = CreateColumnFrom(property, column, isAnnotatedWithLegacyColumnAttribute);
                    columns.Add(column.FieldName, lcolumn);
                }
                else
                {
                    GridLayoutColumn lcolumn = CreateColumnFrom(column);
                    columns.Add(column.FieldName, lcolumn);
                }
            }
        }


        // Properties that already got an entry in the first pass are not overwritten by
        // attribute-only defaults.
        foreach (PropertyInfo p in properties)
        {
            if (!columns.ContainsKey(p.Name))
            {
                GridLayoutColumn lcolumn = CreateColumnFrom(p, isAnnotatedWithLegacyColumnAttribute);
                columns.Add(p.Name, lcolumn);
            }
        }

        GridLayout layout = new(columns, string.Empty);
        return layout;
    }

    /// <summary>
    /// Create a base <see cref="GridLayout"/> from a generic item type that is the type of the items displayed by a <see cref="GridControl"/> instance that contains properties that are annotated with <see cref="ListViewColumnSettingsAttribute"/>.
    /// </summary>
    /// <param name="gridControl">The instance of the grid control that contains the columns.</param>
    /// <param name="genericItemType">The generic item type without any DevExpress entries.</param>
    /// <returns>A <see cref="GridLayout"/> instance that contains all passed columns.</returns>
    internal GridLayout CreateBaseLayout(GridControl gridControl, Type genericItemType)
    {
        // Uses the columns already present on the grid instead of generating new ones, so no
        // column factory or data source is needed on this path.
        GridColumnCollection gridColumns = gridControl.Columns;

        return
            ComposeColumnsFromGridColumnsAndProperties(gridColumns, genericItemType);
    }

    /// <summary>
    /// Used as the filter in GetLayoutFromColumns, so only non-dynamic columns are saved.
    /// </summary>
    private bool IsColumnCandidateForLayoutSettings(GridColumn x)
    {
        return !ListViewColumnGenerator.IsDynamicGeneratedColumn(x);
    }

    #region DefaultValues

    #region DefaultHeader

    private object GetDefaultColumnChooserHeaderByProperty(PropertyInfo modelProperty)
    {
        // The attribute metadata is checked first, so properties without a DisplayAttribute return
        // null straight away and the caller's fallback chain moves on. DisplayAttribute.GetName
        // can also return null when no name is set.
        if (modelProperty.CustomAttributes.Any(attribute => attribute.AttributeType == typeof(DisplayAttribute)))
        {
            DisplayAttribute? layout = modelProperty.GetCustomAttributeValueOrDefault<DisplayAttribute, DisplayAttribute>(
                gc => gc);

            if (layout != null)
                return layout.GetName();
        }

        return null;
    }

    /// <summary>
    /// Reads the same attached default header as the header lookup, so one attached default header
    /// value supplies both the header and the column-chooser caption.
    /// </summary>
    private object GetDefaultColumnChooserHeaderByColumn(ColumnBase column)
    {
        return column.GetValue(ColumnDefaultSettings.DefaultHeaderProperty);
    }

    private object GetDefaultColumnChooserHeader(PropertyInfo modelProperty, ColumnBase column)
    {
        object? defaultColumnChooserHeaderColumn = GetDefaultColumnChooserHeaderByColumn(column);

        // Precedence: attached default header, then the DisplayAttribute name, then the column's
        // own chooser caption, then the property name. Example: no attached value and
        // [Display(Name = "Price")] give "Price" even if the column has a caption.
        return defaultColumnChooserHeaderColumn

               ?? GetDefaultColumnChooserHeaderByProperty(modelProperty)
               ?? column.ColumnChooserHeaderCaption

               // unusual fallback
               ?? modelProperty.Name;
    }

    private object GetDefaultColumnChooserHeader(PropertyInfo modelProperty)
    {
        // Without a column, only the DisplayAttribute name or the property name can apply, so the
        // result is never null.
        return

            GetDefaultColumnChooserHeaderByProperty(modelProperty)
            ?? modelProperty.Name;
    }

    private object GetDefaultHeaderByProperty(PropertyInfo modelProperty)
    {
        if (modelProperty.CustomAttributes.Any(attribute => attribute.AttributeType == typeof(DisplayAttribute)))
        {
            DisplayAttribute? layout = modelProperty.GetCustomAttributeValueOrDefault<DisplayAttribute, DisplayAttribute>(
                gc => gc);

            if (layout is not null)
            {
                return layout.GetName();
            }
        }

        return null;
    }

    private object GetDefaultHeaderByColumn(ColumnBase column)
    {
        // Null when no attached default header was set, which lets the fallback chain in
        // GetDefaultHeader continue.
        object? header = column.GetValue(ColumnDefaultSettings.DefaultHeaderProperty);

        if (header is not null) return header;
        return null;
    }

    private object GetDefaultHeader(PropertyInfo modelProperty, ColumnBase column)
    {
        object? defaultHeaderColumn = GetDefaultHeaderByColumn(column);

        // Precedence: attached default header, then DisplayAttribute name, then column.Header,
        // then property name; the final fallback keeps ToString in the callers from being called
        // on null.
        return defaultHeaderColumn

               ?? GetDefaultHeaderByProperty(modelProperty)
               ?? column.Header

               // unusual fallback
               ?? modelProperty.Name;
    }

    private object GetDefaultHeader(PropertyInfo modelProperty)
    {
        return

            GetDefaultHeaderByProperty(modelProperty)

            // unusual fallback
            ?? modelProperty.Name;
    }

    #endregion

    #region DefaultActualWidth

    /// <summary>
    /// Per property, the legacy attribute takes precedence over TableListViewColumnAttribute. NaN
    /// means no width was configured, which callers treat as "fall back" or "leave unset".
    /// </summary>
    private double GetDefaultWidthByProperty(PropertyInfo modelProperty)
    {
        #region Backward compatibility

        if (IsAnnotatedWithLegacyColumnAttribute(modelProperty))
        {
            return modelProperty.GetCustomAttributeValueOrDefault<ListViewColumnSettingsAttribute, double>(
                dv => dv.ColumnWidth, double.NaN);
        }

        #endregion

        return modelProperty.GetCustomAttributeValueOrDefault<TableListViewColumnAttribute, double>(dv => dv.ColumnWidth, double.NaN);
    }

    /// <summary>
    /// Both lookups return the same ListViewSortDirectionAttribute; the callers read its direction
    /// and its SortIndex separately.
    /// </summary>
    private ListViewSortDirectionAttribute? GetSortOrderByPropertyAttribute(PropertyInfo modelProperty)
    {
        return modelProperty.GetCustomAttributeValueOrDefault<ListViewSortDirectionAttribute, ListViewSortDirectionAttribute>(dv => dv);
    }

    private ListViewSortDirectionAttribute? GetSortIndexByPropertyAttribute(PropertyInfo modelProperty)
    {
        return modelProperty.GetCustomAttributeValueOrDefault<ListViewSortDirectionAttribute, ListViewSortDirectionAttribute>(dv => dv);
    }

    /// <summary>
    /// Precedence: attribute SortIndex, then the column's SortIndex, then -1 for property-only
    /// entries with no attribute.
    /// </summary>
    private int GetDefaultSortIndex(PropertyInfo modelProperty, ColumnBase? column)
    {
        ListViewSortDirectionAttribute? sortIndexAttribute = GetSortIndexByPropertyAttribute(modelProperty);
        if (sortIndexAttribute is not null) return sortIndexAttribute.SortIndex;

        if (column is not null)
            return column.SortIndex;

        return -1;
    }

    private ColumnSortOrder GetDefaultSortOrderByProperty(PropertyInfo modelProperty, ColumnBase? column)
    {
        ListViewSortDirectionAttribute? sortOrderAttribute = GetSortOrderByPropertyAttribute(modelProperty);

        if (sortOrderAttribute is not null)
        {
            // Any direction other than Ascending maps to Descending, so the attribute can only
            // yield Ascending or Descending, never None.
            if(sortOrderAttribute.DefaultSortDirection != ListSortDirection.Ascending)
            {
                return ColumnSortOrder.Descending;
            }

            return ColumnSortOrder.Ascending;
        }

        // Only when no attribute exists does the column's current sort order apply; property-only
        // entries pass no column and get None.
        if (column is not null)
            return column.SortOrder;

        return ColumnSortOrder.None;
    }

    private double GetDefaultWidthByColumn(ColumnBase column)
    {
        return column.ActualWidth;
    }

    private double GetDefaultWidth(PropertyInfo modelProperty)
    {
        return
            GetDefaultWidthByProperty(modelProperty);
    }

    /// <summary>
    /// The attribute width wins here, unlike most other settings where the column's attached
    /// defaults come first. Example: ColumnWidth 120 gives 120; no attribute gives NaN, so the
    /// column's ActualWidth is used.
    /// </summary>
    private double GetDefaultWidth(PropertyInfo modelProperty, ColumnBase column)
    {
        double defaultWidthColumn = GetDefaultWidthByProperty(modelProperty);

        return double.IsNaN(defaultWidthColumn) ?
            GetDefaultWidthByColumn(column) : defaultWidthColumn;
    }
    /// <summary>
    /// A grouping already present on the column overrides the DefaultGroupByAttribute. Example:
    /// attribute GroupIndex 1 with an ungrouped column gives 1; the same column grouped at index 0
    /// gives 0.
    /// </summary>
    private int? GetDefaultGroupIndex(PropertyInfo modelProperty, ColumnBase column)
    {
        int? groupIndexFromAttribute = GetDefaultGroupIndexByProperty(modelProperty);
        int? groupIndexFromColumn = GetGroupIndexFromColumn(column);

        return groupIndexFromColumn ?? groupIndexFromAttribute;
    }

    #endregion

    #region DefaultIsVisible

    private bool? GetDefaultVisibilityByColumn(ColumnBase column)
    {
        // The attached property is read as a nullable bool so that "not set" can be told apart
        // from an explicit false.
        bool? isVisible = (bool?)column.GetValue(ColumnDefaultSettings.DefaultIsVisibleProperty);

        if (isVisible.HasValue)
            return isVisible.Value;

        return null;
    }

    private bool GetDefaultVisibilityByProperty(PropertyInfo modelProperty, bool isTypeAnnotatedWithLegacyColumnAttribute)
    {
        // Visibility defaults to false when no attribute supplies a value, whichever flag is
        // passed in.
        bool defaultValue = isTypeAnnotatedWithLegacyColumnAttribute ? false : false; // yes, this is intended behavior of CYLATRO legacy table list view columns

        #region Backward compatibility

        if (IsAnnotatedWithLegacyColumnAttribute(modelProperty))
        {
            return
                modelProperty.GetCustomAttributeValueOrDefault<ListViewColumnSettingsAttribute, bool>(
                    dv => dv.IsVisible, defaultValue);
        }

        #endregion

        return modelProperty.GetCustomAttributeValueOrDefault<TableListViewColumnAttribute, bool>(
            dv => dv.IsVisible, defaultValue);
    }

    internal static bool IsAnnotatedWithLegacyColumnAttribute(PropertyInfo modelProperty)
    {
        // Compares attribute metadata by exact type, so an attribute derived from
        // ListViewColumnSettingsAttribute is not counted as legacy.
        return modelProperty.CustomAttributes.Any(x => x.AttributeType == typeof(ListViewColumnSettingsAttribute));
    }

    internal static bool IsAnnotatedWithLegacyColumnAttribute(IEnumerable<PropertyInfo> modelProperties)
    {
        // Same test as the per-property overload, applied across a whole property set.
        return modelProperties.Any(IsAnnotatedWithLegacyColumnAttribute);
    }

    private bool GetDefaultVisibility(PropertyInfo modelProperty, bool isTypeAnnotatedWithLegacyColumnAttribute)
    {
        return GetDefaultVisibilityByProperty(modelProperty, isTypeAnnotatedWithLegacyColumnAttribute);
    }

    /// <summary>
    /// An attached default visibility on the column wins; only when it is unset do the property
    /// attributes decide.
    /// </summary>
    private bool GetDefaultVisibility(PropertyInfo modelProperty, ColumnBase column, bool isTypeAnnotatedWithLegacyColumnAttribute)
    {
        bool? defaultVisibleColumn = GetDefaultVisibilityByColumn(column);

        if (!defaultVisibleColumn.HasValue)
            return GetDefaultVisibilityByProperty(modelProperty, isTypeAnnotatedWithLegacyColumnAttribute);

        return defaultVisibleColumn.Value;
    }

    #endregion

    #region DefaultShowInColumnChooser

    private bool? GetDefaultVisibilityInColumnChooserByColumn(ColumnBase column)
    {
        bool? isVisibleInColumnChooser = (bool?)column.GetValue(ColumnDefaultSettings.DefaultShowInColumnChooserProperty);

        if (isVisibleInColumnChooser.HasValue)
            return isVisibleInColumnChooser.Value;

        return null;
    }

    private bool GetDefaultVisibilityInColumnChooserByProperty(PropertyInfo modelProperty, bool isTypeAnnotatedWithLegacyColumnAttribute)
    {
        // For types where any property carries the legacy attribute, properties default to being
        // shown in the column chooser; otherwise they default to hidden there. Example: a legacy
        // type with an unannotated property gives true.
        bool defaultValue = isTypeAnnotatedWithLegacyColumnAttribute ? true : false;

        #region Backward compatibility

        if (IsAnnotatedWithLegacyColumnAttribute(modelProperty))
        {
            return
                modelProperty.GetCustomAttributeValueOrDefault<ListViewColumnSettingsAttribute, bool>(
                    dv => dv.ShowColumnInColumnChooser, defaultValue);
        }

        #endregion

        return

            // set standard value since DevExpress allows it only with columns
            modelProperty.GetCustomAttributeValueOrDefault<TableListViewColumnAttribute, bool>(
                dv => dv.ShowColumnInColumnChooser, defaultValue);
    }

    private bool GetDefaultVisibilityInColumnChooser(PropertyInfo modelProperty, bool isTypeAnnotatedWithLegacyColumnAttribute)
    {
        return

            GetDefaultVisibilityInColumnChooserByProperty(modelProperty, isTypeAnnotatedWithLegacyColumnAttribute);
    }

    private int? GetDefaultGroupIndexByProperty(PropertyInfo modelProperty)
    {
        // The -1 fallback and any other negative value become null, meaning "not grouped".
        var group = modelProperty.GetCustomAttributeValueOrDefault<DefaultGroupByAttribute, int>(gb => gb.GroupIndex, -1);
        return group < 0 ? null : group;
    }

    /// <summary>
    /// An attached column setting wins over the attributes, following the same pattern as
    /// visibility.
    /// </summary>
    private bool GetDefaultVisibilityInColumnChooser(PropertyInfo modelProperty, ColumnBase column, bool isTypeAnnotatedWithLegacyColumnAttribute)
    {
        bool? defaultVisibleInColumnChooserColumn = GetDefaultVisibilityInColumnChooserByColumn(column);

        if (!defaultVisibleInColumnChooserColumn.HasValue)
            return GetDefaultVisibilityInColumnChooserByProperty(modelProperty, isTypeAnnotatedWithLegacyColumnAttribute);

        return defaultVisibleInColumnChooserColumn.Value;
    }

    #endregion

    #region DefaultVisibleIndex

    private int? GetDefaultVisibleIndexByColumn(ColumnBase column)
    {
        // Cast to int? so that an unset attached value yields null and the caller falls back to
        // the attributes.
        int? visibleIndex = (int?)column.GetValue(ColumnDefaultSettings.DefaultVisibleIndexProperty);

        if (visibleIndex.HasValue)
            return visibleIndex.Value;

        return null;
    }

    private int GetDefaultVisibleIndexByProperty(PropertyInfo modelProperty)
    {
        #region Backward compatibility

        if (IsAnnotatedWithLegacyColumnAttribute(modelProperty))
        {
            // Legacy-annotated properties read VisibleIndex from the legacy attribute, with 9999
            // as the fallback value passed to the helper.
            return
                modelProperty.GetCustomAttributeValueOrDefault<ListViewColumnSettingsAttribute, int>(
                    dv => dv.VisibleIndex, 9999);
        }

        #endregion

        // The newer attribute is read without an explicit fallback value.
        return
            modelProperty.GetCustomAttributeValueOrDefault<TableListViewColumnAttribute, int>(dv => dv.VisibleIndex);
    }

    private int GetDefaultVisibleIndex(PropertyInfo modelProperty)
    {
        return

            GetDefaultVisibleIndexByProperty(modelProperty);
    }

    /// <summary>
    /// An attached default visible index on the column overrides the attribute-derived index.
    /// </summary>
    private int GetDefaultVisibleIndex(PropertyInfo modelProperty, ColumnBase column)
    {
        int? defaultValueColumn = GetDefaultVisibleIndexByColumn(column);

        if (!defaultValueColumn.HasValue)
            return GetDefaultVisibleIndexByProperty(modelProperty);

        return defaultValueColumn.Value;
    }
    #endregion

    #endregion

    /// <summary>
    /// Copies the live column state with no attribute lookup. It is used for grid columns that
    /// match no property. Width comes from column.Width.Value, whereas GetLayoutFromColumns uses
    /// ActualWidth or NaN.
    /// </summary>
    internal GridLayoutColumn CreateColumnFrom(ColumnBase column)
    {
        string name = column.Header?.ToString();
        string columnChooserHeader = column.ColumnChooserHeaderCaption?.ToString();
        bool isVisible = column.Visible;
        int visibleIndex = column.VisibleIndex;
        double actualWidth = column.Width.Value;
        bool showColumnChooser = column.ShowInColumnChooser;
        var unboundType = (int)column.UnboundType;
        var unboundExpression = column.UnboundExpression;
        int sortOrder = GetSortOrderValue(column);
        int sortPriority = GetSortIndexValue(column, column.SortOrder);
        string displayFormat = GridColumnOptions.GetDisplayFormatString(column);
        int? groupIndex = GetGroupIndexFromColumn(column);

        return new GridLayoutColumn(
            name,
            isVisible,
            visibleIndex,
            showColumnChooser,
            unboundType,
            unboundExpression,
            actualWidth,
            sortPriority,
            sortOrder,
            columnChooserHeader,
            displayFormat,
            groupIndex);
    }


    /// <summary>
    /// Example: a column with SortOrder None and SortIndex 2 yields -1; the same column sorted
    /// Descending yields 2.
    /// </summary>
    private static int GetSortIndexValue(ColumnBase column, ColumnSortOrder sortOrder)
    {
        return (sortOrder is not ColumnSortOrder.Ascending
                          && sortOrder is not ColumnSortOrder.Descending) ? -1 : column.SortIndex;
    }

    /// <summary>
    /// Any value other than Ascending or Descending collapses to None before conversion to int.
    /// </summary>
    private static int GetSortOrderValue(ColumnBase column)
    {
        return column.SortOrder is ColumnSortOrder.Ascending ? (int)ColumnSortOrder.Ascending :
            column.SortOrder is ColumnSortOrder.Descending ? (int)ColumnSortOrder.Descending :
            (int)ColumnSortOrder.None;
    }

    private static int? GetGroupIndexFromColumn(ColumnBase column)
    {
        // Grouping must not be explicitly disabled (DefaultBoolean.False). A column set to False
        // yields null even if it reports IsGrouped.
        if (column is GridColumn gridColumn && gridColumn.AllowGrouping != DevExpress.Utils.DefaultBoolean.False && gridColumn.IsGrouped)
        {
            // Only a column that is grouped, and not explicitly barred from grouping, reports its
            // position in the grouping order.
            return gridColumn.GroupIndex;
        }
        return null;
    }

    /// <summary>
    /// Builds an entry for a property that has no grid column. Header, visibility, position, width,
    /// sort and grouping all come from attributes or fixed defaults. The unbound type is 0 and the
    /// expression is null. This overload passes no display format.
    /// </summary>
    internal GridLayoutColumn CreateColumnFrom(PropertyInfo modelProperty, bool isTypeAnnotatedWithLegacyColumnAttribute)
    {
        string name = GetDefaultHeader(modelProperty).ToString();
        string columnChooserHeader = GetDefaultColumnChooserHeader(modelProperty).ToString();
        bool isVisible = GetDefaultVisibility(modelProperty, isTypeAnnotatedWithLegacyColumnAttribute);
        int visibleIndex = GetDefaultVisibleIndex(modelProperty);
        double actualWidth = GetDefaultWidthByProperty(modelProperty);
        bool showColumnChooser = GetDefaultVisibilityInColumnChooser(modelProperty, isTypeAnnotatedWithLegacyColumnAttribute);
        int unboundType = 0;
        string? unboundExpression = null;
        // Passing column: null turns off the column fallbacks, so without a sort attribute the
        // sort index is -1 and the order is None.
        int sortPriority = GetDefaultSortIndex(modelProperty, column: null);
        int sortOrder = (int)GetDefaultSortOrderByProperty(modelProperty, column: null);
        int? groupIndex = GetDefaultGroupIndexByProperty(modelProperty);

        return new GridLayoutColumn(
            name,
            isVisible,
            visibleIndex,
            showColumnChooser,
            unboundType,
            unboundExpression,
            actualWidth,
            sortPriority,
            sortOrder,
            columnChooserHeader,
            groupIndex);
    }

    /// <summary>
    /// Merges a property with its matching grid column. Most settings prefer the column's attached
    /// defaults, then the attributes, then the column's own values, but width prefers the
    /// attribute. Display format and unbound settings are always taken from the column.
    /// </summary>
    internal GridLayoutColumn CreateColumnFrom(PropertyInfo modelProperty, ColumnBase column, bool isTypeAnnotatedWithOldColumnAttribute)
    {
        string name = GetDefaultHeader(modelProperty, column).ToString();
        string columnChooserHeader = GetDefaultColumnChooserHeader(modelProperty, column).ToString();
        bool isVisible = GetDefaultVisibility(modelProperty, column, isTypeAnnotatedWithOldColumnAttribute);
        int visibleIndex = GetDefaultVisibleIndex(modelProperty, column);
        double actualWidth = GetDefaultWidth(modelProperty, column);
        bool showColumnChooser = GetDefaultVisibilityInColumnChooser(modelProperty, column, isTypeAnnotatedWithOldColumnAttribute);
        string displayFormat = GridColumnOptions.GetDisplayFormatString(column);
        var unboundType = (int)column.UnboundType;
        string unboundExpression = column.UnboundExpression;
        int sortPriority = GetDefaultSortIndex(modelProperty, column);
        int sortOrder = (int)GetDefaultSortOrderByProperty(modelProperty, column);
        int? groupIndex = GetDefaultGroupIndex(modelProperty, column);

        return new GridLayoutColumn(
            name,
            isVisible,
            visibleIndex,
            showColumnChooser,
            unboundType,
            unboundExpression,
            actualWidth,
            sortPriority,
            sortOrder,
            columnChooserHeader,
            displayFormat,
            groupIndex);
    }
}
