// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Grid;

/// <summary>Base of the grid views (table, tree list, cards): focus, editors and menus.</summary>
public abstract class DataViewBase : Control
{
    public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register(nameof(AllowEditing), typeof(bool), typeof(DataViewBase), new PropertyMetadata(true));
    public static readonly DependencyProperty AllowSortingProperty = DependencyProperty.Register(nameof(AllowSorting), typeof(bool), typeof(DataViewBase), new PropertyMetadata(true));
    public static readonly DependencyProperty SearchControlProperty = DependencyProperty.Register(nameof(SearchControl), typeof(DevExpress.Xpf.Editors.SearchControl), typeof(DataViewBase));
    public static readonly DependencyProperty FocusedRowHandleProperty = DependencyProperty.Register(nameof(FocusedRowHandle), typeof(int), typeof(DataViewBase),
        new PropertyMetadata(int.MinValue, (d, e) => ((DataViewBase)d).FocusedRowHandleChanged?.Invoke(d, new FocusedRowHandleChangedEventArgs())));

    public bool AllowEditing { get => (bool)GetValue(AllowEditingProperty); set => SetValue(AllowEditingProperty, value); }
    public bool AllowSorting { get => (bool)GetValue(AllowSortingProperty); set => SetValue(AllowSortingProperty, value); }
    public DevExpress.Xpf.Editors.SearchControl SearchControl { get => (DevExpress.Xpf.Editors.SearchControl)GetValue(SearchControlProperty); set => SetValue(SearchControlProperty, value); }
    public int FocusedRowHandle { get => (int)GetValue(FocusedRowHandleProperty); set => SetValue(FocusedRowHandleProperty, value); }
    public RowData FocusedRowData { get; protected set; }
    public DataControlBase DataControl { get; internal set; }
    public bool IsColumnChooserVisible { get; set; }
    public EditorShowMode EditorShowMode { get; set; }
    public bool ShowSelectionRectangle { get; set; }
    public bool ShowFixedTotalSummary { get; set; }
    public DevExpress.Xpf.Editors.BaseEdit ActiveEditor { get; protected set; }
    public IColumnChooserFactory ColumnChooserFactory { get; set; }
    /// <summary>
    /// FocusedView is always this view here; DevExpress gives the focused detail view when
    /// master-detail is used.
    /// </summary>
    public DataViewBase FocusedView => this;
    public FormatConditionCollection FormatConditions { get; } = new FormatConditionCollection();

    /// <summary>
    /// ShowGridMenu, ColumnHeaderClick and RowDoubleClick are never raised here.
    /// </summary>
    public event GridMenuEventHandler ShowGridMenu;
    public event ColumnHeaderClickEventHandler ColumnHeaderClick;
    public event RowDoubleClickEventHandler RowDoubleClick;
    public event FocusedRowHandleChangedEventHandler FocusedRowHandleChanged;

    /// <summary>
    /// Moving, scrolling, editor and export calls do nothing here; DevExpress performs each.
    /// </summary>
    public void MoveFirstRow() { }
    public void MoveLastRow() { }
    public void MoveFocusedRow(int visibleIndex) { }
    public void ScrollIntoView(int rowHandle) { }
    public void ScrollIntoView(object row) { }
    public void ShowEditor() { }
    public void ShowEditor(bool selectAll) { }
    public void PostEditor() { }
    public void ExportToCsv(string fileName) { }
}
