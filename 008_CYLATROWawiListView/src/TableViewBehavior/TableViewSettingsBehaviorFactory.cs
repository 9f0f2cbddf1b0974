/*
 * Supplies the TableView behaviors requested through ITableViewSettingsBehaviorFactory, which
 * ListViewModule installs into TableViewSettings at startup. Each method returns a new instance,
 * so no behavior object is shared between views.
 */
using DevExpress.Mvvm.UI.Interactivity;
using CYLATRO.Framework.UI.WPF.Behaviors.TableView;
using CYLATRO.Wawi.ListView.GridViewBehavior;

namespace CYLATRO.Wawi.ListView.TableViewBehavior;

internal sealed class TableViewSettingsBehaviorFactory : ITableViewSettingsBehaviorFactory
{
    public Behavior CreateActivateListExportBehavior()
    {
        return new ActivateListExportBehavior();
    }

    public Behavior CreateCopyRowToClipboardBehavior()
    {
        return new CopyRowToClipboardBehavior();
    }

    public Behavior CreateDoubleClickToEditBehavior()
    {
        return new CellDoubleClickToEditTableViewBehavior();
    }

    public Behavior CreateDeactivateGroupingMenuBehavior()
    {
        return new DeactivateGroupingMenuBehavior();
    }
}
