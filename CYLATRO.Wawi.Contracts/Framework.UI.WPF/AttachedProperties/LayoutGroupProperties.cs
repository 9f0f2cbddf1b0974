using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Framework.UI.WPF.AttachedProperties;

/// <summary>
/// Lays the children of a panel out in columns: "Auto, *" gives a grid with those column
/// widths; each child's column comes from GridProperties.Column.
/// </summary>
public static class LayoutGroupProperties
{
    public static readonly DependencyProperty ColumnDefinitionsProperty = DependencyProperty.RegisterAttached(
        "ColumnDefinitions", typeof(string), typeof(LayoutGroupProperties), new PropertyMetadata(null, OnColumnDefinitionsChanged));

    public static string GetColumnDefinitions(DependencyObject element) => (string)element.GetValue(ColumnDefinitionsProperty);

    public static void SetColumnDefinitions(DependencyObject element, string value) => element.SetValue(ColumnDefinitionsProperty, value);

    /// <summary>
    /// "Auto", "*", "2*" or a number of pixels per comma-separated entry.
    /// </summary>
    public static IReadOnlyList<GridLength> ParseColumnDefinitions(string definitions)
    {
        var converter = new GridLengthConverter();
        return (definitions ?? string.Empty)
            .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(x => (GridLength)converter.ConvertFromInvariantString(x))
            .ToList();
    }

    private static void OnColumnDefinitionsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is Grid grid)
        {
            grid.ColumnDefinitions.Clear();
            foreach (var width in ParseColumnDefinitions((string)e.NewValue))
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = width });
            }
        }
    }
}
