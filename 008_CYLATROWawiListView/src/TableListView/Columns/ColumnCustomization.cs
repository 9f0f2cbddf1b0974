/*
 * Declares per-column settings that markup can set or bind, and the collection that holds them.
 * Each setting is a dependency property on a FrameworkContentElement, so its value can come from a
 * binding or a style as well as a plain assignment. The tri-state DefaultBoolean flags let a
 * customization leave a setting at Default instead of forcing True or False. The collection passes
 * the logical-tree callbacks it is given straight to its base, so the owning control decides how
 * entries are attached and detached.
 */
namespace CYLATRO.Wawi.ListView.TableListView.Columns;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using DevExpress.Utils;
using CYLATRO.Wawi.Style.Controls.Shared;

/// <summary>
/// Holds no logic of its own: every member is a registered dependency property with a plain CLR
/// wrapper. How each value is applied to a grid column is left to the code that reads it.
/// </summary>
public sealed class ColumnCustomization : FrameworkContentElement
{
    /// <summary>
    /// Nothing is validated when the value is set, and the null default means no field is named.
    /// </summary>
    public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register(
        nameof(FieldName), typeof(string),
        typeof(ColumnCustomization), new PropertyMetadata(default(string)));
    [Bindable(true)]
    public string FieldName
    {
        get => (string)this.GetValue(FieldNameProperty);
        set => this.SetValue(FieldNameProperty, value);
    }
    
    public static readonly DependencyProperty DisplayCellTemplateProperty = DependencyProperty.Register(
        nameof(DisplayCellTemplate), typeof(DataTemplate), typeof(ColumnCustomization),
        new PropertyMetadata(default(DataTemplate)));
    
    [Bindable(true)]
    public DataTemplate DisplayCellTemplate
    {
        get => (DataTemplate)this.GetValue(DisplayCellTemplateProperty);
        set => this.SetValue(DisplayCellTemplateProperty, value);
    }

    /// <summary>
    /// Three states: Default leaves the setting unspecified, which is distinct from an explicit
    /// True or False; ShowInColumnChooser and IsEditable work the same way.
    /// </summary>
    public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
        nameof(Visible), typeof(DefaultBoolean),
        typeof(ColumnCustomization), new PropertyMetadata(DefaultBoolean.Default));
    [Bindable(true)]
    public DefaultBoolean Visible
    {
        get => (DefaultBoolean)this.GetValue(VisibleProperty);
        set => this.SetValue(VisibleProperty, value);
    }
    
    public static readonly DependencyProperty ShowInColumnChooserProperty = DependencyProperty.Register(
        nameof(ShowInColumnChooser), typeof(DefaultBoolean),
        typeof(ColumnCustomization), new PropertyMetadata(DefaultBoolean.Default));
    [Bindable(true)]
    public DefaultBoolean ShowInColumnChooser
    {
        get => (DefaultBoolean)this.GetValue(ShowInColumnChooserProperty);
        set => this.SetValue(ShowInColumnChooserProperty, value);
    }
    
    /// <summary>
    /// NaN marks that no width was given, so 0 stays a real width. Because NaN never equals itself,
    /// callers must test it with double.IsNaN rather than ==.
    /// </summary>
    public static readonly DependencyProperty WidthProperty = DependencyProperty.Register(
        nameof(Width), typeof(double),
        typeof(ColumnCustomization), new PropertyMetadata(double.NaN));
    [Bindable(true)]
    public double Width
    {
        get => (double)this.GetValue(WidthProperty);
        set => this.SetValue(WidthProperty, value);
    }
    
    /// <summary>
    /// The default of 0 is the same value as an explicit first position, so an unset index cannot
    /// be told apart from index 0 by its value alone.
    /// </summary>
    public static readonly DependencyProperty VisibleIndexProperty = DependencyProperty.Register(
        nameof(VisibleIndex), typeof(int),
        typeof(ColumnCustomization), new PropertyMetadata(0));
    [Bindable(true)]
    public int VisibleIndex
    {
        get => (int)this.GetValue(VisibleIndexProperty);
        set => this.SetValue(VisibleIndexProperty, value);
    }
    
    public static readonly DependencyProperty IsEditableProperty = DependencyProperty.Register(
        nameof(IsEditable), typeof(DefaultBoolean),
        typeof(ColumnCustomization), new PropertyMetadata(DefaultBoolean.Default));
    [Bindable(true)]
    public DefaultBoolean IsEditable
    {
        get => (DefaultBoolean)this.GetValue(IsEditableProperty);
        set => this.SetValue(IsEditableProperty, value);
    }
    
    /// <summary>
    /// Typed as object so that either plain text or any content object can be given as the header.
    /// </summary>
    public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
        nameof(Header), typeof(object),
        typeof(ColumnCustomization), new PropertyMetadata(default(object)));
    [Bindable(true)]
    public object Header
    {
        get => this.GetValue(HeaderProperty);
        set => this.SetValue(HeaderProperty, value);
    }
    
    public static readonly DependencyProperty EditCellTemplateProperty = DependencyProperty.Register(
        nameof(EditCellTemplate), typeof(DataTemplate),
        typeof(ColumnCustomization), new PropertyMetadata(default(DataTemplate)));
    [Bindable(true)]
    public DataTemplate EditCellTemplate
    {
        get => (DataTemplate)this.GetValue(EditCellTemplateProperty);
        set => this.SetValue(EditCellTemplateProperty, value);
    }
    
    /// <summary>
    /// Unlike Visible, ShowInColumnChooser and IsEditable, this property and IsFilterable start at
    /// True. A customization that never sets them therefore reports True, not Default.
    /// </summary>
    public static readonly DependencyProperty IsResizeableProperty = DependencyProperty.Register(
        nameof(IsResizeable), typeof(DefaultBoolean),
        typeof(ColumnCustomization), new PropertyMetadata(DefaultBoolean.True));
    
    [Bindable(true)]
    public DefaultBoolean IsResizeable
    {
        get => (DefaultBoolean)this.GetValue(IsResizeableProperty);
        set => this.SetValue(IsResizeableProperty, value);
    }
    
    public static readonly DependencyProperty IsFilterableProperty = DependencyProperty.Register(
        nameof(IsFilterable), typeof(DefaultBoolean),
        typeof(ColumnCustomization), new PropertyMetadata(DefaultBoolean.True));
    
    [Bindable(true)]
    public DefaultBoolean IsFilterable
    {
        get => (DefaultBoolean)this.GetValue(IsFilterableProperty);
        set => this.SetValue(IsFilterableProperty, value);
    }
}

/// <summary>
/// Typed holder for ColumnCustomization entries. Both callbacks are supplied by the owner and are
/// passed unchanged to the base constructor.
/// </summary>
public sealed class ColumnCustomizationsCollection : FrameworkElementCollection<ColumnCustomization>
{
    public ColumnCustomizationsCollection(
        Action<ICollection<FrameworkContentElement>> addToLogicalTree,
        Action<ICollection<FrameworkContentElement>> removeFromLogicalTree
    ) : base(addToLogicalTree, removeFromLogicalTree)
    {
    }
}
