using DevExpress.Mvvm.UI.Interactivity;

namespace CYLATRO.Framework.UI.WPF.Behaviors.TableView
{
    /// <summary>
    /// Creates the table view behaviours the TableViewSettings switches attach.
    /// </summary>
    public interface ITableViewSettingsBehaviorFactory
    {
        Behavior CreateActivateListExportBehavior();
        Behavior CreateCopyRowToClipboardBehavior();
        Behavior CreateDoubleClickToEditBehavior();
        Behavior CreateDeactivateGroupingMenuBehavior();
    }
}
