/*
 * Lets a DevExpress ButtonEdit be cleared with the Escape key: KeyUp is hooked when the behavior
 * attaches and unhooked when it detaches, before the base handles detaching.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.TicketList
{
    using System.Windows.Input;
    using Framework.UI.WPF.Behaviors;
    using DevExpress.Xpf.Editors;

    public sealed class ClearOnEscapeBehavior : BehaviorBase<ButtonEdit>
    {
        protected override void SubscribeForEvents(ButtonEdit target)
        {
            target.KeyUp += TargetOnKeyUp;
            OnFirstHookUp(target);
        }

        protected override void UnsubscribeFromEvents(ButtonEdit control)
        {
            control.KeyUp -= TargetOnKeyUp;
            base.UnsubscribeFromEvents(control);
        }

        private void TargetOnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Setting EditValue to null empties the editor; this happens when Escape is
                // released, not when it is pressed.
                AssociatedObject.EditValue = null;
            }
        }
    }
}
