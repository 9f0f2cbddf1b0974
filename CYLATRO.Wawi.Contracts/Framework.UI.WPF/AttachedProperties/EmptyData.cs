using System.Windows;

namespace CYLATRO.Framework.UI.WPF.AttachedProperties
{
    /// <summary>
    /// The text a list shows while it has no rows.
    /// </summary>
    public static class EmptyData
    {
        public static readonly DependencyProperty EmptyTextProperty = DependencyProperty.RegisterAttached(
            "EmptyText", typeof(string), typeof(EmptyData), new PropertyMetadata(null));

        public static string GetEmptyText(DependencyObject element) => (string)element.GetValue(EmptyTextProperty);

        public static void SetEmptyText(DependencyObject element, string value) => element.SetValue(EmptyTextProperty, value);
    }
}
