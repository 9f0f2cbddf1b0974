/*
 * Declares five attached properties for column defaults. Each one is registered through one helper
 * with a null default, so an unset value reads back as null and can be told apart from false or 0.
 * Each property has a static Get/Set pair named after it, which is the pattern WPF uses to read
 * and write attached properties from XAML on any element.
 */
using System.Windows;

namespace CYLATRO.Framework.UI.WPF.AttachedProperties
{
    /// <summary>
    /// Defaults set on a grid column in XAML; they take precedence over the column annotations of
    /// the item type when the default layout is built. Null means "not set".
    /// </summary>
    public static class ColumnDefaultSettings
    {
        /// <summary>
        /// Typed as object so the header can be a string or any other content.
        /// </summary>
        public static readonly DependencyProperty DefaultHeaderProperty = Register("DefaultHeader", typeof(object));
        public static readonly DependencyProperty DefaultIsVisibleProperty = Register("DefaultIsVisible", typeof(bool?));
        public static readonly DependencyProperty DefaultShowInColumnChooserProperty = Register("DefaultShowInColumnChooser", typeof(bool?));
        /// <summary>
        /// Nullable so an unset index (null) differs from position 0.
        /// </summary>
        public static readonly DependencyProperty DefaultVisibleIndexProperty = Register("DefaultVisibleIndex", typeof(int?));
        public static readonly DependencyProperty DefaultEditableProperty = Register("DefaultEditable", typeof(bool?));

        /// <summary>
        /// The null default works only for nullable or reference types; each type passed in above
        /// is one of those.
        /// </summary>
        private static DependencyProperty Register(string name, Type type)
        {
            return DependencyProperty.RegisterAttached(name, type, typeof(ColumnDefaultSettings), new PropertyMetadata(null));
        }

        public static object GetDefaultHeader(DependencyObject element) => element.GetValue(DefaultHeaderProperty);
        public static void SetDefaultHeader(DependencyObject element, object value) => element.SetValue(DefaultHeaderProperty, value);
        /// <summary>
        /// The cast yields null when the property was never set on the element, because the
        /// registered default is null.
        /// </summary>
        public static bool? GetDefaultIsVisible(DependencyObject element) => (bool?)element.GetValue(DefaultIsVisibleProperty);
        public static void SetDefaultIsVisible(DependencyObject element, bool? value) => element.SetValue(DefaultIsVisibleProperty, value);
        public static bool? GetDefaultShowInColumnChooser(DependencyObject element) => (bool?)element.GetValue(DefaultShowInColumnChooserProperty);
        public static void SetDefaultShowInColumnChooser(DependencyObject element, bool? value) => element.SetValue(DefaultShowInColumnChooserProperty, value);
        public static int? GetDefaultVisibleIndex(DependencyObject element) => (int?)element.GetValue(DefaultVisibleIndexProperty);
        public static void SetDefaultVisibleIndex(DependencyObject element, int? value) => element.SetValue(DefaultVisibleIndexProperty, value);
        public static bool? GetDefaultEditable(DependencyObject element) => (bool?)element.GetValue(DefaultEditableProperty);
        public static void SetDefaultEditable(DependencyObject element, bool? value) => element.SetValue(DefaultEditableProperty, value);
    }
}
