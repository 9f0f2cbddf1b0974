// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace DevExpress.Xpf.Core;

public static class DependencyObjectExtensions
{
    /// <summary>The visual parent, or the logical parent where there is none.</summary>
    public static DependencyObject GetParent(this DependencyObject d) =>
        (d is Visual || d is Visual3D ? VisualTreeHelper.GetParent(d) : null) ?? LogicalTreeHelper.GetParent(d);
}
