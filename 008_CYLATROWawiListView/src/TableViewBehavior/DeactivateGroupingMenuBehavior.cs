using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using CYLATRO.Framework.UI.WPF.Behaviors;

namespace CYLATRO.Wawi.ListView.TableViewBehavior;

/// <summary>
/// Deaktiviert den Gruppierungs-Menüpunkt im TableView
/// </summary>
internal sealed class DeactivateGroupingMenuBehavior
    : BehaviorBase<TableView>
{
    protected override void SubscribeForEvents(TableView control)
    {
        base.SubscribeForEvents(control);
        // Removing before adding keeps the handler attached once if subscription runs more than
        // once.
        control.ShowGridMenu -= AssociatedObjectOnShowGridMenu;
        control.ShowGridMenu += AssociatedObjectOnShowGridMenu;
    }

    protected override void UnsubscribeFromEvents(TableView control)
    {
        base.UnsubscribeFromEvents(control);
        control.ShowGridMenu -= AssociatedObjectOnShowGridMenu;
    }

    /// <summary>
    /// In diesem Event kann die <see cref="BarManagerActionCollection"/>
    /// angepasst bzw. individualisiert werden. 
    /// </summary>
    /// <param name="e">Event args</param>
    private void AssociatedObjectOnShowGridMenu(object sender, GridMenuEventArgs e)
    {
        // Removes the group panel entry and the group-by-column entry from the grid's context menu
        // each time it opens.
        e.Customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemGroupBox" });
        e.Customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemGroupColumn" });
    }
}
