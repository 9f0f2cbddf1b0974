/*
 * Declares an attached string property, DisplayFormatString, with a null default. Any
 * DependencyObject, such as a grid column, can carry a format string through the static Set and
 * Get accessors.
 */
namespace CYLATRO.Wawi.ListView.TableListView;

using System.Windows;

public static class GridColumnOptions
{
    public static readonly DependencyProperty DisplayFormatStringProperty =
       DependencyProperty.RegisterAttached(
           "DisplayFormatString",
           typeof(string),
           typeof(GridColumnOptions),
           new PropertyMetadata(null));

    public static void SetDisplayFormatString(DependencyObject element, string value)
    {
        element.SetValue(DisplayFormatStringProperty, value);
    }

    public static string GetDisplayFormatString(DependencyObject element)
    {
        // Returns null, the registered default, when the property was never set.
        return (string)element.GetValue(DisplayFormatStringProperty);
    }
}
