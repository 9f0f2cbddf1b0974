using System.ComponentModel;
using System.Windows;

namespace CYLATRO.WPF
{
    public static class WpfEnvironment
    {
        /// <summary>
        /// True while a XAML designer hosts the controls.
        /// </summary>
        public static bool IsInDesignMode => DesignerProperties.GetIsInDesignMode(new DependencyObject());
    }
}
