// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid;

/// <summary>
/// Unlike DevExpress, CalcHitInfo here ignores the element and returns an empty hit, and
/// BestFitColumns resizes nothing.
/// </summary>
public class TableView : GridViewBase
{
    public static readonly DependencyProperty AutoWidthProperty = DependencyProperty.Register(nameof(AutoWidth), typeof(bool), typeof(TableView));

    public bool AutoWidth { get => (bool)GetValue(AutoWidthProperty); set => SetValue(AutoWidthProperty, value); }
    public bool AllowBestFit { get; set; }
    public BestFitArea BestFitArea { get; set; }
    public bool AllowDragDrop { get; set; }
    public bool ShowColumnHeaders { get; set; }
    public bool ShowEditFormOnEnterKey { get; set; }
    public string SearchString { get; set; }
    public Style RowStyle { get; set; }
    public DataTemplateSelector CellTemplateSelector { get; set; }
    public DataTemplateSelector DataRowTemplateSelector { get; set; }

    public event ShowingEditorEventHandler ShowingEditor;
    public event EditorEventHandler ShownEditor;
    public event GridCellValidationEventHandler ValidateCell;

    public TableViewHitInfo CalcHitInfo(DependencyObject d) => new TableViewHitInfo();
    public void BestFitColumns() { }
}
