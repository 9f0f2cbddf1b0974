/*
 * Lets a DevExpress data view take a column chooser factory that is registered once for the whole
 * process, at the moment an attached bool on the view turns true.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;

namespace CYLATRO.Framework.UI.WPF.AttachedProperties
{
    /// <summary>
    /// Gives a data view the program's column chooser (set by the list view module) in place of the
    /// grid's own, while UseColumnChooser is true.
    /// </summary>
    public static class GridViewSettings
    {
        /// <summary>
        /// Shared by every view. InitializeColumnChooserFactory must run before a view sets
        /// UseColumnChooser to true, because the factory is read only when that value changes.
        /// </summary>
        private static IColumnChooserFactory _columnChooserFactory;

        public static readonly DependencyProperty UseColumnChooserProperty = DependencyProperty.RegisterAttached(
            "UseColumnChooser", typeof(bool), typeof(GridViewSettings), new PropertyMetadata(false, HandleUseColumnChooserChanged));

        public static void InitializeColumnChooserFactory(IColumnChooserFactory columnChooserFactory)
        {
            _columnChooserFactory = columnChooserFactory;
        }

        public static bool GetUseColumnChooser(DependencyObject element) => (bool)element.GetValue(UseColumnChooserProperty);

        public static void SetUseColumnChooser(DependencyObject element, bool value) => element.SetValue(UseColumnChooserProperty, value);

        private static void HandleUseColumnChooserChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            // Elements that are not a DataViewBase are ignored, as is a change to true while no
            // factory has been registered.
            if (element is DataViewBase view && (bool)e.NewValue && _columnChooserFactory is not null)
            {
                view.ColumnChooserFactory = _columnChooserFactory;
            }
        }
    }
}
