/*
 * Toggles IsCollapsed on the bound TicketItemViewModel when the user double-clicks the layout
 * group. It listens to the tunnelling preview event, so it sees the click before child elements
 * handle it.
 */
using DevExpress.Xpf.LayoutControl;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor;
using CYLATRO.Wawi.Style.Behaviors;
using System.Windows.Input;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.LayoutGroup
{
    public class ExpandLayoutGroupOnDoubleClickBehavior : BehaviorWithDataContextBase<DevExpress.Xpf.LayoutControl.LayoutGroup, TicketItemViewModel>
    {
        protected override void SubscribeForEvents(DevExpress.Xpf.LayoutControl.LayoutGroup control)
        {
            AssociatedObject.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            base.SubscribeForEvents(control);
        }

        protected override void UnsubscribeFromEvents(DevExpress.Xpf.LayoutControl.LayoutGroup control)
        {
            AssociatedObject.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            base.UnsubscribeFromEvents(control);
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only the second click of a sequence toggles, so a triple click flips the state once
            // rather than twice.
            if (e.ClickCount == 2)
            {
                AssociatedDataContext.IsCollapsed = !AssociatedDataContext.IsCollapsed;
            }
        }

        /// <summary>
        /// No work is needed here because the click handler reads AssociatedDataContext at the
        /// moment of the click.
        /// </summary>
        protected override void OnDataContextAttached(TicketItemViewModel attachedContext)
        {
        }

        protected override void OnDataContextDetached(TicketItemViewModel detachedContext)
        {
        }
    }
}
