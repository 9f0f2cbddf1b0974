// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data;

namespace DevExpress.Xpf.Grid;

/// <summary>Base of the grid control: rows, selection and current item.</summary>
public abstract class DataControlBase : Control
{
    public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(nameof(ItemsSource), typeof(object), typeof(DataControlBase),
        new PropertyMetadata(null, (d, e) => ((DataControlBase)d).ItemsSourceChanged?.Invoke(d, new ItemsSourceChangedEventArgs(e.OldValue, e.NewValue))));
    public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register(nameof(SelectionMode), typeof(MultiSelectMode), typeof(DataControlBase));
    public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(nameof(SelectedItems), typeof(IList), typeof(DataControlBase));
    public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(DataControlBase));
    public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register(nameof(CurrentItem), typeof(object), typeof(DataControlBase));
    public static readonly DependencyProperty CurrentColumnProperty = DependencyProperty.Register(nameof(CurrentColumn), typeof(GridColumn), typeof(DataControlBase));
    public static readonly DependencyProperty ViewProperty = DependencyProperty.Register(nameof(View), typeof(DataViewBase), typeof(DataControlBase),
        new PropertyMetadata(null, (d, e) => { if (e.NewValue is DataViewBase view) view.DataControl = (DataControlBase)d; }));
    public static readonly DependencyProperty FilterStringProperty = DependencyProperty.Register(nameof(FilterString), typeof(string), typeof(DataControlBase));

    public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
    public MultiSelectMode SelectionMode { get => (MultiSelectMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
    public IList SelectedItems { get => (IList)GetValue(SelectedItemsProperty); set => SetValue(SelectedItemsProperty, value); }
    public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
    public object CurrentItem { get => GetValue(CurrentItemProperty); set => SetValue(CurrentItemProperty, value); }
    public GridColumn CurrentColumn { get => (GridColumn)GetValue(CurrentColumnProperty); set => SetValue(CurrentColumnProperty, value); }
    public object CurrentCellValue { get; set; }
    public DataViewBase View { get => (DataViewBase)GetValue(ViewProperty); set => SetValue(ViewProperty, value); }
    public string FilterString { get => (string)GetValue(FilterStringProperty); set => SetValue(FilterStringProperty, value); }
    public DevExpress.Data.Filtering.CriteriaOperator FilterCriteria { get; set; }
    /// <summary>
    /// DataController is never assigned here, so it stays null.
    /// </summary>
    public DataControllerBase DataController { get; protected set; }

    public event ItemsSourceChangedEventHandler ItemsSourceChanged;
    public event GridSelectionChangedEventHandler SelectionChanged;
    public event CurrentItemChangedEventHandler CurrentItemChanged;
    public event SelectedItemChangedEventHandler SelectedItemChanged;
    public event RoutedEventHandler AsyncOperationStarted;
    public event RoutedEventHandler AsyncOperationCompleted;

    /// <summary>
    /// Selection calls do nothing here and no selected handles are reported, so SelectionChanged
    /// never fires; DevExpress changes the selection and raises it.
    /// </summary>
    public virtual void BeginSelection() { }
    public virtual void EndSelection() { }
    public virtual void SelectItem(int rowHandle) { }
    public virtual void UnselectItem(int rowHandle) { }
    public virtual void SelectAll() { }
    public virtual void UnselectAll() { }
    public virtual int[] GetSelectedRowHandles() => Array.Empty<int>();
    public virtual bool IsValidRowHandle(int rowHandle) => rowHandle >= 0;
    /// <summary>
    /// GetRow gives null for every handle here, and GetRowAsync wraps that; DevExpress returns the
    /// row object.
    /// </summary>
    public virtual object GetRow(int rowHandle) => null;
    public virtual Task<object> GetRowAsync(int rowHandle) => Task.FromResult(GetRow(rowHandle));
    public virtual int GetRowVisibleIndexByHandle(int rowHandle) => rowHandle;
    public virtual void BeginDataUpdate() { }
    public virtual void EndDataUpdate() { }
    /// <summary>
    /// Saving and restoring a layout write and read nothing here, unlike DevExpress, which stores
    /// the columns and view settings.
    /// </summary>
    public virtual void SaveLayoutToStream(Stream stream) { }
    public virtual void RestoreLayoutFromStream(Stream stream) { }

    protected virtual bool OnDeserializeAllowProperty(DevExpress.Xpf.Core.Serialization.AllowPropertyEventArgs e) => e.Allow;
}
