/*
 * Toggles a ticket item's collapsed state on single left clicks over a DevExpress layout group,
 * and asks the item's view model to load its message whenever the group expands. The click is
 * handled in the preview (tunnelling) phase, so the behavior sees it before child elements handle
 * it.
 */
using DevExpress.Xpf.LayoutControl;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails;
using System;
using System.Windows;
using System.Windows.Input;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Behaviors.LayoutGroup;

public class ExpandLayoutGroupOnClickBehavior: BehaviorWithDataContextBase<DevExpress.Xpf.LayoutControl.LayoutGroup, TicketItemViewModel>
{
    protected override void SubscribeForEvents(DevExpress.Xpf.LayoutControl.LayoutGroup control)
    {
        AssociatedObject.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
        AssociatedObject.Expanded += AssociatedObjectOnExpanded;

        base.SubscribeForEvents(control);
    }

    private void AssociatedObjectOnExpanded(object sender, EventArgs e)
    {
        AssociatedDataContext.LoadMessage();
    }

    protected override void UnsubscribeFromEvents(DevExpress.Xpf.LayoutControl.LayoutGroup control)
    {
        AssociatedObject.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
        AssociatedObject.Expanded -= AssociatedObjectOnExpanded;

        base.UnsubscribeFromEvents(control);
    }

    private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // A double click arrives as a second event with ClickCount 2. Ignoring it keeps a double
        // click from toggling twice and ending where it began.
        if (e.ClickCount != 1)
        {
            return;
        }

        if (ExpandOrCollapseIsProhibited())
        {
            return;
        }

        if (!AssociatedDataContext.IsCollapsed)
        {
            AssociatedDataContext.IsCollapsed = true;
        }
        else
        {
            AssociatedDataContext.IsCollapsed = false;
        }
    }

    private bool ExpandOrCollapseIsProhibited()
    {
        // Only the element directly under the pointer is checked. The attached property is
        // registered without inheritance, so setting it on a container does not cover that
        // container's children.
        return Mouse.DirectlyOver is DependencyObject dependencyObject &&
               LayoutGroupAttachedProperties.GetSkipLayoutGroupExpandAndCollapse(dependencyObject);
    }

    protected override void OnDataContextAttached(TicketItemViewModel attachedContext)
    {
    }

    protected override void OnDataContextDetached(TicketItemViewModel detachedContext)
    {
    }
}
