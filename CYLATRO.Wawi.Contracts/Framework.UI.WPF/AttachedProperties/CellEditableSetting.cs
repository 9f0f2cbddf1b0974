using System.Windows;

namespace CYLATRO.Framework.UI.WPF.AttachedProperties
{
    /// <summary>
    /// Whether one grid cell may be edited (bound per cell); null means the column decides.
    /// </summary>
    public static class CellEditableSetting
    {
        public static readonly DependencyProperty CellEditableProperty = DependencyProperty.RegisterAttached(
            "CellEditable", typeof(bool?), typeof(CellEditableSetting), new PropertyMetadata(null));

        public static bool? GetCellEditable(DependencyObject element) => (bool?)element.GetValue(CellEditableProperty);

        public static void SetCellEditable(DependencyObject element, bool? value) => element.SetValue(CellEditableProperty, value);
    }
}
