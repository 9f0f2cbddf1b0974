/*
 * Builds DevExpress grid columns for a list view from the public properties of its item type. For
 * each property it merges the user's saved grid layout, code-supplied column customizations and
 * attributes on the property. CreateGridControlColumns pulls the layout, account service and data
 * source from the view model. CreateColumnCollection then uses the cached eligible properties to
 * build one ordered column per property, appends columns generated from the data, and resets a
 * lone visible column to a fixed width. Property lists are cached per item type on the instance.
 * Each column gets permission-dependent editing and display settings, plus a validation handler
 * that it detaches when unloaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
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
using CYLATRO.Mvvm.Validation;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.ListView.Contracts.Reflection;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.ListView.GridControlBehavior;
using CYLATRO.Wawi.ListView.TableListView.Columns;
using CYLATRO.Wawi.UserManagement.Contracts;
using log4net;

namespace CYLATRO.Wawi.ListView.TableListView;

internal sealed class TableListViewColumnFactory
{
	private static readonly ILog TableListViewColumnGeneratorLogger = LogManager.GetLogger(typeof(TableListViewColumnFactory));

	/// <summary>
	/// Replaces a column's display template when the current user lacks the read permission the
	/// property requires.
	/// </summary>
	private readonly ControlTemplate _unreadableContentTemplate;

	/// <summary>
	/// Column-eligible properties per item type, filled on first use in CreateColumnCollection, so
	/// each type is reflected once per factory instance.
	/// </summary>
	private readonly IDictionary<Type, IList<PropertyInfo>> _typeProperties = new Dictionary<Type, IList<PropertyInfo>>();

	/// <summary>
	/// Properties marked for dynamic generation per item type; an empty list records that a type
	/// has none, which lets TypeHasNoDynamicProperties skip later scans.
	/// </summary>
	private readonly IDictionary<Type, IList<PropertyInfo>> _dynamicColumnProperties = new Dictionary<Type, IList<PropertyInfo>>();

	/// <summary>
	/// One selector shared by every factory, set as CellTemplateSelector on columns that need edit
	/// templates but have no customized one.
	/// </summary>
	private static readonly CellEditTemplateSelector CellEditTemplateSelector = new CellEditTemplateSelector();

	public TableListViewColumnFactory(ControlTemplate unreadableContentTemplate)
	{
		_unreadableContentTemplate = unreadableContentTemplate;
	}

	/// <summary>
	/// The data source matters only for dynamic columns, which are generated from the loaded items.
	/// </summary>
	internal IList<GridColumn> CreateGridControlColumns(TableListViewModelBase tableListViewModel, Type genericItemType, ColumnCustomizationsCollection columnCustomizations, bool allowSorting)
	{
		GridLayout tableListViewUserLayout = tableListViewModel.TableListViewUserLayout;
		IUserAccountService userAccountService = tableListViewModel.UserAccountService;
		System.Collections.IEnumerable dataSource = tableListViewModel.GetDataSource<System.Collections.IEnumerable>();
		return CreateColumnCollection(genericItemType, columnCustomizations, tableListViewUserLayout, userAccountService, dataSource, allowSorting);
	}

	/// <summary>
	/// Fixed width of 120, used as the last fallback in GetColumnWidth and for a single visible
	/// column.
	/// </summary>
	private static GridColumnWidth AutoWidth()
	{
		return new GridColumnWidth(120.0);
	}

	private IList<GridColumn> CreateColumnCollection(Type itemTyp, IList<ColumnCustomization> columnCustomizations, GridLayout gridLayout, IUserAccountService userAccountService, System.Collections.IEnumerable dataSource, bool allowSorting)
	{
		if (!_typeProperties.ContainsKey(itemTyp))
		{
			_typeProperties.Add(itemTyp, GetPropertiesForColumnGeneration(itemTyp));
		}
		IList<PropertyInfo> source = _typeProperties[itemTyp];
		LinkedList<GridColumn> sortedColumns = CreateColumnsByProperties(source, columnCustomizations, gridLayout, userAccountService, allowSorting);
		// Dynamic columns always go after every property column, whatever their VisibleIndex.
		AddDynamicColumnsByData(sortedColumns, dataSource, itemTyp);
		// With exactly one visible column its width becomes 120, overriding layout, customization
		// and attribute widths; with zero or several visible columns the computed widths stay.
		if (sortedColumns.Count((GridColumn x) => x.Visible) == 1)
		{
			sortedColumns.Where((GridColumn x) => x.Visible).ForEach(delegate(GridColumn c)
			{
				c.Width = AutoWidth();
			});
		}
		return sortedColumns.ToList();
	}

	private void AddDynamicColumnsByData(LinkedList<GridColumn> sortedColumns, System.Collections.IEnumerable dataSource, Type itemTyp)
	{
		// On the first call for a type, TypeHasNoDynamicProperties is false, so the scan below
		// runs and fills the cache; afterwards a type with no marked properties is skipped.
		if (dataSource != null && !dataSource.IsEmpty() && !TypeHasNoDynamicProperties(itemTyp))
		{
			List<GridColumn> list = new List<GridColumn>();
			if (!_dynamicColumnProperties.ContainsKey(itemTyp))
			{
				_dynamicColumnProperties.Add(itemTyp, GetPropertiesForDynamicColumnGeneration(itemTyp));
			}
			// Each marked property may produce several columns from the data, driven by the
			// attribute found on it.
			foreach (PropertyInfo item in _dynamicColumnProperties[itemTyp])
			{
				DynamicColumnGenerationAttribute attribute = item.GetCustomAttributeValueOrDefault((DynamicColumnGenerationAttribute gc) => gc);
				IList<GridColumn> collection = ListViewColumnGenerator.GenerateDynamicColumnsFor(item, dataSource, attribute);
				list.AddRange(collection);
			}
			if (list.Any())
			{
				list.ForEach(delegate(GridColumn dc)
				{
					sortedColumns.AddLast(dc);
				});
			}
		}
	}

	/// <summary>
	/// True only for a type already scanned and found empty; an unscanned type gives false.
	/// </summary>
	private bool TypeHasNoDynamicProperties(Type itemTyp)
	{
		return _dynamicColumnProperties.ContainsKey(itemTyp) && !_dynamicColumnProperties[itemTyp].Any();
	}

	/// <summary>
	/// Orders columns in a linked list by VisibleIndex. Copies of the customizations and layout
	/// columns are consumed as properties match them by name, so leftovers can be reported without
	/// changing the caller's collections.
	/// </summary>
	private LinkedList<GridColumn> CreateColumnsByProperties(IList<PropertyInfo> properties, IList<ColumnCustomization> columnCustomizations, GridLayout gridLayout, IUserAccountService userAccountService, bool allowSorting)
	{
		LinkedList<GridColumn> linkedList = new LinkedList<GridColumn>();
		HashSet<ColumnCustomization> hashSet = new HashSet<ColumnCustomization>(columnCustomizations);
		Dictionary<string, GridLayoutColumn> dictionary = new Dictionary<string, GridLayoutColumn>(gridLayout.Columns);
		foreach (PropertyInfo property in properties)
		{
			// Only the first customization with a matching FieldName is consumed; a second one for
			// the same field, or one naming no property, stays in the set and triggers the
			// exception below.
			ColumnCustomization columnCustomization = hashSet.FirstOrDefault((ColumnCustomization x) => x.FieldName == property.Name);
			if (columnCustomization != null)
			{
				hashSet.Remove(columnCustomization);
			}
			// When the layout has no entry, value stays null and the getters fall back to
			// customization and attributes.
			if (dictionary.TryGetValue(property.Name, out var value))
			{
				dictionary.Remove(property.Name);
			}
			GridColumn gridColumn = GenerateGridColumn(property, columnCustomization, value, userAccountService, allowSorting);
			// A positive index inserts the column after the existing column with the highest
			// VisibleIndex at least as large as its own, or first if none qualifies. For example,
			// with columns 2 and 5 present, index 3 goes after 5 and index 7 goes first. Index 0
			// or below appends in property order.
			if (gridColumn.VisibleIndex > 0)
			{
				GridColumn precedingColumn = linkedList.Where((GridColumn x) => x.VisibleIndex >= gridColumn.VisibleIndex).OrderByDescending((GridColumn t) => t.VisibleIndex).FirstOrDefault();
				if (precedingColumn != null)
				{
					LinkedListNode<GridColumn> linkedListNode = linkedList.Find(precedingColumn);
					linkedList.AddAfter(linkedListNode, gridColumn);
				}
				else
				{
					linkedList.AddFirst(gridColumn);
				}
			}
			else
			{
				linkedList.AddLast(gridColumn);
			}
		}
		// Layout entries with no matching property are only logged at debug level, so a stale
		// saved layout does not stop column creation.
		if (dictionary.Any())
		{
			foreach (KeyValuePair<string, GridLayoutColumn> item in dictionary)
			{
				TableListViewColumnGeneratorLogger.DebugFormat("Unused columnsetting " + item.Key + " in ListView.");
			}
		}
		// Every customization must have matched a property of the item type; any leftover aborts
		// column creation.
		if (hashSet.Any())
		{
			throw new InvalidOperationException("There are unapplied customizations left. That shouldn't happen.");
		}
		return linkedList;
	}

	/// <summary>
	/// Each getter has its own precedence among layout, customization and attributes. Most check
	/// the layout first, but chooser, filter and resize settings ignore it.
	/// </summary>
	private GridColumn GenerateGridColumn(PropertyInfo property, ColumnCustomization customizationForColumn, GridLayoutColumn userLayoutColumn, IUserAccountService userAccountService, bool allowSorting)
	{
		// Attributes, including inherited ones, are read once and shared by every getter below.
		Attribute[] array = property.GetCustomAttributes(inherit: true).Cast<Attribute>().ToArray();
		GridColumn gridColumn = new GridColumn();
		gridColumn.IsSmart = true;
		gridColumn.FieldName = property.Name;
		gridColumn.Header = GetColumnHeaderName(property, array, customizationForColumn, userLayoutColumn);
		gridColumn.VisibleIndex = GetColumnVisibleIndex(property, array, customizationForColumn, userLayoutColumn);
		gridColumn.AllowEditing = GetColumnEditable(property, array, customizationForColumn, userAccountService);
		gridColumn.Width = GetColumnWidth(array, customizationForColumn, userLayoutColumn);
		gridColumn.Visible = GetColumnVisibility(array, customizationForColumn, userLayoutColumn);
		gridColumn.DisplayTemplate = GetDisplayTemplate(gridColumn, array, userAccountService);
		gridColumn.CellDisplayTemplate = GetCellDisplayTemplate(gridColumn, customizationForColumn);
		gridColumn.MinWidth = 20.0;
		gridColumn.AllowSorting = GetColumnIsSortable(allowSorting);
		int sortIndex = GetSortIndex(array, userLayoutColumn);
		ColumnSortOrder sortOrder = GetSortOrder(array, userLayoutColumn);
		// Sort index and order are applied only when sorting is allowed and a value was found; -1
		// and None leave the column's sort properties untouched.
		if (gridColumn.AllowSorting == DefaultBoolean.True && sortIndex >= 0)
		{
			gridColumn.SortIndex = sortIndex;
		}
		if (gridColumn.AllowSorting == DefaultBoolean.True && sortOrder != ColumnSortOrder.None)
		{
			gridColumn.SortOrder = sortOrder;
		}
		// Properties whose type is in NullableBooleanTypes get a two-state check editor that
		// rejects null input.
		if (CYLATRO.Shared.Extensions.TypeExtensions.NullableBooleanTypes.Contains(property.PropertyType))
		{
			gridColumn.EditSettings = new CheckEditSettings
			{
				AllowNullInput = false,
				IsThreeState = false
			};
		}
		// A layout display format is applied only when it has visible text.
		if (userLayoutColumn != null && !string.IsNullOrWhiteSpace(userLayoutColumn.DisplayFormat))
		{
			GridColumnOptions.SetDisplayFormatString(gridColumn, userLayoutColumn.DisplayFormat);
		}
		// A customized edit template wins; otherwise the shared selector is set only where
		// ListViewColumnGenerator reports that edit templates are needed.
		if (customizationForColumn?.EditCellTemplate != null)
		{
			gridColumn.CellEditTemplate = GetCellEditTemplate(gridColumn, customizationForColumn);
		}
		else if (ListViewColumnGenerator.NeedsEditTemplates(property))
		{
			gridColumn.CellTemplateSelector = CellEditTemplateSelector;
		}
		gridColumn.ShowInColumnChooser = GetShowInColumnChooser(array, customizationForColumn);
		gridColumn.ShowValidationAttributeErrors = DefaultBoolean.True;
		gridColumn.AllowResizing = GetColumnIsResizeable(array, customizationForColumn);
		gridColumn.AllowColumnFiltering = GetColumnIsFilterable(array, customizationForColumn);
		// Both handlers refer to this factory and are removed in GridColumnOnUnloaded.
		gridColumn.Validate += HandleCellValidation;
		gridColumn.Unloaded += GridColumnOnUnloaded;
		return gridColumn;
	}

	/// <summary>
	/// Removes itself and the validation handler, so it runs at most once per column.
	/// </summary>
	private void GridColumnOnUnloaded(object sender, RoutedEventArgs e)
	{
		if (sender is GridColumn gridColumn)
		{
			gridColumn.Unloaded -= GridColumnOnUnloaded;
			gridColumn.Validate -= HandleCellValidation;
		}
	}

	/// <summary>
	/// Delegates validation to the row object by field name; rows not implementing IValidateable
	/// stay valid. Any result other than the NoError value becomes the cell's error text.
	/// </summary>
	private void HandleCellValidation(object sender, GridCellValidationEventArgs e)
	{
		if (e.Row is IValidateable validateable)
		{
			string text = validateable.ValidateProperty(e.Column.FieldName);
			if (text != ValidationConstants.NoError())
			{
				e.ErrorContent = text;
				e.IsValid = false;
			}
		}
	}

	/// <summary>
	/// Returns the customization's edit template when set, otherwise whatever the column already
	/// holds.
	/// </summary>
	private DataTemplate GetCellEditTemplate(GridColumn gridColumn, ColumnCustomization customizationForColumn)
	{
		if (customizationForColumn?.EditCellTemplate != null)
		{
			return customizationForColumn.EditCellTemplate;
		}
		return gridColumn.CellEditTemplate;
	}

	private DataTemplate GetCellDisplayTemplate(GridColumn gridColumn, ColumnCustomization customizationForColumn)
	{
		if (customizationForColumn?.DisplayCellTemplate != null)
		{
			return customizationForColumn.DisplayCellTemplate;
		}
		return gridColumn.CellDisplayTemplate;
	}

	/// <summary>
	/// Only the first read-access permission attribute is checked; if the current user lacks its
	/// right, the unreadable template is shown instead.
	/// </summary>
	private ControlTemplate GetDisplayTemplate(GridColumn gridColumn, Attribute[] propertyAttributes, IUserAccountService userAccountService)
	{
		InspectPermissionAttribute inspectPermissionAttribute = propertyAttributes.OfType<InspectPermissionAttribute>().FirstOrDefault((InspectPermissionAttribute p) => p.TargetAccess == TargetAccess.Read);
		if (inspectPermissionAttribute != null && !userAccountService.AuthorizeCurrentUser(inspectPermissionAttribute.BenutzerRecht))
		{
			return _unreadableContentTemplate;
		}
		return gridColumn.DisplayTemplate;
	}

	/// <summary>
	/// The layout is not consulted here. A customization value of Default defers to the attribute,
	/// and with neither source the column stays out of the chooser.
	/// </summary>
	private bool GetShowInColumnChooser(Attribute[] propertyAttributes, ColumnCustomization customizationForColumn)
	{
		if (customizationForColumn != null && customizationForColumn.ShowInColumnChooser != DefaultBoolean.Default)
		{
			return customizationForColumn.ShowInColumnChooser == DefaultBoolean.True;
		}
		if (propertyAttributes.FirstOrDefault((Attribute x) => x is TableListViewColumnAttribute) is TableListViewColumnAttribute tableListViewColumnAttribute)
		{
			return tableListViewColumnAttribute.ShowColumnInColumnChooser;
		}
		return false;
	}

	/// <summary>
	/// A layout entry decides alone, even without a sort order: 1 gives Ascending, 2 Descending,
	/// anything else None. Without one, any attribute direction other than Ascending maps to
	/// Descending.
	/// </summary>
	private ColumnSortOrder GetSortOrder(Attribute[] propertyAttributes, GridLayoutColumn? userLayoutColumn)
	{
		if (userLayoutColumn != null)
		{
			return userLayoutColumn.SortOrder switch
			{
				1 => ColumnSortOrder.Ascending, 
				2 => ColumnSortOrder.Descending, 
				_ => ColumnSortOrder.None, 
			};
		}
		if (propertyAttributes.FirstOrDefault((Attribute x) => x is ListViewSortDirectionAttribute) is ListViewSortDirectionAttribute listViewSortDirectionAttribute)
		{
			var sortDirection = listViewSortDirectionAttribute.DefaultSortDirection;
			if (sortDirection != ListSortDirection.Ascending)
			{
				return ColumnSortOrder.Descending;
			}
			return ColumnSortOrder.Ascending;
		}
		return ColumnSortOrder.None;
	}

	/// <summary>
	/// Negative indexes normalize to -1, meaning unsorted. A layout entry takes precedence over the
	/// attribute even when its index is negative.
	/// </summary>
	private int GetSortIndex(Attribute[] propertyAttributes, GridLayoutColumn? userLayoutColumn)
	{
		if (userLayoutColumn != null)
		{
			if (userLayoutColumn.SortIndex < 0)
			{
				return -1;
			}
			return userLayoutColumn.SortIndex;
		}
		if (propertyAttributes.FirstOrDefault((Attribute x) => x is ListViewSortDirectionAttribute) is ListViewSortDirectionAttribute listViewSortDirectionAttribute)
		{
			if (listViewSortDirectionAttribute.SortIndex < 0)
			{
				return -1;
			}
			return listViewSortDirectionAttribute.SortIndex;
		}
		return -1;
	}

	/// <summary>
	/// A layout entry's flag wins outright, a customization counts only when not Default, and with
	/// no source the column is hidden.
	/// </summary>
	private bool GetColumnVisibility(Attribute[] propertyAttributes, ColumnCustomization customizationForColumn, GridLayoutColumn userLayoutColumn)
	{
		if (userLayoutColumn != null)
		{
			return userLayoutColumn.Visible;
		}
		if (customizationForColumn != null && customizationForColumn.Visible != DefaultBoolean.Default)
		{
			return customizationForColumn.Visible == DefaultBoolean.True;
		}
		if (propertyAttributes.FirstOrDefault((Attribute x) => x is TableListViewColumnAttribute) is TableListViewColumnAttribute tableListViewColumnAttribute)
		{
			return tableListViewColumnAttribute.IsVisible;
		}
		return false;
	}

	/// <summary>
	/// NaN marks an unset width. The attribute width counts only when the attribute does not mark
	/// the column invisible; for example, ColumnWidth 80 on a visible column gives 80 pixels,
	/// otherwise the fixed 120 applies.
	/// </summary>
	private GridColumnWidth GetColumnWidth(Attribute[] propertyAttributes, ColumnCustomization customizationForColumn, GridLayoutColumn userLayoutColumn)
	{
		if (userLayoutColumn != null && !double.IsNaN(userLayoutColumn.Width))
		{
			return userLayoutColumn.Width;
		}
		if (customizationForColumn != null && !double.IsNaN(customizationForColumn.Width))
		{
			return customizationForColumn.Width;
		}
		if (propertyAttributes.FirstOrDefault((Attribute x) => x is TableListViewColumnAttribute) is TableListViewColumnAttribute { IsVisible: not false, ColumnWidth: var columnWidth } && !double.IsNaN(columnWidth))
		{
			return new GridColumnWidth(columnWidth, GridColumnUnitType.Pixel);
		}
		return AutoWidth();
	}

	/// <summary>
	/// Read permission comes first: a user who may not read the property never gets an editable
	/// column.
	/// </summary>
	private DefaultBoolean GetColumnEditable(PropertyInfo property, Attribute[] propertyAttributes, ColumnCustomization customizationForColumn, IUserAccountService userAccountService)
	{
		InspectPermissionAttribute inspectPermissionAttribute = propertyAttributes.OfType<InspectPermissionAttribute>().FirstOrDefault((InspectPermissionAttribute p) => p.TargetAccess == TargetAccess.Read);
		if (inspectPermissionAttribute != null && !userAccountService.AuthorizeCurrentUser(inspectPermissionAttribute.BenutzerRecht))
		{
			return DefaultBoolean.False;
		}
		bool isIntendedToBeChanged = IsColumnIntendedToBeChanged(propertyAttributes, customizationForColumn, userAccountService);
		// The || short-circuit calls GetSetMethod only on writable properties, where a setter
		// exists; a non-public setter counts as missing.
		bool hasNoPublicSetter = !property.CanWrite || !property.GetSetMethod(nonPublic: true).IsPublic;
		// Declaring a column editable without a public setter throws instead of silently producing
		// a read-only column.
		if (isIntendedToBeChanged && hasNoPublicSetter)
		{
			throw new InvalidOperationException("Property is not settable due to missing public setter.");
		}
		if (!isIntendedToBeChanged)
		{
			return DefaultBoolean.False;
		}
		return DefaultBoolean.True;
	}

	private DefaultBoolean GetColumnIsFilterable(Attribute[] propertyAttributes, ColumnCustomization customizationForColumn)
	{
		DefaultBoolean result = DefaultBoolean.True;
		if (customizationForColumn != null)
		{
			result = customizationForColumn.IsFilterable;
		}
		return result;
	}

	private DefaultBoolean GetColumnIsResizeable(Attribute[] propertyAttributes, ColumnCustomization customizationForColumn)
	{
		DefaultBoolean result = DefaultBoolean.True;
		if (customizationForColumn != null)
		{
			result = customizationForColumn.IsResizeable;
		}
		return result;
	}

	private DefaultBoolean GetColumnIsSortable(bool allowSorting)
	{
		if (!allowSorting)
		{
			return DefaultBoolean.False;
		}
		return DefaultBoolean.True;
	}

	/// <summary>
	/// A customization, when present, decides alone and only True counts, so Default means
	/// read-only; without one, EditableAttribute decides. A granted intent is withdrawn when a
	/// modify permission attribute names a right the current user lacks.
	/// </summary>
	private static bool IsColumnIntendedToBeChanged(Attribute[] propertyAttributes, ColumnCustomization customizationForColumn, IUserAccountService userAccountService)
	{
		bool result = false;
		if (customizationForColumn != null)
		{
			result = customizationForColumn.IsEditable == DefaultBoolean.True;
		}
		else if (propertyAttributes.FirstOrDefault((Attribute x) => x is EditableAttribute) is EditableAttribute editableAttribute)
		{
			result = editableAttribute.AllowEdit;
		}
		if (result)
		{
			InspectPermissionAttribute inspectPermissionAttribute = propertyAttributes.OfType<InspectPermissionAttribute>().FirstOrDefault((InspectPermissionAttribute p) => p.TargetAccess == TargetAccess.Modify);
			if (inspectPermissionAttribute != null && !userAccountService.AuthorizeCurrentUser(inspectPermissionAttribute.BenutzerRecht))
			{
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// A layout index counts even when 0, while a customization index of 0 counts as unset. The
	/// fallback 0 makes CreateColumnsByProperties append the column.
	/// </summary>
	private int GetColumnVisibleIndex(PropertyInfo property, Attribute[] propertyAttributes, ColumnCustomization customizationForColumn, GridLayoutColumn userLayoutColumn)
	{
		if (userLayoutColumn != null)
		{
			return userLayoutColumn.VisibleIndex;
		}
		if (customizationForColumn != null && customizationForColumn.VisibleIndex != 0)
		{
			return customizationForColumn.VisibleIndex;
		}
		if (propertyAttributes.FirstOrDefault((Attribute x) => x is TableListViewColumnAttribute) is TableListViewColumnAttribute tableListViewColumnAttribute)
		{
			return tableListViewColumnAttribute.VisibleIndex;
		}
		return 0;
	}

	/// <summary>
	/// The header comes from the layout, then the customization, then DisplayAttribute's name, then
	/// DisplayNameAttribute, and finally the property name.
	/// </summary>
	private object GetColumnHeaderName(PropertyInfo property, Attribute[] propertyAttributes, ColumnCustomization customizationForColumn, GridLayoutColumn userLayoutColumn)
	{
		if (userLayoutColumn?.Header != null)
		{
			return userLayoutColumn.Header;
		}
		if (customizationForColumn?.Header != null)
		{
			return customizationForColumn.Header;
		}
		if (propertyAttributes.FirstOrDefault((Attribute x) => x is DisplayAttribute) is DisplayAttribute displayAttribute)
		{
			return displayAttribute.GetName();
		}
		if (propertyAttributes.FirstOrDefault((Attribute x) => x is DisplayNameAttribute) is DisplayNameAttribute displayNameAttribute)
		{
			return displayNameAttribute.DisplayName;
		}
		return property.Name;
	}

	/// <summary>
	/// Prefers the item type from a list view model in the DataContext, then the element type of
	/// the items source; null when neither applies.
	/// </summary>
	internal static Type? GetCurrentItemType(GridControl gridControl)
	{
		if (gridControl.DataContext is IListViewModel listViewModel)
		{
			return listViewModel.GetItemType();
		}
		if (((DataControlBase)gridControl).ItemsSource is System.Collections.IEnumerable enumerable)
		{
			return enumerable.GetType().GetGenericTypeDefinitionOfIEnumerable();
		}
		return null;
	}

	/// <summary>
	/// A null type yields an empty list. With includeComplexTypes true, the supported-type check
	/// never excludes a property here.
	/// </summary>
	internal static IList<PropertyInfo> GetPropertiesForColumnGeneration(Type itemTyp)
	{
		List<PropertyInfo> list = new List<PropertyInfo>();
		if (itemTyp == null)
		{
			return list;
		}
		PropertyInfo[] allProperties = ItemTypeProperties.GetAllProperties(itemTyp, BindingFlags.Instance | BindingFlags.Public);
		foreach (PropertyInfo propertyInfo in allProperties)
		{
			if (IsEligibleForColumn(propertyInfo, includeComplexTypes: true))
			{
				list.Add(propertyInfo);
			}
		}
		return list;
	}

	/// <summary>
	/// Keeps only properties marked for dynamic generation, which the static scan excludes, so each
	/// property lands in at most one of the two lists.
	/// </summary>
	internal static IList<PropertyInfo> GetPropertiesForDynamicColumnGeneration(Type? itemTyp)
	{
		List<PropertyInfo> list = new List<PropertyInfo>();
		if (itemTyp == null)
		{
			return list;
		}
		PropertyInfo[] allProperties = ItemTypeProperties.GetAllProperties(itemTyp, BindingFlags.Instance | BindingFlags.Public);
		foreach (PropertyInfo propertyInfo in allProperties)
		{
			if (IsEligibleForDynamicColumn(propertyInfo))
			{
				list.Add(propertyInfo);
			}
		}
		return list;
	}

	private static bool IsEligibleForDynamicColumn(PropertyInfo propertyInfo)
	{
		if (!propertyInfo.CanRead)
		{
			return false;
		}
		if (!propertyInfo.GetGetMethod(nonPublic: true).IsPublic)
		{
			return false;
		}
		if (propertyInfo.GetCustomAttributes(inherit: true).Any((object x) => x is DynamicColumnGenerationAttribute))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// CanRead guarantees a getter, so GetGetMethod returns it and non-public getters are rejected.
	/// The type check applies only when complex types are excluded.
	/// </summary>
	private static bool IsEligibleForColumn(PropertyInfo propertyInfo, bool includeComplexTypes)
	{
		if (!propertyInfo.CanRead)
		{
			return false;
		}
		if (!propertyInfo.GetGetMethod(nonPublic: true).IsPublic)
		{
			return false;
		}
		object[] customAttributes = propertyInfo.GetCustomAttributes(inherit: true);
		if (customAttributes.Any((object x) => x is BrowsableAttribute { Browsable: false }))
		{
			return false;
		}
		if (customAttributes.Any((object x) => x is DynamicColumnGenerationAttribute))
		{
			return false;
		}
		return includeComplexTypes || SupportedColumnGenerationTypes.IsSupported(propertyInfo.PropertyType);
	}
}
