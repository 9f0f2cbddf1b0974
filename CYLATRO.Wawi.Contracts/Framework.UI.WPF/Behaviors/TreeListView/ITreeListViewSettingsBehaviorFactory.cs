using DevExpress.Mvvm.UI.Interactivity;

namespace CYLATRO.Framework.UI.WPF.Behaviors.TreeListView
{
    /// <summary>
    /// Creates the tree list view behaviours the TreeListViewSettings switches attach.
    /// </summary>
    public interface ITreeListViewSettingsBehaviorFactory
    {
        Behavior CreateTreeListViewAutoExpandSelectedNodeBehavior();
        Behavior CreateTreeListViewAutoExpandNodeBehavior();
        Behavior CreateTreeViewExpansionBehavior();
        Behavior CreateCopyRowToClipboardBehavior();
        Behavior CreateActivateListExportBehavior();
        Behavior CreateDoubleClickToEditBehavior();
    }
}
