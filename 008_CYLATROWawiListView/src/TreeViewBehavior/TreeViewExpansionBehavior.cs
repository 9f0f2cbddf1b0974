/*
 * Attaches to a TreeListView whose data context is a ListViewModelBase; its attach and detach
 * overrides are both empty.
 */
using DevExpress.Xpf.Grid;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Wawi.ListView.Presentation;

namespace CYLATRO.Wawi.ListView.TreeViewBehavior;

internal sealed class TreeViewExpansionBehavior : BehaviorWithDataContextBase<TreeListView, ListViewModelBase>
{
    protected override void OnDataContextAttached(ListViewModelBase attachedContext)
    {
    }

    protected override void OnDataContextDetached(ListViewModelBase detachedContext)
    {
    }
}
