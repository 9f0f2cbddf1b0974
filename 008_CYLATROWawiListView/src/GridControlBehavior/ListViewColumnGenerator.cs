/*
 * Configures the columns of a grid control from attributes on the row item's properties, and
 * builds extra columns at runtime from collection-valued properties.
 * ApplyColumnAnnotationsToColumnCollection matches each property to the column with the same field
 * name, skips missing or generated columns, builds a layout model through GridLayoutFactory, and
 * applies settings to the column. LayoutDefault mode first applies header, width, visibility,
 * default sort and grouping, and then renumbers VisibleIndex. LayoutRestore mode leaves those
 * untouched and only reapplies the runtime settings and the checkbox template.
 * GenerateDynamicColumnsFor picks the largest collection in the data source and creates one column
 * per element of it.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using CYLATRO.Data.Contracts.Annotations;
using CYLATRO.Data.Contracts.TransferObjects;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Framework.UI.WPF.AttachedProperties;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.ListView.Contracts.Reflection;
using CYLATRO.Wawi.ListView.TableListView;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.ListView.GridControlBehavior;

public static class ListViewColumnGenerator
{
    /// <summary>
    /// Generated field names start with this prefix unless a field name property is configured.
    /// IsDynamicGeneratedColumn matches the prefix case-insensitively, and the annotation pass
    /// skips every column it matches.
    /// </summary>
    public const string DynamicColumnPrefix = "dynamicGeneratedColumn";

    internal static bool IsDynamicGeneratedColumn(ColumnBase column)
    {
        return IsDynamicGeneratedColumn(column.FieldName);
    }

    internal static bool IsDynamicGeneratedColumn(string fieldName)
    {
        return fieldName.StartsWith(DynamicColumnPrefix, StringComparison.OrdinalIgnoreCase);
    }

    internal static bool IsErrorMessageColumn(ColumnBase column)
    {
        // The comparison is exact and case-sensitive, so a column named "message" does not match.
        return column.FieldName == "Message";
    }

    /// <summary>
    /// Returns without any change when the template, the service or the property is null. Both the
    /// template and the service default to null in ApplyColumnAnnotationsToColumnCollection, so
    /// permissions apply only when the caller passes them.
    /// </summary>
    private static void ApplyModelPermissionsToColumn(PropertyInfo modelProperty, GridColumnBase column, ControlTemplate hideColumnTemplate, IUserAccountService userAccountService)
    {
        if (hideColumnTemplate == null
            || userAccountService == null
            || modelProperty == null)
        {
            return;
        }

        if (modelProperty.CustomAttributes.Any(attribute => attribute.AttributeType == typeof(InspectPermissionAttribute)))
        {
            // Collects every InspectPermissionAttribute on the property; a null result becomes an
            // empty list, so the steps below only run when at least one exists.
            var propertyPermissions = modelProperty.GetCustomAttributesValuesOrDefault<InspectPermissionAttribute, InspectPermissionAttribute>(attr => attr)?.ToList()
                                        ?? [];

            // Null when the property has no EditableAttribute; in that case canWrite below is
            // false.
            var editable = modelProperty.GetCustomAttributeValueOrDefault<EditableAttribute, EditableAttribute>(edit => edit)
                ?.AllowEdit;

            if (propertyPermissions.Any())
            {
                var canRead = GetCanRead(propertyPermissions, userAccountService);
                // Example: the property has Editable(true), the read right is granted, there is no
                // Modify attribute and the column's AllowEditing is not False, so canWrite is
                // true. Without an EditableAttribute, any permission-annotated column ends up
                // read-only.
                var canWrite = editable == true && canRead && GetCanWrite(column, propertyPermissions, userAccountService);

                // default behaviour, if no permission
                if (!canRead)
                {
                    column.DisplayTemplate = hideColumnTemplate;
                    column.AllowPrinting = false;
                }
                else
                {
                    column.DisplayTemplate = column.DisplayTemplate;
                }

                // default behaviour, if no permission
                column.AllowEditing = (canRead && canWrite)
                    ? DefaultBoolean.True
                    : DefaultBoolean.False;
            }
        }
    }

    /// <summary>
    /// An earlier explicit AllowEditing of False vetoes writing, whatever the user's rights. Only
    /// the first Modify attribute is checked, and having none means writing is allowed.
    /// </summary>
    private static bool GetCanWrite(GridColumnBase column, List<InspectPermissionAttribute> propertyPermissions, IUserAccountService userAccountService)
    {
        if (column.AllowEditing == DefaultBoolean.False)
        {
            return false;
        }

        var writePermission = propertyPermissions.FirstOrDefault(x => x.TargetAccess == TargetAccess.Modify);

        return writePermission == null || userAccountService.AuthorizeCurrentUser(writePermission.BenutzerRecht);
    }

    private static bool GetCanRead(List<InspectPermissionAttribute> propertyPermissions, IUserAccountService userAccountService)
    {
        // SingleOrDefault throws InvalidOperationException when the property has more than one
        // Read attribute. Having none means the column is readable.
        var readPermission = propertyPermissions.SingleOrDefault(x => x.TargetAccess == TargetAccess.Read);

        return readPermission == null || userAccountService.AuthorizeCurrentUser(readPermission.BenutzerRecht);
    }

    /// <summary>
    /// Entry point for both modes. Columns are looked up by property name, so a property without a
    /// matching column, or with a generated column, is skipped silently.
    /// </summary>
    internal static void ApplyColumnAnnotationsToColumnCollection(GridControl gridControl, ColumnAnnotationProcess consideredColumnAnnotations,
        List<PropertyInfo> itemProperties, ControlTemplate hideColumnTemplate = null, IUserAccountService userAccountService = null)
    {
        var columnCollection = gridControl.Columns;

        // Computed once for the whole property list and passed to every CreateColumnFrom call, so
        // all columns are built under the same mode.
        var hasLegacyGridLayoutAttributes = GridLayoutFactory.IsAnnotatedWithLegacyColumnAttribute(itemProperties);

        var gridLayoutFactory = new GridLayoutFactory();

        switch (consideredColumnAnnotations)
        {
            case ColumnAnnotationProcess.LayoutRestore:
                // When this resource is not found, checkbox template handling is skipped entirely
                // in restore mode.
                var needsEditTemplateSelector = gridControl.TryFindResource("CharBoolCheckbox") as DataTemplate;

                foreach (var itemProperty in itemProperties)
                {
                    var matchingGridColumn = columnCollection.GetColumnByFieldName(itemProperty.Name);

                    if (!AllowColumnChanges(matchingGridColumn))
                    {
                        continue;
                    }

                    if (needsEditTemplateSelector != null)
                    {
                        // Assigns the checkbox template and switches the filter popup to list mode
                        // for properties that ask to be shown as checkboxes.
                        if (DisplayColumnAsCheckbox(itemProperty))
                        {
                            matchingGridColumn.CellDisplayTemplate = needsEditTemplateSelector;

                            matchingGridColumn.FilterPopupMode = FilterPopupMode.List;
                        }
                        else
                        {
                            // Clears the template only if it is the exact checkbox template. A
                            // restored column that no longer asks for a checkbox loses it, while
                            // any other display template stays in place.
                            if (matchingGridColumn.CellDisplayTemplate == needsEditTemplateSelector)
                            {
                                matchingGridColumn.CellDisplayTemplate = null;
                            }
                        }
                    }

                    // The layout model supplies the display format used by
                    // ApplyRuntimeAnnotations; permissions and editing come from the property
                    // itself.
                    var gridLayoutColumn = gridLayoutFactory.CreateColumnFrom(itemProperty, matchingGridColumn, hasLegacyGridLayoutAttributes);

                    ApplyRuntimeAnnotations(hideColumnTemplate, userAccountService, gridLayoutColumn, matchingGridColumn,
                        itemProperty);
                }

                break;

            // Default mode applies the layout defaults before the runtime annotations, so
            // permission and editing rules are applied after the default settings.
            case ColumnAnnotationProcess.LayoutDefault:

                foreach (var itemProperty in itemProperties)
                {
                    var matchingGridColumn = columnCollection.GetColumnByFieldName(itemProperty.Name);

                    if (!AllowColumnChanges(matchingGridColumn))
                    {
                        continue;
                    }

                    var gridLayoutColumn = gridLayoutFactory.CreateColumnFrom(itemProperty, matchingGridColumn, hasLegacyGridLayoutAttributes);

                    ApplyDefaultLayoutAnnotations(gridControl, gridLayoutColumn, matchingGridColumn, itemProperty);

                    ApplyRuntimeAnnotations(hideColumnTemplate, userAccountService, gridLayoutColumn, matchingGridColumn,
                        itemProperty);
                }

                // Runs once, after every column has been configured, because it assigns positions
                // across the whole collection.
                ReorderColumns(itemProperties, columnCollection);

                break;

            default:
                // Any value other than the two handled modes throws.
                throw new ArgumentOutOfRangeException(nameof(consideredColumnAnnotations), consideredColumnAnnotations, null);
        }
    }

    /// <summary>
    /// True only when ListViewColumnSettingsAttribute is declared on the property with
    /// VisualizeAsCheckbox set. This lookup does not pass inherit: true, unlike the other settings
    /// lookups in this class.
    /// </summary>
    private static bool DisplayColumnAsCheckbox(PropertyInfo propertyInfo)
    {
        var gridLayoutColumnAttribute = propertyInfo.GetCustomAttribute<ListViewColumnSettingsAttribute>();

        return (gridLayoutColumnAttribute?.VisualizeAsCheckbox ?? false);
    }

    /// <summary>
    /// Header, width and visibility come from the layout model, while the default sort and grouping
    /// are read straight from the property's attributes.
    /// </summary>
    private static void ApplyDefaultLayoutAnnotations(GridControl gridControl, GridLayoutColumn columnModel, GridColumn matchingGridColumn, PropertyInfo itemProperty)
    {
        ApplyModelHeaderNameToColumn(columnModel, matchingGridColumn);

        ApplyModelVisibilitySettingsToColumn(columnModel, matchingGridColumn);

        ApplyModelSortDirectionToColumn(gridControl, itemProperty, matchingGridColumn);

        ApplyModelGroupingToColumn(itemProperty, matchingGridColumn);
    }

    /// <summary>
    /// Order matters here. ApplyModelEditableToColumn sets AllowEditing,
    /// ApplyModelPermissionsToColumn then reads that value as a veto and may overwrite it, and the
    /// cell template and provider customization run last, so they can still change the result.
    /// </summary>
    private static void ApplyRuntimeAnnotations(ControlTemplate hideColumnTemplate, IUserAccountService userAccountService,
        GridLayoutColumn columnModel, GridColumn matchingGridColumn, PropertyInfo itemProperty)
    {
        ApplyModelVisibilityForColumnChooserToColumn(itemProperty, matchingGridColumn);

        ApplyModelEditableToColumn(itemProperty, matchingGridColumn);

        ApplyModelPermissionsToColumn(itemProperty, matchingGridColumn, hideColumnTemplate, userAccountService);

        ApplyModelCellEditableToColumn(itemProperty, matchingGridColumn);

        ApplyModelColumnCustomization(itemProperty, matchingGridColumn);
        ApplyAllowGroupingToColumn(itemProperty, matchingGridColumn);

        // A blank or missing display format leaves the column's current format string in place.
        if (columnModel != null
            && !string.IsNullOrWhiteSpace(columnModel.DisplayFormat))
        {
            GridColumnOptions.SetDisplayFormatString(matchingGridColumn, columnModel.DisplayFormat);
        }
    }

    /// <summary>
    /// Positions come first from property attributes and then from the XAML definition.
    /// VisibleIndex is then numbered 0, 1, 2 and so on in the resulting order, so three ordered
    /// columns get 0, 1 and 2.
    /// </summary>
    private static void ReorderColumns(List<PropertyInfo> itemProperties, GridColumnCollection columnCollection)
    {
        var orderContainer = new ColumnOrderContainer(itemProperties, columnCollection);
        orderContainer.ReorderByPropertyAttribute(itemProperties, columnCollection);
        orderContainer.ReorderByXamlDefinition(columnCollection);

        var visibleIndexCounter = 0;
        orderContainer.GetColumnsOrdered().ForEach(v => v.VisibleIndex = visibleIndexCounter++);
    }

    private static bool AllowColumnChanges(GridColumn matchingGridColumn)
    {
        // Null means no column matched the property name; generated columns are kept out of the
        // annotation pass.
        return matchingGridColumn != null
               && !IsDynamicGeneratedColumn(matchingGridColumn);
    }

    private static void ApplyModelHeaderNameToColumn(GridLayoutColumn columnLayout, ColumnBase column)
    {
        // The visible header and the caption shown in the column chooser can differ; both come
        // from the layout model.
        column.Header = columnLayout.Header;
        column.ColumnChooserHeaderCaption = columnLayout.OriginalHeader;
    }

    private static void ApplyModelCellEditableToColumn(PropertyInfo modelProperty, GridColumnBase column)
    {
        if (modelProperty == null)
        {
            return;
        }

        // The selector is replaced whenever the property qualifies; otherwise the column's current
        // selector is kept.
        if (NeedsEditTemplates(modelProperty))
        {
            column.CellTemplateSelector = new CellEditTemplateSelector();
        }
    }

    /// <summary>
    /// True for an EditableAttribute of either AllowEdit value, for
    /// ListViewColumnEditableAttribute, or when the property's type or its declaring type
    /// implements IListViewRowEditable. Attribute types must match exactly, so subclasses do not
    /// count.
    /// </summary>
    internal static bool NeedsEditTemplates(PropertyInfo modelProperty)
    {
        return modelProperty.CustomAttributes.Any(attribute => attribute.AttributeType == typeof(ListViewColumnEditableAttribute)
               || attribute.AttributeType == typeof(EditableAttribute))
            || typeof(IListViewRowEditable).IsAssignableFrom(modelProperty.PropertyType)
            || typeof(IListViewRowEditable).IsAssignableFrom(modelProperty.DeclaringType);
    }

    private static void ApplyModelColumnCustomization(PropertyInfo modelProperty, ColumnBase column)
    {
        if (modelProperty == null)
        {
            return;
        }

        // Any derived attribute type counts here. GetCustomAttribute throws
        // AmbiguousMatchException if the property carries more than one such attribute.
        if (modelProperty.CustomAttributes.Any(attribute => typeof(ListViewColumnCustomizationAttribute).IsAssignableFrom(attribute.AttributeType)))
        {
            var customizationAttribute = modelProperty.GetCustomAttribute<ListViewColumnCustomizationAttribute>(true);

            if (!typeof(IColumnCustomizationProvider).IsAssignableFrom(customizationAttribute.CustomizationProvider))
            {
                return;
            }

            // A new provider is created for every column on every pass; Activator needs a public
            // parameterless constructor. Types that do not implement the interface are skipped.
            var columnCustomizationProvider = (IColumnCustomizationProvider)Activator.CreateInstance(customizationAttribute.CustomizationProvider);
            columnCustomizationProvider.Customize(column, modelProperty);
        }
    }

    private static void ApplyModelEditableToColumn(PropertyInfo modelProperty, GridColumnBase column)
    {
        if (modelProperty != null)
        {
            if (modelProperty.CustomAttributes.Any(attribute => attribute.AttributeType == typeof(EditableAttribute)))
            {
                // The attribute value applies first; the attached default below takes precedence
                // when it is set.
                var editableAttribute = modelProperty.GetCustomAttributeValueOrDefault<EditableAttribute, EditableAttribute>(gc => gc);
                if (editableAttribute != null)
                {
                    column.AllowEditing = editableAttribute.AllowEdit
                        ? DefaultBoolean.True
                        : DefaultBoolean.False;
                }
            }
        }

        // A value set through the DefaultEditableProperty attached property overrides the
        // attribute. For example, Editable(false) together with a default of true yields True.
        var defaults = (bool?)column.GetValue(ColumnDefaultSettings.DefaultEditableProperty);
        if (defaults.HasValue)
        {
            column.AllowEditing = defaults.GetValueOrDefault()
                ? DefaultBoolean.True
                : DefaultBoolean.False;
        }
    }

    private static void ApplyModelVisibilityForColumnChooserToColumn(PropertyInfo modelProperty, ColumnBase column)
    {
        // A column with no backing property is hidden from the column chooser.
        if (modelProperty == null)
        {
            column.ShowInColumnChooser = false;

            return;
        }

        if (modelProperty.CustomAttributes.Any(attribute => typeof(TableListViewColumnAttribute).IsAssignableFrom(attribute.AttributeType)))
        {
            var tableListViewColumnAttribute = modelProperty.GetCustomAttribute<TableListViewColumnAttribute>(true);

            column.ShowInColumnChooser = tableListViewColumnAttribute.ShowColumnInColumnChooser;
        }

        // Checked after TableListViewColumnAttribute, so this attribute wins when both are
        // present. With neither attribute, the chooser setting is left unchanged.
        if (modelProperty.CustomAttributes.Any(attribute => typeof(ListViewColumnSettingsAttribute).IsAssignableFrom(attribute.AttributeType)))
        {
            var gridLayoutColumnAttribute = modelProperty.GetCustomAttribute<ListViewColumnSettingsAttribute>(true);

            column.ShowInColumnChooser = gridLayoutColumnAttribute.ShowColumnInColumnChooser;
        }
    }

    private static void ApplyAllowGroupingToColumn(PropertyInfo modelProperty, GridColumn column)
    {
        if (modelProperty != null)
        {
            if (modelProperty.CustomAttributes.Any(attribute => attribute.AttributeType == typeof(ListViewColumnSettingsAttribute)))
            {
                var gridLayoutColumnSettingsAttribute = modelProperty.GetCustomAttribute<ListViewColumnSettingsAttribute>(true);
                // Only a true setting is written; false leaves the column's existing AllowGrouping
                // value as it is.
                if (gridLayoutColumnSettingsAttribute.AllowGrouping)
                {
                    column.AllowGrouping = gridLayoutColumnSettingsAttribute.AllowGrouping
                        ? DefaultBoolean.True
                        : DefaultBoolean.Default;
                }
            }
        }
    }

    private static void ApplyModelVisibilitySettingsToColumn(GridLayoutColumn gridLayoutColumn, GridColumnBase column)
    {
        // NaN marks a width the layout did not specify, so the column keeps its current width;
        // Visible is always assigned.
        if (!double.IsNaN(gridLayoutColumn.Width))
        {
            column.Width = gridLayoutColumn.Width;
        }

        column.Visible = gridLayoutColumn.Visible;
    }

    private static void ApplyModelGroupingToColumn(PropertyInfo modelProperty, ColumnBase column)
    {
        if (modelProperty != null)
        {
            if (modelProperty.CustomAttributes.Any(attribute => attribute.AttributeType == typeof(DefaultGroupByAttribute)))
            {
                var defaultGroupColumnAttribute =
                    modelProperty.GetCustomAttributeValueOrDefault<DefaultGroupByAttribute, DefaultGroupByAttribute>(dv => dv);

                if (defaultGroupColumnAttribute != null
                    && column is GridColumn gridColumn)
                {
                    // GroupIndex is copied as given; only GridColumn instances are grouped.
                    gridColumn.GroupIndex = defaultGroupColumnAttribute.GroupIndex;
                }
            }
        }
    }

    private static void ApplyModelSortDirectionToColumn(GridControl gridControl, PropertyInfo modelProperty, ColumnBase column)
    {
        if (modelProperty != null)
        {
            if (modelProperty.CustomAttributes.Any(attribute => attribute.AttributeType == typeof(ListViewSortDirectionAttribute)))
            {
                var sortDirectionDefaultAttribute = modelProperty.GetCustomAttributeValueOrDefault<ListViewSortDirectionAttribute, ListViewSortDirectionAttribute>(dv => dv);

                // Nothing happens when the view disables sorting. Every direction other than
                // Descending maps to ascending, and the attribute's SortIndex orders multi-column
                // sorting.
                if (sortDirectionDefaultAttribute != null && gridControl.View.AllowSorting)
                {
                    gridControl.SortBy((GridColumn)column,
                        sortDirectionDefaultAttribute.DefaultSortDirection == ListSortDirection.Descending
                            ? ColumnSortOrder.Descending
                            : ColumnSortOrder.Ascending,
                        sortDirectionDefaultAttribute.SortIndex);
                }
            }
        }
    }

    internal static List<PropertyInfo> GetColumnPropertiesFor(Type itemType)
    {
        var allProperties = ItemTypeProperties.GetAllProperties(itemType);

        // GetGetMethod(true) also returns non-public getters, so the IsPublic check is what keeps
        // only properties that are publicly readable.
        return allProperties.Where(prop => prop.CanRead && prop.GetGetMethod(true).IsPublic).ToList();
    }

    internal static IList<GridColumn> GenerateDynamicColumnsFor(PropertyInfo prop, IEnumerable dataSource,
        DynamicColumnGenerationAttribute dynamicColumnGenerationAttribute)
    {
        var itemWithMostDynamicColumnEntries = SelectItemWithMostDynamicItemsFromSource(prop, dataSource);
        if (NeedToCreateDynamicColumns(itemWithMostDynamicColumnEntries))
        {
            return CreateDynamicColumns(prop, dynamicColumnGenerationAttribute, itemWithMostDynamicColumnEntries);
        }

        // Returns an empty list when no item holds a non-empty collection, including when the data
        // source is empty.
        return Enumerable.Empty<GridColumn>().ToList();
    }

    private static bool NeedToCreateDynamicColumns(ICollection itemWithMostDynamicColumnEntries)
    {
        return itemWithMostDynamicColumnEntries != null
               && itemWithMostDynamicColumnEntries.Count != 0;
    }

    /// <summary>
    /// Finds the largest collection among the items. Items whose value is null or is not an
    /// ICollection are ignored. A tie keeps the first one: counts 2, 5, 5 select the first
    /// collection of five.
    /// </summary>
    private static ICollection SelectItemWithMostDynamicItemsFromSource(PropertyInfo prop, IEnumerable datasource)
    {
        ICollection result = null;
        foreach (var item in datasource)
        {
            var requestedProperty = prop.GetValue(item) as ICollection;
            if (requestedProperty != null)
            {
                if (result == null
                    || requestedProperty.Count > result.Count)
                {
                    result = requestedProperty;
                }
            }
        }

        return result;
    }

    private static IList<GridColumn> CreateDynamicColumns(PropertyInfo prop,
        DynamicColumnGenerationAttribute dynamicColumnGenerationAttribute,
        ICollection dynamicItems)
    {
        var itemCounter = 0;
        var resultingColumns = new List<GridColumn>();
        foreach (var additionColumnRequest in dynamicItems)
        {
            // The running index goes into each column's binding path, so column n reads element n
            // of each row's collection.
            var column = CreateDynamicColumn(prop, dynamicColumnGenerationAttribute, additionColumnRequest, itemCounter++);

            resultingColumns.Add(column);
        }

        return resultingColumns;
    }

    private static GridColumn CreateDynamicColumn(PropertyInfo prop,
        DynamicColumnGenerationAttribute dynamicColumnGenerationAttribute,
        object additionColumnRequest, int itemCounter)
    {
        // Property names come from the attribute and are looked up on the runtime type of each
        // element. A name that is not configured, or not found, yields null.
        var itemRequest = additionColumnRequest.GetType();

        var keyProperty = itemRequest.GetProperty(dynamicColumnGenerationAttribute.KeyPropertyName);
        var keyPropertyDisplayAttribute = (keyProperty != null)
            ? keyProperty.GetCustomAttribute<DisplayAttribute>()
            : null;

        var valueProperty = itemRequest.GetProperty(dynamicColumnGenerationAttribute.ValuePropertyName);

        var widthProperty = (dynamicColumnGenerationAttribute.WidthPropertyName == null) ? null : itemRequest.GetProperty(dynamicColumnGenerationAttribute.WidthPropertyName);

        var visibleIndexProperty = (dynamicColumnGenerationAttribute.IndexPropertyName == null) ? null : itemRequest.GetProperty(dynamicColumnGenerationAttribute.IndexPropertyName);

        var visibleProperty = (dynamicColumnGenerationAttribute.VisiblePropertyName == null) ? null : itemRequest.GetProperty(dynamicColumnGenerationAttribute.VisiblePropertyName);

        var fieldNameProperty = (dynamicColumnGenerationAttribute.FieldNamePropertyName == null) ? null : itemRequest.GetProperty(dynamicColumnGenerationAttribute.FieldNamePropertyName);

        var allowMovingProperty = (dynamicColumnGenerationAttribute.AllowMovingPropertyName == null) ? null : itemRequest.GetProperty(dynamicColumnGenerationAttribute.AllowMovingPropertyName);

        var sortIndexProperty = (dynamicColumnGenerationAttribute.SortIndexPropertyName == null) ? null : itemRequest.GetProperty(dynamicColumnGenerationAttribute.SortIndexPropertyName);

        var sortOrderProperty = (dynamicColumnGenerationAttribute.SortOrderPropertyName == null) ? null : itemRequest.GetProperty(dynamicColumnGenerationAttribute.SortOrderPropertyName);

        // Without a field name property, names are the prefix plus a process-wide counter, such as
        // "dynamicGeneratedColumn0" and then "dynamicGeneratedColumn1". The counter never resets,
        // so names do not repeat across calls. A field name value that is not a string becomes
        // null.
        var fieldName = (fieldNameProperty != null)
            ? fieldNameProperty?.GetValue(additionColumnRequest) as string
            : string.Format(CultureInfo.InvariantCulture, "{0}{1}", DynamicColumnPrefix, DynamicColumnCounter++);

        // Example: a property "Values", index 2 and ValuePropertyName "Amount" give
        // "Values[2].Amount".
        var valueTypeName = string.Format(CultureInfo.InvariantCulture, "{0}[{1}].{2}", prop.Name, itemCounter, dynamicColumnGenerationAttribute.ValuePropertyName);

        var editableColumn = IsDynamicColumnEditable(valueProperty);

        var gridColumnBuilder = new GridColumnBuilder();
        var column = gridColumnBuilder.BuildDynamicColumn(keyProperty, valueProperty, valueTypeName, editableColumn, keyPropertyDisplayAttribute, fieldName,
            additionColumnRequest, visibleProperty, allowMovingProperty);

        // Decided by the current value in the sample element. A string gets a single-line display
        // converter, while a null value does not match.
        if (valueProperty.GetValue(additionColumnRequest) is string)
        {
            column.EditSettings = new TextEditSettings { DisplayTextConverter = SingleLineConverter };
        }

        if (widthProperty != null)
        {
            // The unboxing cast requires the property to hold an int; zero or negative widths keep
            // the builder's width.
            var width = (int)widthProperty.GetValue(additionColumnRequest);
            if (width > 0)
            {
                column.Width = width;
            }
        }

        if (visibleIndexProperty != null)
        {
            // Negative indexes keep the index set by the builder.
            var visibleIndex = (int)visibleIndexProperty.GetValue(additionColumnRequest);
            if (visibleIndex >= 0)
            {
                column.VisibleIndex = visibleIndex;
            }
        }

        if (sortOrderProperty != null)
        {
            var sortOrder = (int)sortOrderProperty.GetValue(additionColumnRequest);
            // Only 1 and 2 are cast to ColumnSortOrder. Any other value leaves both the sort order
            // and the sort index unset.
            if (sortOrder is 1 or 2)
            {
                column.SortOrder = (ColumnSortOrder)sortOrder;
                if (sortIndexProperty != null)
                {
                    var sortIndex = (int)sortIndexProperty.GetValue(additionColumnRequest);
                    if (sortIndex >= 0)
                    {
                        column.SortIndex = sortIndex;
                    }
                }
            }
        }

        return column;
    }

    private static bool IsDynamicColumnEditable(PropertyInfo valueProperty)
    {
        // A column is editable only with a public setter and an EditableAttribute whose AllowEdit
        // is true.
        var setMethod = valueProperty.GetSetMethod(true);
        if (setMethod == null || !setMethod.IsPublic)
        {
            return false;
        }

        var editable = valueProperty.GetCustomAttributeValueOrDefault<EditableAttribute, EditableAttribute>(gc => gc);
        if (editable == null
            || !editable.AllowEdit)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// One converter instance is shared by every string-valued generated column.
    /// </summary>
    private static readonly SingleLineConverter SingleLineConverter = new();

    /// <summary>
    /// Shared by every call in the process and incremented for each generated column without an
    /// explicit field name.
    /// </summary>
    private static int DynamicColumnCounter = 0;
}
