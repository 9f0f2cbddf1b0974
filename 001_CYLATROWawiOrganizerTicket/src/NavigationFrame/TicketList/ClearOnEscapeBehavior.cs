/*
 * Clears the value of the attached ButtonEdit whenever the Escape key is released. It hooks KeyUp
 * when attached and unhooks it when detached.
 */
using DevExpress.Xpf.Editors;
using CYLATRO.Wawi.Style.Behaviors;
using System.Windows.Input;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList
{
    /// <summary>
    /// Dieses Verhalten löscht den Wert im TextEditor oder BaseEdit wenn die Escape Taste gedrückt wird.
    /// </summary>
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

        /// <summary>
        /// Only Escape has an effect; any other key leaves the value unchanged.
        /// </summary>
        private void TargetOnKeyUp(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Escape)
            {
                // Setting EditValue to null empties the editor.
                AssociatedObject.EditValue = null;
            }
        }
    }
}
