/*
 * Hosts a DevExpress grid taken from the control template and turns the control's dependency
 * properties and its table view model data context into grid settings. OnApplyTemplate takes the
 * grid and its TableView, hooks events and pushes the current property values into them. After
 * that, each property-changed callback forwards single changes, but only once the grid and view
 * exist. The view model is watched through Rx subscriptions for sort, layout and data source
 * events. A data source change sets ItemsSource, rebuilds columns when the item type calls for it
 * and replays a selection remembered earlier. Loaded re-runs this wiring, and Unloaded removes the
 * grid event handlers and the subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Framework.UI.WPF.AttachedProperties;
using CYLATRO.Framework.UI.WPF.Behaviors.Extensions;
using CYLATRO.Mvvm;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.ListView.GridControlBehavior;
using CYLATRO.Wawi.ListView.GridControlBehavior.Selection;
using CYLATRO.Wawi.ListView.TableListView.Columns;
using CYLATRO.Wawi.ListView.TableListView.ContextMenu;
using CYLATRO.WPF;

namespace CYLATRO.Wawi.ListView.TableListView
{
    [TemplatePart(Name = PARTGridControl, Type = typeof(WawiGridControl))]
    [DesignTimeVisible(true)]
    public partial class TableListViewControl : Control
    {
        /// <summary>
        /// The template must name its grid element with this value. Otherwise GridControl stays
        /// null, OnApplyTemplate returns early and the property callbacks guarded by
        /// IsTableListViewAvailable do nothing.
        /// </summary>
        public const string PARTGridControl = "PARTGridControl";
        /// <summary>
        /// Defaults to false, so the row style with a maximum height is used. The callback inverts
        /// the value before passing it to ChangeUseRowMaxHeight.
        /// </summary>
        public static readonly DependencyProperty DisableRowMaxHeightProperty = DependencyProperty.Register(nameof(DisableRowMaxHeight), typeof(bool), typeof(TableListViewControl), new PropertyMetadata(false, HandleDisableRowMaxHeightChanged));
        public static readonly DependencyProperty CellContextMenuHeaderTemplateProperty = DependencyProperty.Register(nameof(CellContextMenuHeaderTemplate), typeof(DataTemplate), typeof(TableListViewControl), new PropertyMetadata(null));
        /// <summary>
        /// This property has no change callback. Its value reaches the grid only through
        /// UpdateEmptyTextWith in OnApplyTemplate, so later changes are not forwarded.
        /// </summary>
        public static readonly DependencyProperty EmptyTextProperty = DependencyProperty.Register(nameof(EmptyText), typeof(string), typeof(TableListViewControl), new PropertyMetadata(null));
        /// <summary>
        /// When true, the grid footer shows a row count. The value is applied by the callback and
        /// again on every Loaded, because the callback does nothing while GridControl is null.
        /// </summary>
        public static readonly DependencyProperty ShowTotalSummaryProperty = DependencyProperty.Register(nameof(ShowTotalSummary), typeof(bool), typeof(TableListViewControl), new PropertyMetadata(false, HandleTotalSummaryPropertyChanged));
        public static readonly DependencyProperty UnreadableContentCellTemplateProperty = DependencyProperty.Register(nameof(UnreadableContentCellTemplate), typeof(ControlTemplate), typeof(TableListViewControl), new PropertyMetadata(null));
        public static readonly DependencyProperty ExportTableDisplayNameProperty = DependencyProperty.Register(nameof(ExportTableDisplayName), typeof(string), typeof(TableListViewControl), new PropertyMetadata("Export"));
        /// <summary>
        /// Used twice: in the cell context menu header next to the selected row count, and as the
        /// word after the count in the total summary footer.
        /// </summary>
        public static readonly DependencyProperty TableItemDisplayNameProperty = DependencyProperty.Register(nameof(TableItemDisplayName), typeof(string), typeof(TableListViewControl), new PropertyMetadata("Einträge"));
        /// <summary>
        /// Defaults to true. When set to false, ChangeColumnAutoWidth also calls BestFitColumns
        /// once, so the columns take their content width instead of sharing the view width.
        /// </summary>
        public static readonly DependencyProperty ColumnAutoWidthProperty = DependencyProperty.Register(nameof(ColumnAutoWidth), typeof(bool), typeof(TableListViewControl), new PropertyMetadata(true, HandleColumnAutoWidthChanged));
        /// <summary>
        /// Defaults to MultipleRow, which maps to MultiSelectMode.Row. Any other value maps to
        /// MultiSelectMode.None.
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register(nameof(SelectionMode), typeof(TableSelectionMode), typeof(TableListViewControl), new PropertyMetadata(TableSelectionMode.MultipleRow, HandleTableSelectionModeChanged));
        /// <summary>
        /// A non-null value must implement INotifyCollectionChanged; HandleSelectedItemsChanged
        /// throws ArgumentException otherwise. The same list instance is shared with the grid and
        /// observed for changes.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(nameof(SelectedItems), typeof(IList), typeof(TableListViewControl), new PropertyMetadata(null, HandleSelectedItemsChanged));
        public static readonly DependencyProperty RowDoubleClickCommandProperty = DependencyProperty.Register(nameof(RowDoubleClickCommand), typeof(ICommand), typeof(TableListViewControl), new PropertyMetadata(null));
        public static readonly DependencyProperty RowDoubleClickCommandParameterProperty = DependencyProperty.Register(nameof(RowDoubleClickCommandParameter), typeof(object), typeof(TableListViewControl), new PropertyMetadata(null));
        /// <summary>
        /// Applied both to the view and to every column that exists at that moment, because
        /// column-level settings are set explicitly to True or False.
        /// </summary>
        public static readonly DependencyProperty AllowSortingProperty = DependencyProperty.Register(nameof(AllowSorting), typeof(bool), typeof(TableListViewControl), new PropertyMetadata(false, HandleAllowSortingChanged));
        /// <summary>
        /// A non-null manager is attached as a behavior and also switches AllowDragDrop on. Null
        /// detaches the manager and switches AllowDragDrop off.
        /// </summary>
        public static readonly DependencyProperty DragDropManagerProperty = DependencyProperty.Register(nameof(DragDropManager), typeof(GridDragDropManager), typeof(TableListViewControl), new PropertyMetadata(null, HandleDragDropManagerChanged));
        public static readonly DependencyProperty DataRowTemplateSelectorProperty = DependencyProperty.Register(nameof(DataRowTemplateSelector), typeof(DataTemplateSelector), typeof(TableListViewControl), new PropertyMetadata(null, HandleDataRowTemplateSelectorChanged));
        public static readonly DependencyProperty CellTemplateSelectorProperty = DependencyProperty.Register(nameof(CellTemplateSelector), typeof(DataTemplateSelector), typeof(TableListViewControl), new PropertyMetadata(null, HandleCellTemplateSelectorChanged));
        /// <summary>
        /// Field types treated as checkbox cells. A left click on such a cell switches the editor
        /// show mode to MouseDown. FieldType is compared exactly, so nullable bool needs its own
        /// entry.
        /// </summary>
        private static readonly Type[] BooleanTypes = { typeof(bool), typeof(bool?), typeof(DefaultBoolean) };
        public static readonly DependencyProperty AllowGroupingProperty = DependencyProperty.Register(nameof(AllowGrouping), typeof(bool), typeof(TableListViewControl), new PropertyMetadata(false, HandleAllowGroupingChanged));
        public static readonly DependencyProperty SearchStringProperty = DependencyProperty.Register(nameof(SearchString), typeof(string), typeof(TableListViewControl), new PropertyMetadata(null, HandleSearchStringChanged));
        public static readonly DependencyProperty ShowColumnHeadersProperty = DependencyProperty.Register(nameof(ShowColumnHeaders), typeof(bool), typeof(TableListViewControl), new PropertyMetadata(false, HandleShowColumnHeadersChanged));
        /// <summary>
        /// Static, so every instance shares one dictionary. It supplies the default
        /// unreadable-content template and the two row styles chosen in ChangeUseRowMaxHeight.
        /// </summary>
        private static readonly ResourceDictionary CellStylesDictionary = new SharedResourceDictionary(new Uri("pack://application:,,,/CYLATRO.Wawi.ListView;component/TableListView/Styles/CellStyles.xaml", UriKind.RelativeOrAbsolute));
        private readonly ContextMenuEntryFactory _contextMenuEntryFactory = new ContextMenuEntryFactory();
        private readonly GridControlRowFinder _gridControlRowFinder = new GridControlRowFinder();
        /// <summary>
        /// Built in the constructor with the template value read at that time. Later changes to
        /// UnreadableContentCellTemplate are not passed to this factory.
        /// </summary>
        private readonly TableListViewColumnFactory _tableListViewColumnFactory;
        /// <summary>
        /// Null until OnApplyTemplate runs. Many instance methods use it without a null check, so
        /// they must only run after the template has been applied.
        /// </summary>
        private TableView _tableView;
        private IDisposable _dataSourceChangeObserver;
        /// <summary>
        /// The item type of the last column build. IsColumnRecreationRequired compares the next
        /// data source's type against it.
        /// </summary>
        private Type _currentItemType;

        /// <summary>
        /// Raised after columns are assigned in ApplyColumnLayout. Handlers receive only the
        /// columns that are visible.
        /// </summary>
        protected event EventHandler<IList<GridColumn>> ColumnLayoutApplied;
        private IDisposable _userLayoutChangedObserver;
        private readonly GridLayoutFactory _gridLayoutFactory;
        private IDisposable _layoutSyncronizeObserver;
        /// <summary>
        /// The view's EditorShowMode as found in OnApplyTemplate. It is restored after each click
        /// outside a checkbox cell.
        /// </summary>
        private EditorShowMode _initialEditorShowMode;
        /// <summary>
        /// A selection waiting for ItemsSource to be set. HandleViewModelDataSourceChanged applies
        /// it once the list is in the grid and then sets this field back to null.
        /// </summary>
        private IList<object> _selectedItemsToSelectLaterOn;
        /// <summary>
        /// Snapshot of the last selection handled by RestoreSelectedItems. It is used to skip
        /// repeated work when the same items arrive in the same order.
        /// </summary>
        private List<object> _lastSelection = new List<object>();
        private IDisposable _sortInfoChangedObserver;
        /// <summary>
        /// True when the current item type has properties for dynamic column generation. Such types
        /// force a column rebuild on every data source change.
        /// </summary>
        private bool _currentItemTypeHandlesDynamicColumns;
        /// <summary>
        /// Data source subscriptions. They are disposed and created again on every data source
        /// change, and disposed in UnregisterObserver.
        /// </summary>
        private IDisposable _dataSourceDataRefereshedObserver;
        private IDisposable _dataSourceDataChangedObserver;

        static TableListViewControl()
        {
            // Points the default style key at this type, so the theme style for the control
            // supplies the template that contains PARTGridControl.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TableListViewControl), new FrameworkPropertyMetadata(typeof(TableListViewControl)));
        }

        public TableListViewControl()
        {
            // Set as a local value, which in WPF outranks style setters. A style therefore cannot
            // replace this template, while an attribute or binding on the element can.
            UnreadableContentCellTemplate = CellStylesDictionary["DefaultUnreadableContentCellTemplate"] as ControlTemplate;
            _tableListViewColumnFactory = new TableListViewColumnFactory(UnreadableContentCellTemplate);
            _gridLayoutFactory = new GridLayoutFactory(_tableListViewColumnFactory);
            // The collections call AddChilds and RemoveChilds as entries come and go. This puts
            // the entries into the control's logical tree, so inherited values such as DataContext
            // reach them.
            ColumnCustomizations = new ColumnCustomizationsCollection(AddChilds, RemoveChilds);
            ContextMenuCustomizations = new ContextMenuCustomizationsCollection(AddChilds,RemoveChilds);
            // Loaded and DataContextChanged both lead to EvaluateDataContext. The Loaded call
            // covers a data context that was set before the template existed.
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
            DataContextChanged += HandleDataContextChanged;
        }

        [Bindable(false)]
        public ColumnCustomizationsCollection ColumnCustomizations { get; }

        [Bindable(false)]
        public ContextMenuCustomizationsCollection ContextMenuCustomizations { get; }


        public bool AllowGrouping
        {
            get => (bool)GetValue(AllowGroupingProperty);
            set => SetValue(AllowGroupingProperty, value);
        }

        public bool DisableRowMaxHeight
        {
            get => (bool)GetValue(DisableRowMaxHeightProperty);
            set => SetValue(DisableRowMaxHeightProperty, value);
        }

        public DataTemplateSelector CellTemplateSelector
        {
            get => (DataTemplateSelector)GetValue(CellTemplateSelectorProperty);
            set => SetValue(CellTemplateSelectorProperty, value);
        }

        [Bindable(true, BindingDirection.OneWay)]
        public DataTemplateSelector DataRowTemplateSelector
        {
            get => (DataTemplateSelector)GetValue(DataRowTemplateSelectorProperty);
            set => SetValue(DataRowTemplateSelectorProperty, value);
        }

        [Bindable(true, BindingDirection.OneWay)]
        public GridDragDropManager DragDropManager
        {
            get => (GridDragDropManager)GetValue(DragDropManagerProperty);
            set => SetValue(DragDropManagerProperty, value);
        }

        public bool AllowSorting
        {
            get => (bool)GetValue(AllowSortingProperty);
            set => SetValue(AllowSortingProperty, value);
        }

        public ICommand RowDoubleClickCommand
        {
            get => (ICommand)GetValue(RowDoubleClickCommandProperty);
            set => SetValue(RowDoubleClickCommandProperty, value);
        }

        public object RowDoubleClickCommandParameter
        {
            get => GetValue(RowDoubleClickCommandParameterProperty);
            set => SetValue(RowDoubleClickCommandParameterProperty, value);
        }

        public TableSelectionMode SelectionMode
        {
            get => (TableSelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        public bool ColumnAutoWidth
        {
            get => (bool)GetValue(ColumnAutoWidthProperty);
            set => SetValue(ColumnAutoWidthProperty, value);
        }

        public DataTemplate CellContextMenuHeaderTemplate
        {
            get => (DataTemplate)GetValue(CellContextMenuHeaderTemplateProperty);
            set => SetValue(CellContextMenuHeaderTemplateProperty, value);
        }

        public string EmptyText
        {
            get => (string)GetValue(EmptyTextProperty);
            set => SetValue(EmptyTextProperty, value);
        }

        [Bindable(true, BindingDirection.OneWay)]
        public string TableItemDisplayName
        {
            get => (string)GetValue(TableItemDisplayNameProperty);
            set => SetValue(TableItemDisplayNameProperty, value);
        }

        [Bindable(true, BindingDirection.OneWay)]
        public string ExportTableDisplayName
        {
            get => (string)GetValue(ExportTableDisplayNameProperty);
            set => SetValue(ExportTableDisplayNameProperty, value);
        }

        [Bindable(true, BindingDirection.OneWay)]
        public ControlTemplate UnreadableContentCellTemplate
        {
            get => (ControlTemplate)GetValue(UnreadableContentCellTemplateProperty);
            set => SetValue(UnreadableContentCellTemplateProperty, value);
        }

        [Bindable(true, BindingDirection.OneWay)]
        public bool ShowTotalSummary
        {
            get => (bool)GetValue(ShowTotalSummaryProperty);
            set => SetValue(ShowTotalSummaryProperty, value);
        }

        [Bindable(true, BindingDirection.OneWay)]
        public IList SelectedItems
        {
            get => (IList)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        [Bindable(true, BindingDirection.OneWay)]
        public string SearchString
        {
            get => (string)GetValue(SearchStringProperty);
            set => SetValue(SearchStringProperty, value);
        }

        public bool ShowColumnHeaders
        {
            get => (bool)GetValue(ShowColumnHeadersProperty);
            set => SetValue(ShowColumnHeadersProperty, value);
        }

        internal WawiGridControl GridControl { get; private set; }

        /// <summary>
        /// A direct cast: a non-null DataContext of another type throws InvalidCastException here.
        /// A null DataContext yields null.
        /// </summary>
        internal TableListViewModelBase TableListViewModel => (TableListViewModelBase)DataContext;


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A direct cast, so a template part of another type throws instead of leaving
            // GridControl null.
            GridControl = (WawiGridControl)GetTemplateChild(PARTGridControl);
            // In design mode no events are hooked and no settings are pushed, so the property
            // callbacks stay inactive there.
            if (GridControl == null || WpfEnvironment.IsInDesignMode)
            {
                return;
            }

            GridControl.SelectionChanged += HandleGridControlSelectionChanged;
            // The grid's view must be a TableView, or this cast throws.
            _tableView = (TableView)GridControl.View;
            _tableView.RowDoubleClick += TableViewOnRowDoubleClick;
            _tableView.PreviewKeyDown += TableViewOnKeyDown;

            _tableView.ShowingEditor += HandleShowingEditor;
            GridControl.CustomColumnDisplayText += HandleCustomColumnDisplayText;

            // With the edit form off for Enter, the Enter key goes to TableViewOnKeyDown, which
            // runs the row command.
            _tableView.ShowEditFormOnEnterKey = false;
            // Captured before any click can change the mode, so ApplyEditorShowModeByCellType can
            // return to it.
            _initialEditorShowMode = _tableView.EditorShowMode;

            
            _tableView.ColumnChooserFactory = new TableListViewColumnChooserFactory(this);
            // Registers the menu and mouse handlers and reconciles SelectedItems between control
            // and grid before the selection mode below is applied.
            InitializeGridControlBindings(GridControl);
            // Property callbacks that fired before the template existed returned early. These
            // calls push the current values into the new grid and view.
            ChangeSelectionMode(SelectionMode);
            UpdateEmptyTextWith(EmptyText);
            ChangeAllowSorting(AllowSorting);
            ChangeAllowGrouping(AllowGrouping);
            ChangeSearchString(SearchString);
            ChangeDragDropManager(DragDropManager);
            ChangeAllowDragDrop(DragDropManager != null);
            ChangeShowColumnHeaders(ShowColumnHeaders);
            if (DataRowTemplateSelector != null)
            {
                ChangeDataRowTemplateSelector(DataRowTemplateSelector, _tableView);
            }

            if (CellTemplateSelector != null)
            {
                ChangeCellTemplateSelector(CellTemplateSelector, _tableView);
            }

            // Runs last, so BestFitColumns (when auto width is off) sees the columns as they are
            // at this point.
            ChangeColumnAutoWidth(_tableView, ColumnAutoWidth);
            ChangeUseRowMaxHeight(!DisableRowMaxHeight);
        }


        protected override void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDoubleClick(e);
            // A double click inside an active editor with a regular-expression mask selects all of
            // its text.
            if (_tableView.ActiveEditor is TextEdit textEdit &&
                textEdit.IsEditorActive &&
                textEdit.MaskType == MaskType.RegEx)
            {
                textEdit.SelectAll();
            }
        }

        public string ExtractContentFromSelectedCells()
        {
            return GridControl.GetReadableRowValues(UnreadableContentCellTemplate);
        }

        public object GetCurrentCellValue()
        {
            return GridControl.GetReadableCellValue(UnreadableContentCellTemplate);
        }

        public DataViewBase GetDataView()
        {
            return _tableView;
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            // When keyboard focus leaves the control, any value still in an open editor is posted
            // to the row, so it is not lost.
            if (_tableView != null && !IsKeyboardFocusWithin)
            {
                _tableView.PostEditor();
            }
        }

        private void HandleCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Uses a per-column format string from an attached option. For example, "N2" becomes
            // "{0:N2}", so the value 1234.5 is shown as "1,234.50" in the invariant culture,
            // whatever the user's culture is.
            string displayFormatString = GridColumnOptions.GetDisplayFormatString(e.Column);
            if (!string.IsNullOrWhiteSpace(displayFormatString))
            {
                string format = "{0:" + displayFormatString + "}";
                e.DisplayText = string.Format(CultureInfo.InvariantCulture, format, e.Value);
            }
        }

        private void HandleShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (DataContext != null)
            {
                // Editing is cancelled when either rule refuses the cell: the view model's rule
                // for the row and field, or the custom-editing rule. With a null DataContext,
                // nothing is cancelled here.
                e.Cancel = !EditCellInterceptionBehavior.DetermineAllowEditingCell(DataContext as ITableListViewModel, e.Row,
                    e.Column.FieldName) ||
                           !EditCellInterceptionBehavior.DetermineAllowCellCustomEditing(e.Row, e.Column.FieldName);
            }
        }

        /// <summary>
        /// Searches depth first. Add entries at this level that have both a gesture and a command
        /// are checked first, then each entry's child collection recursively. The first entry whose
        /// key, modifier and CanExecute all match is executed, and true stops the search.
        /// </summary>
        private static bool HandleKeyGesture(Key key, ContextMenuCustomizationsCollection menuCustomizations)
        {
            foreach (ContextMenuCustomization customization in menuCustomizations.Where(x=>
                         x.Action == ContextMenuCustomizationAction.Add).Where(x=> x.KeyGesture != null && x.Command != null))
            {
                if (customization.KeyGesture.Key == key)
                {
                    if (ModifierPressed(customization.KeyGesture.Modifiers) && customization.Command.CanExecute(customization.CommandParameter))
                    {
                        customization.Command.Execute(customization.CommandParameter);
                        return true;
                    }
                }
            }

            // Recurses into the children of every entry, including Remove entries, not only Add
            // entries.
            foreach (ContextMenuCustomizationsCollection childMenuCustomization in menuCustomizations.Select(x=>x.ChildItems))
            {
                if (HandleKeyGesture(key, childMenuCustomization))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only a single modifier value matches. A combination such as Control|Shift falls to the
        /// default arm and yields false, while None always passes.
        /// </summary>
        private static bool ModifierPressed(ModifierKeys modifier)
        {
            return modifier switch
            {
                ModifierKeys.Alt => (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt)),
                ModifierKeys.Control => (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)),
                ModifierKeys.None => true,
                ModifierKeys.Shift => (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)),
                ModifierKeys.Windows => (Keyboard.IsKeyDown(Key.LWin) || Keyboard.IsKeyDown(Key.RWin)),
                _ => false
            };
        }

        private void TableViewOnKeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the row command with RowDoubleClickCommandParameter, or with the focused
            // row's data when that is null. The key is marked handled only when the command
            // actually ran. The return keeps Enter away from gesture matching.
            if (e.Key == Key.Enter)
            {
                object row = RowDoubleClickCommandParameter ?? _tableView.FocusedRowData.Row;
                if (RowDoubleClickCommand is { } command)
                {
                    if (command.CanExecute(row))
                    {
                        command.Execute(row);
                        e.Handled = true;
                    }
                }

                return;
            }

            // Matching uses SystemKey, which WPF fills only when Key is Key.System, for example
            // while Alt is held. For other presses it is Key.None.
            if (HandleKeyGesture(e.SystemKey, ContextMenuCustomizations))
            {
                e.Handled = true;
            }
        }

        private void TableViewOnRowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            // Uses the same parameter rule as Enter, taking the focused row from the view that
            // raised the event.
            object row = RowDoubleClickCommandParameter ?? e.Source.FocusedRowData.Row;
            if (RowDoubleClickCommand is { } command)
            {
                if (command.CanExecute(row))
                {
                    command.Execute(row);
                }
            }
        }

        private void HandleDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only when the data context is cleared does the old view model save its layout.
            // Switching directly to another view model does not trigger SaveLayout.
            if (e.OldValue != null && e.NewValue == null)
            {
                if (e.OldValue is TableListViewModelBase oldDataContext)
                {
                    oldDataContext.SaveLayout();
                }
            }

            if (e.NewValue is TableListViewModelBase lastDataContext)
            {
                // The new view model's selection is remembered and applied once its data source
                // has been put into the grid.
                _selectedItemsToSelectLaterOn = lastDataContext.GetSelectedItems();
            }
            // Before the template is applied, this does nothing outside design mode; Loaded
            // evaluates the data context again.
            EvaluateDataContext(e.NewValue as TableListViewModelBase);
        }

        private void HandleGridControlSelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // Focus follows the row whose selection changed, converted from a controller row
            // handle by FocusItem.
            int controllerRow = e.ControllerRow;
            FocusItem(controllerRow);
        }

        private static void HandleCellTemplateSelectorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableListViewControl tableListViewControl = (TableListViewControl)d;
            // Changes that arrive before the template exists are dropped here. OnApplyTemplate
            // pushes the current selector values later instead.
            if (!IsTableListViewAvailable(tableListViewControl))
            {
                return;
            }

            tableListViewControl.ChangeCellTemplateSelector((DataTemplateSelector)e.NewValue,
                tableListViewControl._tableView);
        }
        private static void HandleDataRowTemplateSelectorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableListViewControl tableListViewControl = (TableListViewControl)d;
            if (!IsTableListViewAvailable(tableListViewControl))
            {
                return;
            }

            tableListViewControl.ChangeDataRowTemplateSelector((DataTemplateSelector)e.NewValue,
                tableListViewControl._tableView);
        }

        private void ChangeCellTemplateSelector(DataTemplateSelector selector, TableView tableView)
        {
            tableView.CellTemplateSelector = selector;
        }

        private void ChangeDataRowTemplateSelector(DataTemplateSelector selector, TableView tableView)
        {
            tableView.DataRowTemplateSelector = selector;
        }

        private static void HandleDragDropManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableListViewControl tableListViewControl = (TableListViewControl)d;
            if (!IsTableListViewAvailable(tableListViewControl))
            {
                return;
            }

            if (e.NewValue is GridDragDropManager gridDragDropManager)
            {
                tableListViewControl.ChangeDragDropManager(gridDragDropManager);
                tableListViewControl.ChangeAllowDragDrop(true);
            }
            else
            {
                tableListViewControl.ChangeDragDropManager(null);
                tableListViewControl.ChangeAllowDragDrop(false);
            }
        }

        private void ChangeDragDropManager(GridDragDropManager dragDropManager)
        {
            // Detaches by type: the new manager's type, or the base GridDragDropManager type when
            // clearing. The new manager is attached only after that detach.
            GridControl.DetachBehaviorFromControl((dragDropManager != null) ? dragDropManager.GetType() : typeof(GridDragDropManager));
            if (dragDropManager != null)
            {
                GridControl.AttachBehaviorToControl(dragDropManager);
            }
        }

        private void ChangeAllowDragDrop(bool allowDragDrop)
        {
            _tableView.AllowDragDrop = allowDragDrop;
        }

        /// <summary>
        /// True only when the template part and its TableView are both in place, which
        /// OnApplyTemplate establishes outside design mode.
        /// </summary>
        private static bool IsTableListViewAvailable(TableListViewControl tableListViewControl)
        {
            return tableListViewControl != null && tableListViewControl.GridControl != null && tableListViewControl._tableView != null;
        }

        private static void HandleShowColumnHeadersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableListViewControl tableListViewControl = (TableListViewControl)d;
            if (!IsTableListViewAvailable(tableListViewControl))
            {
                return;
            }

            if (e.NewValue is bool showColumnHeaders)
            {
                tableListViewControl.ChangeShowColumnHeaders(showColumnHeaders);
            }
        }

        private static void HandleSearchStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableListViewControl tableListViewControl = (TableListViewControl)d;
            if (!IsTableListViewAvailable(tableListViewControl))
            {
                return;
            }

            tableListViewControl.ChangeSearchString(e.NewValue?.ToString());
        }

        private static void HandleAllowGroupingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableListViewControl tableListViewControl = (TableListViewControl)d;
            if (!IsTableListViewAvailable(tableListViewControl))
            {
                return;
            }

            if (e.NewValue is bool allowGrouping)
            {
                tableListViewControl.ChangeAllowGrouping(allowGrouping);
            }
        }

        private static void HandleAllowSortingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableListViewControl tableListViewControl = (TableListViewControl)d;
            if (!IsTableListViewAvailable(tableListViewControl))
            {
                return;
            }

            if (e.NewValue is bool allowSorting)
            {
                tableListViewControl.ChangeAllowSorting(allowSorting);
            }
        }

        private void ChangeShowColumnHeaders(bool showColumnHeaders)
        {
            _tableView.ShowColumnHeaders = showColumnHeaders;
        }

        private void ChangeSearchString(string searchString)
        {
            _tableView.SearchString = searchString;
        }

        private void ChangeAllowGrouping(bool allowGrouping)
        {
            _tableView.AllowGrouping = allowGrouping;
            // Only columns that exist now are changed. ApplyColumnLayout passes AllowSorting to
            // the column factory but not AllowGrouping.
            GridControl.Columns.ForEach(x => x.AllowGrouping = allowGrouping ? DefaultBoolean.True : DefaultBoolean.False);
        }

        private void ChangeAllowSorting(bool allowSorting)
        {
            _tableView.AllowSorting = allowSorting;
            GridControl.Columns.ForEach(x => x.AllowSorting = allowSorting ? DefaultBoolean.True : DefaultBoolean.False);
        }

        /// <summary>
        /// Invalid handles, such as a not-found row from FindRow, are skipped. Valid handles are
        /// turned into a visible index before the focused row is moved.
        /// </summary>
        private void FocusItem(int controllerRow)
        {
            if (GridControl.DataController != null)
            {
                if (GridControl.DataController.IsValidControllerRowHandle(controllerRow))
                {
                    int visibleIndex = GridControl.DataController.GetVisibleIndex(controllerRow);
                    _tableView.MoveFocusedRow(visibleIndex);
                }
            }
        }

        private void InitializeGridControlBindings(WawiGridControl gridControl)
        {
            if (gridControl != null)
            {
                RegisterGridControlEvents(gridControl);
                ApplyInitialSelectedItemsCollection(GridControl);
            }
        }

        private void HandlePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TableView view = _tableView;
            // Hit testing uses the element that was actually clicked, so the cell under the mouse
            // decides the editor mode before the grid handles the click.
            TableViewHitInfo hInfo = view.CalcHitInfo(e.OriginalSource as DependencyObject);
            ApplyEditorShowModeByCellType(hInfo, view);
        }

        private void ApplyEditorShowModeByCellType(TableViewHitInfo hInfo, TableView view)
        {
            // Checkbox cells open their editor on mouse down; every other click sets the mode back
            // to the one captured in OnApplyTemplate.
            if (IsClickInCheckboxCell(hInfo))
            {
                view.EditorShowMode = EditorShowMode.MouseDown;
                return;
            }

            view.EditorShowMode = _initialEditorShowMode;
        }

        private static bool IsClickInCheckboxCell(TableViewHitInfo hInfo)
        {
            return hInfo.InRowCell && BooleanTypes.Contains(hInfo.Column.FieldType);
        }

        private void ApplyInitialSelectedItemsCollection(WawiGridControl gridControl)
        {
            // Without a bound list, the control adopts the grid's own SelectedItems. Setting it
            // fires HandleSelectedItemsChanged, which then finds the lists equal and only starts
            // observing. A bound list is instead handed to the grid.
            if (SelectedItems == null)
            {
                SelectedItems = gridControl.SelectedItems;
            }
            else
            {
                if (!Equals(GridControl.SelectedItems, SelectedItems))
                {
                    GridControl.SelectedItems = SelectedItems;
                }
            }
        }

        private void SynchronizeSelectionToListView(WawiGridControl gridControl)
        {
            // Runs only when items exist and something is selected. It works on a copied list
            // rather than the live SelectedItems.
            if (GridControl.ItemsSource != null && GridControl.SelectedItems.Count > 0)
            {
                List<object> currentSelection = GridControl.SelectedItems.Cast<object>().ToList();
                SelectItemsInTableListView(gridControl, currentSelection);
            }
        }

        private void BringSingleRowIntoView(GridControl gridControl, int rowHandleToMoveTo)
        {
            // Scrolls the row handle into view first, then moves focus to the row's visible index.
            int visibleIndex = gridControl.GetRowVisibleIndexByHandle(rowHandleToMoveTo);
            _tableView.ScrollIntoView(rowHandleToMoveTo);
            _tableView.MoveFocusedRow(visibleIndex);
        }

        private static void HandleTableSelectionModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableListViewControl tableListViewControl = (TableListViewControl)d;
            // Not guarded by IsTableListViewAvailable; ChangeSelectionMode itself returns while
            // GridControl is null.
            tableListViewControl.ChangeSelectionMode((TableSelectionMode)e.NewValue);
        }

        private void ChangeSelectionMode(TableSelectionMode selectionMode)
        {
            if (GridControl != null)
            {
                // Acts only when the translated grid mode differs. For example, switching
                // MultipleRow to SingleRow moves Row to None, while setting the same mode again
                // does nothing.
                if (GridControl.SelectionMode != TranslateSelectionModeToGridControlSelectionMode(selectionMode))
                {
                    GridControl.SelectionMode = TranslateSelectionModeToGridControlSelectionMode(selectionMode);
                    switch (selectionMode)
                    {
                        case TableSelectionMode.MultipleRow:
                            // Nothing to do here.
                            break;
                        case TableSelectionMode.SingleRow:
                            // In single-row mode the view model's selected-items collection is
                            // observed, so its changes move focus through RestoreSelectedItems.
                            if (TableListViewModel != null)
                            {
                                ObserveDataContextSelectedItems(TableListViewModel.SelectedItemsCollection);
                            }
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(selectionMode), selectionMode, null);
                    }

                    // The current selection is applied again under the new mode. Without an items
                    // source it is stored and applied when the data source arrives.
                    if (SelectedItems != null)
                    {
                        if (GridControl.ItemsSource == null)
                        {
                            RememberSelectionWishForLater(SelectedItems);
                        }
                        else
                        {
                            List<object> currentSelection = SelectedItems.Cast<object>().ToList();
                            SelectItemsInTableListView(GridControl, currentSelection);
                        }
                    }

                }
            }
        }

        private static MultiSelectMode TranslateSelectionModeToGridControlSelectionMode(TableSelectionMode selectionMode)
        {
            return selectionMode switch
            {
                TableSelectionMode.MultipleRow => MultiSelectMode.Row,
                _ => MultiSelectMode.None,
            };
        }

        private void ObserveDataContextSelectedItems(INotifyCollectionChanged collection)
        {
            if (collection == null)
            {
                return;
            }
            // Unsubscribing first makes repeated calls leave exactly one handler on the
            // collection.
            SuspendDataContextSelectionObservation(collection);
            collection.CollectionChanged += HandleSelectionInDataContextChanged;
        }

        private void HandleSelectionInDataContextChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ICollection collection = sender as ICollection;
            // Empty or non-ICollection senders are ignored, so clearing the selection does not
            // move focus.
            if (collection != null && collection.Count > 0)
            {
                RestoreSelectedItems(collection);
            }
        }

        private void RestoreSelectedItems(ICollection sourceList)
        {
            // SequenceEqual depends on order. For example, [A, B] after [A, B] is skipped, but [B,
            // A] is treated as a new selection.
            if (sourceList == null || _lastSelection.SequenceEqual(sourceList.OfType<object>()))
            {
                return;
            }
            _lastSelection = sourceList.OfType<object>().ToList();
            if (GridControl.ItemsSource == null)
            {
                RememberSelectionWishForLater(sourceList);
                return;
            }

            // Focus moves only when it lies outside the selection. With rows at handles 5 to 9, a
            // focus on 2 moves to 5, a focus on 12 moves to 9, and a focus on 7 stays.
            object firstRowToBringIntoView = sourceList.OfType<object>().First();
            object lastRowToBringIntoView = sourceList.OfType<object>().Last();
            int firstRowHandle = GridControl.FindRow(firstRowToBringIntoView);
            int lastRowHandle = GridControl.FindRow(lastRowToBringIntoView);
            if (_tableView.FocusedRowHandle < firstRowHandle)
            {
                FocusItem(firstRowHandle);
            }
            else if (_tableView.FocusedRowHandle > lastRowHandle)
            {
                FocusItem(lastRowHandle);
            }
        }

        private void RememberSelectionWishForLater(ICollection sourceList)
        {
            // Stores a copy, so later changes to the source list do not alter the pending
            // selection.
            _selectedItemsToSelectLaterOn = sourceList.OfType<object>().ToList();
        }

        private void SuspendDataContextSelectionObservation(INotifyCollectionChanged collection)
        {
            if (collection == null)
            {
                return;
            }
            collection.CollectionChanged -= HandleSelectionInDataContextChanged;
        }

        private static void HandleColumnAutoWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableListViewControl tableListViewControl = (TableListViewControl)d;
            if (!IsTableListViewAvailable(tableListViewControl))
            {
                return;
            }

            // Only bool values are forwarded; anything else is ignored.
            switch (e.NewValue)
            {
                case bool autoWidth:
                    tableListViewControl.ChangeColumnAutoWidth(tableListViewControl._tableView, autoWidth);
                    break;
            }
        }

        private void ChangeColumnAutoWidth(TableView tableView, bool columnAutoWidth)
        {
            tableView.AutoWidth = columnAutoWidth;

            if (!columnAutoWidth)
            {
                // Best fit runs once, at the moment auto width is switched off; it does not track
                // later content.
                tableView.BestFitColumns();
            }
        }

        private void RegisterGridControlEvents(WawiGridControl gridControl)
        {
            // Removing the handlers first keeps OnApplyTemplate and each Loaded from stacking
            // duplicate handlers.
            UnregisterGridControlEvents(gridControl);
            gridControl.View.ShowGridMenu += HandleContextMenuOpening;
            gridControl.View.PreviewMouseLeftButtonDown += HandlePreviewMouseLeftButtonDown;
        }

        private void HandleContextMenuOpening(object sender, GridMenuEventArgs e)
        {
            // Row cell menus get the full custom menu. Column header menus get the remove-grouping
            // entries only when grouping is not allowed.
            if (e.MenuType == GridMenuType.RowCell)
            {
                CustomizeCellContextmenu(e.Customizations);
            }
            if (e.MenuType == GridMenuType.Column && !AllowGrouping)
            {
                e.Customizations.AddRange(_contextMenuEntryFactory.GetRemoveGroupingFunctions());
            }
        }

        private void CustomizeCellContextmenu(BarManagerActionCollection customizations)
        {
            // If the grid or another handler has already added items, the menu is left as it is.
            if (customizations.Any())
            {
                return;
            }
            // The header shows the item display name and how many rows are selected.
            customizations.Add(_contextMenuEntryFactory.CreateCellContextMenuHeader(TableItemDisplayName, GridControl.SelectedItems.Count, CellContextMenuHeaderTemplate));
            customizations.Add(_contextMenuEntryFactory.CreateSeparator());
            // Visible Add entries become menu items. Each Remove entry becomes a remove action
            // matched by bar item name. The same names also suppress the export and copy entries
            // below. For example, a Remove entry named like an export item keeps that export item
            // out of the menu.
            IList<BarItem> contextMenuEntries =  _contextMenuEntryFactory.CreateContextMenuEntries(ContextMenuCustomizations.Where(x => x.Action == ContextMenuCustomizationAction.Add && x.IsVisible).ToList());
            List<RemoveBarItemAction> removeActions = ContextMenuCustomizations.Where(x => x.Action == ContextMenuCustomizationAction.Remove).Select(x => new RemoveBarItemAction { ItemName = x.Name }).ToList();
            foreach (BarItem contextMenuEntry in contextMenuEntries)
            {
                customizations.Add(contextMenuEntry);
            }

            foreach (RemoveBarItemAction removeAction in removeActions)
            {
                customizations.Add(removeAction);
            }

            foreach (BarItem exportCommand in _contextMenuEntryFactory.CreateExportContextMenuEntries(this, TableListViewModel))
            {
                if (!removeActions.Any(x=>x.ItemName == exportCommand.BarItemName))
                {
                    customizations.Add(exportCommand);
                }
            }

            foreach (BarItem copyCommand in _contextMenuEntryFactory.CreateCopyContextMenuEntires(this, TableListViewModel))
            {
                if (removeActions.All(x=>x.ItemName != copyCommand.BarItemName))
                {
                    customizations.Add(copyCommand);
                }
            }
        }

        private void SuspendGridControlObservation(WawiGridControl gridControl)
        {
            // Also disposes every view-model and data source subscription, so an unloaded control
            // no longer reacts to the view model.
            UnregisterGridControlEvents(gridControl);
            UnregisterObserver();
        }

        private void UnregisterGridControlEvents(WawiGridControl gridControl)
        {
            gridControl.View.ShowGridMenu -= HandleContextMenuOpening;
            gridControl.View.PreviewMouseLeftButtonDown -= HandlePreviewMouseLeftButtonDown;
        }

        /// <summary>
        /// Logical-child bookkeeping for the customization collections.
        /// </summary>
        private void AddChilds(ICollection<FrameworkContentElement> childs)
        {
            foreach (FrameworkContentElement logicalChild in childs)
            {
                AddLogicalChild(logicalChild);
            }
        }

        private void RemoveChilds(ICollection<FrameworkContentElement> childs)
        {
            foreach (FrameworkContentElement logicalChild in childs)
            {
                RemoveLogicalChild(logicalChild);
            }
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded re-runs data context handling, the total summary and event registration.
            // Unloaded removed the handlers, and earlier calls may have run before the template
            // existed.
            EvaluateDataContext(DataContext as TableListViewModelBase);
            EvaluateTotalSummary(ShowTotalSummary);
            if (GridControl != null)
            {
                InitializeGridControlBindings(GridControl);
                SynchronizeSelectionToListView(GridControl);
            }
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            if (GridControl != null)
            {
                SuspendGridControlObservation(GridControl);
            }
        }

        private void UpdateEmptyTextWith(string newValue)
        {
            // Writes the grid's EmptyData attached text; does nothing while GridControl is null.
            GridControl?.SetValue(EmptyData.EmptyTextProperty, newValue);
        }

        private static void HandleDisableRowMaxHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableListViewControl tableListViewControl = (TableListViewControl)d;
            // The bool is inverted: DisableRowMaxHeight true selects the style without a maximum
            // height.
            tableListViewControl.ChangeUseRowMaxHeight(!(bool)e.NewValue);
        }

        private void ChangeUseRowMaxHeight(bool rowMaxHeightEnabled)
        {
            // Before the template exists this is skipped; OnApplyTemplate applies the current
            // value.
            if (_tableView == null)
            {
                return;
            }
            if (rowMaxHeightEnabled)
            {
                _tableView.RowStyle = CellStylesDictionary["WawiLightweightSelectionBoldCellStyle"] as System.Windows.Style;
            }
            else
            {
                _tableView.RowStyle = CellStylesDictionary["WawiLightweightSelectionBoldCellStyleWithoutMaxHeight"] as System.Windows.Style;
            }
        }

        private static void HandleTotalSummaryPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TableListViewControl)d).EvaluateTotalSummary((bool)e.NewValue);
        }

        /// <summary>
        /// Skipped while GridControl is null; Loaded applies the current value again.
        /// </summary>
        private void EvaluateTotalSummary(bool isActive)
        {
            if (GridControl != null)
            {
                if (isActive)
                {
                    ActivateTotalSummary();
                }
                else
                {
                    DeactivateTotalSummary();
                }

            }
        }

        private void DeactivateTotalSummary()
        {
            // BeginUpdate and EndUpdate group the clear and the source reset into one grid update.
            GridControl.TotalSummary.BeginUpdate();
            GridControl.TotalSummary.Clear();
            GridControl.TotalSummarySource = null;
            GridControl.TotalSummary.EndUpdate();
        }

        private void ActivateTotalSummary()
        {
            GridControl.TotalSummary.BeginUpdate();
            // The footer shows a count of all rows, followed by the item display name as read when
            // the summary is switched on. Loaded runs this again, so the earlier count is replaced.
            GridControl.TotalSummary.Clear();
            // The doubled braces escape the placeholder, so with the display name "rows" the
            // format is " {0} rows", and 42 rows show as " 42 rows" right-aligned in the fixed
            // footer.
            GridControl.TotalSummary.Add(new GridSummaryItem
            {
                SummaryType = SummaryItemType.Count,
                Alignment = GridSummaryItemAlignment.Right,
                DisplayFormat = $" {{0}} {TableItemDisplayName}",
            });
            GridControl.View.ShowFixedTotalSummary = true;
            GridControl.TotalSummary.EndUpdate();
        }

        private bool IsColumnRecreationRequired(Type genericItemType)
        {
            // A rebuild is needed when the item type changed or the current type has dynamic
            // columns. For example, the first load (type null) or a switch between two item types
            // rebuilds, while reloading the same static type keeps the columns.
            return _currentItemType != genericItemType || _currentItemTypeHandlesDynamicColumns;
        }

        private void EvaluateDataContext(TableListViewModelBase dataContext)
        {
            if (WpfEnvironment.IsInDesignMode)
            {
                // Design mode uses a placeholder view model built with null arguments, so the
                // designer still goes through data context handling.
                HandleDataContextChange(new TableListViewModel<DeprecatedViewModelBase>(null, null));
            }
            else if (IsTemplatedApplied())
            {
                HandleDataContextChange(dataContext);
            }
        }

        private bool IsTemplatedApplied()
        {
            return GridControl != null;
        }

        private void HandleDataContextChange(TableListViewModelBase tableListViewModel)
        {
            if (tableListViewModel == null)
            {
                HandleViewModelBecomesNull();
            }
            else
            {
                // The order matters: subscriptions come first so later view model events are seen,
                // then the data source is loaded, and only then is the selection mode applied
                // against it.
                EnableDataContextObservation(tableListViewModel);
                HandleViewModelDataSourceChanged(tableListViewModel);
                ChangeSelectionMode(SelectionMode);
            }
        }

        private void HandleSortInfoChanged()
        {
            if (GridControl != null && TableListViewModel != null)
            {
                // The view model's sort info is applied to the grid columns whenever the view
                // model raises SortInfoChanged.
                GridControl.SortGridByColumns(TableListViewModel.GetSortInfo());
            }
        }

        private void EnableDataContextObservation(TableListViewModelBase tableListViewModel)
        {
            // Old subscriptions are disposed first, so only one view model drives the control.
            // This also drops the data source subscriptions, which
            // HandleViewModelDataSourceChanged creates again.
            UnregisterObserver();
            // FromEventPattern adds the handler on Subscribe and removes it when the returned
            // subscription is disposed.
            _sortInfoChangedObserver = Observable.FromEventPattern(h => tableListViewModel.SortInfoChanged += h, h => tableListViewModel.SortInfoChanged -= h).Subscribe(dataSource =>
            {
                HandleSortInfoChanged();
            });


            _layoutSyncronizeObserver = Observable.FromEventPattern<TableListViewModelBase>(h => tableListViewModel.RequestWriteCurrentLayoutToViewModel += h, h => tableListViewModel.RequestWriteCurrentLayoutToViewModel -= h).Subscribe(dataSource =>
                    {
                        HandleRequestWriteCurrentLayoutToViewModel(dataSource.EventArgs);
                    });

            _dataSourceChangeObserver = Observable.FromEventPattern<TableListViewModelBase>(h => tableListViewModel.DataSourceChanged += h, h => tableListViewModel.DataSourceChanged -= h).Subscribe(dataSource =>
            {
                HandleViewModelDataSourceChanged(dataSource.EventArgs);
            });

            // The handler uses the captured view model rather than the event arguments.
            _userLayoutChangedObserver = Observable.FromEventPattern(h => tableListViewModel.UserLayoutChanged += h, h => tableListViewModel.UserLayoutChanged -= h)
                .Subscribe(dataSource =>
                {
                    HandleUserLayoutChanged(tableListViewModel);
                });
        }

        private void UnregisterObserver()
        {
            _sortInfoChangedObserver?.Dispose();
            _layoutSyncronizeObserver?.Dispose();
            _dataSourceChangeObserver?.Dispose();
            _dataSourceDataChangedObserver?.Dispose();
            _dataSourceDataRefereshedObserver?.Dispose();
            _userLayoutChangedObserver?.Dispose();
        }

        private void HandleRequestWriteCurrentLayoutToViewModel(TableListViewModelBase tableListViewModel)
        {
            if (tableListViewModel is not null)
            {
                // The current grid layout, columns and formatting, is built by the layout factory
                // and written back into the view model inside ExecuteAction.OnUIThread.
                ExecuteAction.OnUIThread(() =>
                {
                    GridLayout gridLayout = _gridLayoutFactory.GetCurrentLayout(this);
                    tableListViewModel.ChangeLayoutFromListView(gridLayout);
                });
            }
        }

        private void HandleUserLayoutChanged(TableListViewModelBase tableListViewModel)
        {
            // Without a data source nothing is rebuilt, and the current item type stays as it was.
            IEnumerable dataSource = tableListViewModel.GetDataSource<IEnumerable>();
            if (dataSource == null)
            {
                return;
            }
            // The item type is recorded before the queued work, and ApplyColumnLayout reads the
            // field when that work runs.
            DefineCurrentItemType(EmitItemSourceType(dataSource));
            ExecuteAction.OnUIThread(() =>
            {
                // Conditional formatting is restored from the layout first; the column set built
                // afterwards then replaces the grid's columns.
                ApplyConditionalFormatting(GridControl, tableListViewModel.TableListViewUserLayout);
                ApplyColumnLayout(tableListViewModel, _currentItemType, ColumnCustomizations, GridControl);
            });
        }

        private void ApplyConditionalFormatting(WawiGridControl gridControl, GridLayout gridLayout)
        {
            if (gridLayout is not null)
            {
                // The stored Formats text is written to a memory stream and restored into the
                // grid. Flush and Seek are both needed; without them, RestoreLayoutFromStream
                // would read from the end of an unflushed stream.
                if (!string.IsNullOrEmpty(gridLayout.Formats))
                {
                    using MemoryStream ms = new MemoryStream();
                    using StreamWriter sw = new StreamWriter(ms);
                    sw.Write(gridLayout.Formats);
                    sw.Flush();
                    ms.Seek(0, SeekOrigin.Begin);
                    gridControl.RestoreLayoutFromStream(ms);
                }
            }
        }

        private void HandleViewModelDataSourceChanged(TableListViewModelBase tableListViewModel)
        {
            ExecuteAction.OnUIThread(() =>
            {
                // Re-checked inside the action, since the grid may be missing when the action
                // runs.
                if (!IsTemplatedApplied())
                {
                    return;
                }

                IEnumerable dataSourceList = tableListViewModel.GetDataSource<IEnumerable>();

                // Subscriptions to the previous data source are dropped before new ones are made,
                // so a replaced source no longer triggers rebuilds or selection clearing.
                _dataSourceDataRefereshedObserver?.Dispose();
                _dataSourceDataChangedObserver?.Dispose();
                IDataSource dataSource = tableListViewModel.GetDataSource<IDataSource>();

                if (dataSource is not null)
                {
                    // A data refresh rebuilds formatting and columns. A change of the source's
                    // items clears the shared selection.
                    _dataSourceDataRefereshedObserver = dataSource.WhenDataRefreshed.Subscribe(_ =>
                    {
                        HandleUserLayoutChanged(tableListViewModel);
                    });

                    _dataSourceDataChangedObserver = dataSource.WhenDataSourceItemsChanged.Subscribe(_ =>
                    {
                        HandleDataSourceItemsChanged();
                    });
                }

                // Items are shown only once the control is loaded and the list exists; otherwise
                // the grid is emptied, and Loaded runs this path again.
                if (IsLoaded && dataSourceList != null)
                {
                    Type itemSourceType = EmitItemSourceType(tableListViewModel.GetDataSource<IEnumerable>());
                    // ItemsSource is set before the rebuild check, so a rebuilt column set meets
                    // data that is already in place.
                    GridControl.ItemsSource = dataSourceList;
                    // HandleUserLayoutChanged updates _currentItemType, so a second load of the
                    // same non-dynamic type skips the rebuild.
                    if (IsColumnRecreationRequired(itemSourceType))
                    {
                        HandleUserLayoutChanged(tableListViewModel);
                    }

                    // The remembered selection is applied once against the new rows and then
                    // discarded.
                    if (_selectedItemsToSelectLaterOn is not null)
                    {
                        SelectItemsInTableListView(GridControl, _selectedItemsToSelectLaterOn);
                        _selectedItemsToSelectLaterOn = null;
                    }
                }
                else
                {
                    GridControl.ItemsSource = null;
                }
            });
        }

        private void HandleDataSourceItemsChanged()
        {
            SelectedItems?.Clear(); // We clear our selection when the source itself changes
        }

        private void DefineCurrentItemType(Type itemSourceType)
        {
            _currentItemType = itemSourceType;
            // A type counts as dynamic when any of its properties are marked for dynamic column
            // generation. Such types force a column rebuild on every data source change, since
            // their columns may differ between loads.
            _currentItemTypeHandlesDynamicColumns = (itemSourceType != null &&
                                                     TableListViewColumnFactory.GetPropertiesForDynamicColumnGeneration(itemSourceType).Any());
        }



        private void HandleViewModelBecomesNull()
        {
            if (IsTemplatedApplied() && IsLoaded)
            {
                // Clearing the item type makes the next data source rebuild its columns even if it
                // has the same type as before.
                DefineCurrentItemType(null);
                GridControl.ItemsSource = null;
                GridControl.Columns.BeginUpdate();
                // Assigning an empty list removes all columns in one batched update.
                GridControl.Columns.Assign(new List<GridColumn>());
                GridControl.Columns.EndUpdate();
            }
        }

        private void ApplyColumnLayout(TableListViewModelBase tableListViewModel, Type genericItemType,
            ColumnCustomizationsCollection columnCustomizations, WawiGridControl gridControl)
        {
            // The factory receives AllowSorting, so columns built here take the current sorting
            // setting.
            IList<GridColumn> columns = _tableListViewColumnFactory.CreateGridControlColumns(tableListViewModel, genericItemType, columnCustomizations, AllowSorting);
            gridControl.Columns.BeginUpdate();
            gridControl.Columns.Assign(columns);
            gridControl.Columns.EndUpdate();
            // Handlers receive a separate list holding only the visible columns.
            ColumnLayoutApplied?.Invoke(this, columns.Where(x => x.Visible).ToList());
        }

        private Type EmitItemSourceType(IEnumerable datasource)
        {
            // The item type is derived from the runtime type of the source through
            // GetGenericTypeDefinitionOfIEnumerable. Column builds and the rebuild check are keyed
            // on it.
            return datasource.GetType().GetGenericTypeDefinitionOfIEnumerable();
        }

        internal void ExportToCsv(string fileName)
        {
            _tableView.ExportToCsv(fileName);
        }

        internal void HideColumnChooser()
        {
            GridControl.View.IsColumnChooserVisible = false;
        }

        internal GridLayout GetBaseLayout()
        {
            // This also sets the grid's ItemsSource to the view model's current source, even when
            // that source is null.
            TableListViewModelBase tableListViewModel = TableListViewModel;
            if (tableListViewModel != null)
            {
                IEnumerable source = tableListViewModel.GetDataSource<IEnumerable>();
                GridControl.ItemsSource = source;
                if (source != null)
                {
                    Type itemSourceType = EmitItemSourceType(source);
                    return _gridLayoutFactory.CreateBaseLayout(tableListViewModel, itemSourceType, GridControl, ColumnCustomizations);
                }
            }
            // With no view model, or a view model without a source, the factory's default layout
            // is returned.
            return _gridLayoutFactory.CreateDefault();
        }

        internal GridColumnCollection GetColumns()
        {
            return GridControl.Columns;
        }

        internal string GetFormatting()
        {
            string formatting = string.Empty;
            // Only when the view has format conditions is the grid layout saved. The resulting
            // text is what ApplyConditionalFormatting later restores; without conditions the
            // result is an empty string.
            if (_tableView.FormatConditions.Any())
            {
                using MemoryStream stream = new();
                GridControl.SaveLayoutToStream(stream);
                stream.Position = 0;
                using StreamReader streamReader = new StreamReader(stream);
                formatting = streamReader.ReadToEnd();
            }

            return formatting;
        }

        private static void HandleSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableListViewControl tableListViewControl = (TableListViewControl)d;
            WawiGridControl gridControl = tableListViewControl.GridControl;
            // Before the template exists the new list is ignored here;
            // ApplyInitialSelectedItemsCollection hands it to the grid later.
            if (gridControl == null)
            {
                return;
            }

            if (e.NewValue != null && !(e.NewValue is INotifyCollectionChanged))
            {
                throw new ArgumentException("SelectedItems must be convertible to INotifyCollectionChanged. Consider using ObservableCollectionCore<T> or ObservableCollection<T>.");
            }

            // A different list replaces the grid's one. Observation of the old list stops, and
            // focus is moved into the new selection.
            if (!Equals(gridControl.SelectedItems, e.NewValue))
            {
                tableListViewControl.SuspendDataContextSelectionObservation((INotifyCollectionChanged)e.OldValue);
                gridControl.SelectedItems = e.NewValue as IList;
                tableListViewControl.RestoreSelectedItems(e.NewValue as IList);
            }
            // The new list is observed even when it already equals the grid's list, and a null
            // list simply ends observation.
            tableListViewControl.ObserveDataContextSelectedItems(e.NewValue as INotifyCollectionChanged);
        }
    }
}
