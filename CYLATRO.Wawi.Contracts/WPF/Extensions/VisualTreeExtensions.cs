/*
 * An extension that lazily walks the WPF visual tree and yields descendants of a requested type.
 */
using System.Windows;
using System.Windows.Media;

namespace CYLATRO.WPF.Extensions;

public static class VisualTreeExtensions
{
    /// <summary>
    /// All descendants of type T in the visual tree, depth first.
    /// </summary>
    public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent)
        where T : DependencyObject
    {
        // A null parent yields nothing instead of throwing.
        if (parent == null)
        {
            yield break;
        }

        // Each child is yielded before its own descendants, and every level of depth adds one
        // nested iterator.
        for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);
            if (child is T typed)
            {
                yield return typed;
            }

            foreach (var descendant in child.FindVisualChildren<T>())
            {
                yield return descendant;
            }
        }
    }
}
