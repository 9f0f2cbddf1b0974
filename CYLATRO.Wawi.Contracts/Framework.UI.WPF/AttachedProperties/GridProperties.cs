/*
 * Copies an attached int onto Grid.Column of any UIElement, so a child of a grid whose columns
 * come from LayoutGroupProperties.ColumnDefinitions lands in the given column.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Framework.UI.WPF.AttachedProperties;

/// <summary>
/// Grid.Column for elements whose parent grid is made by LayoutGroupProperties.ColumnDefinitions.
/// </summary>
public static class GridProperties
{
    public static readonly DependencyProperty ColumnProperty = DependencyProperty.RegisterAttached(
        "Column", typeof(int), typeof(GridProperties), new PropertyMetadata(0, OnColumnChanged));

    public static int GetColumn(DependencyObject element) => (int)element.GetValue(ColumnProperty);

    public static void SetColumn(DependencyObject element, int value) => element.SetValue(ColumnProperty, value);

    private static void OnColumnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is UIElement element)
        {
            // Only a change writes Grid.Column; left at the default 0, the element stays in
            // Grid.Column's own default, column 0.
            Grid.SetColumn(element, (int)e.NewValue);
        }
    }
}
