/*
 * Attaches to a collapsible layout group bound to a ticket item and loads the item's HTML into a
 * rich edit control only once the group is expanded, not at creation. On attach, the group's
 * collapsed state is bound two-way to the item's IsCollapsed, and if the group is already open the
 * content is rendered at once. After the first render it listens for Content changes on the item
 * and re-renders while the group is open.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.RichEdit;
using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails
{
    public class RenderHtmlContentOnExpansionBehavior : BehaviorWithDataContextBase<LayoutGroup, TicketItemViewModel>
    {
        public static readonly DependencyProperty RichEditControlProperty = DependencyProperty.Register(
            nameof(RichEditControl), typeof(RichEditControl), typeof(RenderHtmlContentOnExpansionBehavior),
            new PropertyMetadata(default(RichEditControl)));

        public RichEditControl RichEditControl
        {
            get => (RichEditControl)GetValue(RichEditControlProperty);
            set => SetValue(RichEditControlProperty, value);
        }

        protected override void SubscribeForEvents(LayoutGroup control)
        {
            control.Expanded += OnExpanded;
            base.SubscribeForEvents(control);
        }

        private void OnExpanded(object sender, System.EventArgs e)
        {
            // Runs once per attachment: it renders, starts listening for content changes and then
            // removes itself from Expanded.
            RichEditControl.HtmlText = AssociatedDataContext.Content;
            AssociatedDataContext.PropertyChanged += OnDataContextPropertyChanged;
            AssociatedObject.Expanded -= OnExpanded;
        }

        protected override void UnsubscribeFromEvents(LayoutGroup control)
        {
            // Removes the content listener that OnExpanded added.
            AssociatedDataContext.PropertyChanged -= OnDataContextPropertyChanged;
            base.UnsubscribeFromEvents(control);
        }

        private void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Content changes are ignored while the group is collapsed.
            if (e.PropertyName.Equals(nameof(TicketItemViewModel.Content)) && !AssociatedObject.IsCollapsed)
            {
                RichEditControl.HtmlText = ((TicketItemViewModel)sender).Content;
            }
        }

        protected override void OnDataContextAttached(TicketItemViewModel attachedContext)
        {
            var binding = new Binding()
            {
                Source = AssociatedDataContext,
                Path = new PropertyPath(nameof(TicketItemViewModel.IsCollapsed)),
                Mode = BindingMode.TwoWay
            };
            // Binding first means the IsCollapsed check below reflects the item's stored state.
            BindingOperations.SetBinding(AssociatedObject, LayoutGroup.IsCollapsedProperty, binding);
            if (!AssociatedObject.IsCollapsed)
            {
                OnExpanded(AssociatedObject, System.EventArgs.Empty);
            }
        }

        protected override void OnDataContextDetached(TicketItemViewModel detachedContext)
        {
        }
    }
}
