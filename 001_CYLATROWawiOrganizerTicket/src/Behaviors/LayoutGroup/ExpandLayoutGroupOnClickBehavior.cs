/*
 * Lets a ticket item's LayoutGroup be expanded or collapsed by a single click, and loads the
 * item's message when the group expands. A left-button preview click flips
 * TicketItemViewModel.IsCollapsed. The click is ignored when the element directly under the mouse
 * has SkipLayoutGroupExpandAndCollapse set to true. Separately, the group's Expanded event calls
 * LoadMessage on the same view model.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.LayoutGroup
{
    using System.Windows;
    using System.Windows.Input;

    using DevExpress.Xpf.LayoutControl;

    using global::CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails;
    using global::CYLATRO.Wawi.Style.Behaviors;

    public class ExpandLayoutGroupOnClickBehavior : BehaviorWithDataContextBase<LayoutGroup, TicketItemViewModel>
    {
        #region Methods

        protected override void SubscribeForEvents(LayoutGroup control)
        {
            this.AssociatedObject.PreviewMouseLeftButtonDown += this.OnPreviewMouseLeftButtonDown;
            this.AssociatedObject.Expanded += this.AssociatedObjectOnExpanded;

            base.SubscribeForEvents(control);
        }

        private void AssociatedObjectOnExpanded(object sender, System.EventArgs e)
        {
            this.AssociatedDataContext.LoadMessage();
        }

        protected override void UnsubscribeFromEvents(LayoutGroup control)
        {
            this.AssociatedObject.PreviewMouseLeftButtonDown -= this.OnPreviewMouseLeftButtonDown;
            this.AssociatedObject.Expanded -= this.AssociatedObjectOnExpanded;

            base.UnsubscribeFromEvents(control);
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only the first press of a click sequence toggles. In a double click the second press
            // has ClickCount 2 and returns here, so the state does not flip straight back.
            if (e.ClickCount != 1)
            {
                return;
            }

            if (this.ExpandOrCollapseIsProhibited())
            {
                return;
            }

            if (this.AssociatedDataContext.IsCollapsed == false)
            {
                this.AssociatedDataContext.IsCollapsed = true;
            }
            else
            {
                this.AssociatedDataContext.IsCollapsed = false;
            }
        }

        private bool ExpandOrCollapseIsProhibited()
        {
#pragma warning disable WPF1017
            // Mouse.DirectlyOver is the innermost element under the pointer. The attached property
            // is registered without inheritance, so it must be set on that element itself; a value
            // set only on an ancestor is not seen here.
            return Mouse.DirectlyOver is DependencyObject dependencyObject
                && LayoutGroupAttachedProperties.GetSkipLayoutGroupExpandAndCollapse(dependencyObject);
#pragma warning restore WPF1017
        }

        /// <summary>
        /// Left empty because the handlers read AssociatedDataContext when the events fire instead
        /// of keeping their own reference.
        /// </summary>
        protected override void OnDataContextAttached(TicketItemViewModel attachedContext)
        {
        }

        protected override void OnDataContextDetached(TicketItemViewModel detachedContext)
        {
        }

        #endregion
    }
}
