// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid;

/// <summary>A grid column; the properties the program sets from its layouts.</summary>
public abstract class ColumnBase : FrameworkContentElement
{
    public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register(nameof(FieldName), typeof(string), typeof(ColumnBase));
    public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(nameof(Header), typeof(object), typeof(ColumnBase));

    public string FieldName { get => (string)GetValue(FieldNameProperty); set => SetValue(FieldNameProperty, value); }
    public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
    /// <summary>
    /// These are plain settable properties here, with no change notification or binding target;
    /// DevExpress makes many of them dependency properties.
    /// </summary>
    public Type FieldType { get; set; }
    public BindingBase Binding { get; set; }
    public bool Visible { get; set; } = true;
    public int VisibleIndex { get; set; }
    public GridColumnWidth Width { get; set; }
    public double ActualWidth { get; set; }
    public double MinWidth { get; set; }
    public bool FixedWidth { get; set; }
    public FixedStyle Fixed { get; set; }
    public string ColumnChooserHeaderCaption { get; set; }
    public bool ShowInColumnChooser { get; set; } = true;
    public int SortIndex { get; set; } = -1;
    public ColumnSortOrder SortOrder { get; set; }
    public string UnboundExpression { get; set; }
    public UnboundColumnType UnboundType { get; set; }
    public DefaultBoolean AllowEditing { get; set; }
    public bool AllowPrinting { get; set; }
    public DefaultBoolean AllowSorting { get; set; }
    public DefaultBoolean AllowGrouping { get; set; }
    public DefaultBoolean AllowColumnFiltering { get; set; }
    public DefaultBoolean AllowResizing { get; set; }
    public DefaultBoolean AllowMoving { get; set; }
    public bool ReadOnly { get; set; }
    public bool IsSmart { get; set; }
    public DefaultBoolean ShowValidationAttributeErrors { get; set; }
    public BaseEditSettings EditSettings { get; set; }
    public ControlTemplate DisplayTemplate { get; set; }
    public DataTemplate CellDisplayTemplate { get; set; }
    public DataTemplate CellEditTemplate { get; set; }
    public DataTemplateSelector CellTemplateSelector { get; set; }

    /// <summary>
    /// Nothing here raises Validate, whereas DevExpress raises it when an edited cell value is
    /// posted.
    /// </summary>
    public event GridCellValidationEventHandler Validate;
}
