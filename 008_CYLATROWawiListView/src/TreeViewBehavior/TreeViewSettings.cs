/*
 * Defines an attached boolean property that attaches a new TreeViewExpansionBehavior when it is
 * set to true on a DevExpress TreeListView and detaches that behavior type when it is set back to
 * false. On elements other than a TreeListView the value is kept, but no behavior is attached.
 */
using System.Windows;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Style.Extensions;


namespace CYLATRO.Wawi.ListView.TreeViewBehavior
{
    internal sealed class TreeViewSettings
    {
        public static readonly DependencyProperty EnableExpandedNodesBindingProperty =
            DependencyProperty.RegisterAttached(
                "EnableExpandedNodesBinding",
                typeof(bool),
                typeof(TreeViewSettings),
                new PropertyMetadata(false, OnExpandedNodesBindingValueChanged));

        public static void SetEnableExpandedNodesBinding(DependencyObject element, bool value)
        {
            element.SetValue(EnableExpandedNodesBindingProperty, value);
        }

        public static bool GetEnableExpandedNodesBinding(DependencyObject element)
        {
            return (bool)element.GetValue(EnableExpandedNodesBindingProperty);
        }

        private static void OnExpandedNodesBindingValueChanged(
            DependencyObject e,
            DependencyPropertyChangedEventArgs i)
        {
            // The callback runs only when the effective value changes from its false default, so
            // setting the same value again attaches no extra behavior.
            if (e is TreeListView treeListView)
            {
                if ((bool) i.NewValue)
                {
                    treeListView.AttachBehaviorToControl(new TreeViewExpansionBehavior());
                }
                else
                {
                    treeListView.DetachBehaviorFromControl<TreeListView, TreeViewExpansionBehavior>();
                }
            }
        }
    }
}
