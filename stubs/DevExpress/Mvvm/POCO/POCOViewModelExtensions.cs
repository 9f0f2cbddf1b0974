// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.ComponentModel;
using System.Windows;

namespace DevExpress.Mvvm.POCO;

public static class POCOViewModelExtensions
{
    /// <summary>True while a XAML designer hosts the object.</summary>
    public static bool IsInDesignMode(this object viewModel) => DesignerProperties.GetIsInDesignMode(new DependencyObject());
}
