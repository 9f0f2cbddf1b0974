/*
 * Binds a RichEditControl to an HtmlContentViewModelBase in read-only mode through a
 * MessageDisplayBehavior. The helper is created when the behavior subscribes to the control.
 * Attaching and detaching the data context are passed on to it, and unsubscribing releases its
 * control and view model handlers before the base class unsubscribes.
 */
using System.Windows;
using DevExpress.Xpf.RichEdit;
using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails
{
    public sealed class RichEditControlReadonlyMessageBehavior : BehaviorWithDataContextBase<RichEditControl, HtmlContentViewModelBase>
    {
        private MessageDisplayBehavior _messageDisplayBehavior;
        
        protected override void SubscribeForEvents(RichEditControl control)
        {
            // The true argument means the document is never exported back to the view model when
            // the control loses focus.
            _messageDisplayBehavior = new MessageDisplayBehavior(AssociatedObject, true);
            base.SubscribeForEvents(control);
        }

        protected override void OnDataContextAttached(HtmlContentViewModelBase attachedContext)
        {
            _messageDisplayBehavior.AttachContext(attachedContext);
        }

        protected override void OnDataContextDetached(HtmlContentViewModelBase detachedContext)
        {
            _messageDisplayBehavior.DetachContext(detachedContext);
        }

        protected override void UnsubscribeFromEvents(RichEditControl control)
        {
            _messageDisplayBehavior.UnsubscribeAll();
            base.UnsubscribeFromEvents(control);
        }
    }
}
