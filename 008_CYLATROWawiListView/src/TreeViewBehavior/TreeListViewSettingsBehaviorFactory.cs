/*
 * Supplies the TreeListView behaviors requested through ITreeListViewSettingsBehaviorFactory,
 * which ListViewModule installs into TreeListViewSettings at startup. Each method returns a new
 * instance. The clipboard-copy and list-export behaviors are the same shared grid-view types the
 * table-view factory returns, while double-click editing uses the tree-specific variant.
 */
using DevExpress.Mvvm.UI.Interactivity;
using CYLATRO.Framework.UI.WPF.Behaviors.TreeListView;
using CYLATRO.Wawi.ListView.GridViewBehavior;

namespace CYLATRO.Wawi.ListView.TreeViewBehavior;

internal sealed class TreeListViewSettingsBehaviorFactory : ITreeListViewSettingsBehaviorFactory
{
    public Behavior CreateTreeListViewAutoExpandSelectedNodeBehavior()
    {
        return new TreeListViewAutoExpandSelectedNodeBehavior();
    }

    public Behavior CreateTreeListViewAutoExpandNodeBehavior()
    {
        return new TreeListViewAutoExpandNodeBehavior();
    }

    public Behavior CreateTreeViewExpansionBehavior()
    {
        return new TreeViewExpansionBehavior();
    }

    public Behavior CreateCopyRowToClipboardBehavior()
    {
        return new CopyRowToClipboardBehavior();
    }

    public Behavior CreateActivateListExportBehavior()
    {
        return new ActivateListExportBehavior();
    }

    public Behavior CreateDoubleClickToEditBehavior()
    {
        return new CellDoubleClickToEditTreeViewBehavior();
    }
}
