/*
 * Displays a view model's HTML in a rich edit control without writing edits back, by delegating to
 * a MessageDisplayBehavior created in readonly mode. The helper is created on subscription,
 * receives the context attach and detach calls, and drops all its handlers on unsubscription.
 */
using DevExpress.Xpf.RichEdit;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Behaviors.RichEditControl;

public sealed class RichEditControlReadonlyMessageBehavior : Framework.UI.WPF.Behaviors.BehaviorWithDataContextBase<DevExpress.Xpf.RichEdit.RichEditControl, HtmlContentViewModelBase>
{
    private MessageDisplayBehavior _messageDisplayBehavior;

    protected override void SubscribeForEvents(DevExpress.Xpf.RichEdit.RichEditControl control)
    {
        // True selects readonly mode, so no lost-focus handler copies the content back.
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

    protected override void UnsubscribeFromEvents(DevExpress.Xpf.RichEdit.RichEditControl control)
    {
        _messageDisplayBehavior.UnsubscribeAll();

        base.UnsubscribeFromEvents(control);
    }
}
