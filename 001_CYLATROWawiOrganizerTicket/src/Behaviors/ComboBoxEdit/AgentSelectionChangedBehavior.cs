/*
 * Asks the ticket information view model to update the agent when a ComboBoxEdit's popup closes.
 * The behavior hooks PopupClosed on its associated control. When the popup closed normally and the
 * control's DataContext is a TicketInformationsViewModel, it calls RaiseUpdateAgent. Any other
 * close mode or data context does nothing.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.ComboBoxEdit
{
    using System.Diagnostics.CodeAnalysis;

    using DevExpress.Xpf.Editors;

    using global::CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;
    using global::CYLATRO.Wawi.Style.Behaviors;

    public class AgentSelectionChangedBehavior : BehaviorBase<DevExpress.Xpf.Editors.ComboBoxEdit>
    {
        #region Methods

        protected override void SubscribeForEvents(DevExpress.Xpf.Editors.ComboBoxEdit control)
        {
            this.AssociatedObject.PopupClosed += this.ControlOnPopupClosed;

            base.SubscribeForEvents(control);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Event handler of behavior.")]
        private void ControlOnPopupClosed(object sender, ClosePopupEventArgs e)
        {
            var comboBoxEdit = sender as DevExpress.Xpf.Editors.ComboBoxEdit;
            // Unlike the priority and status behaviors, this handler does not check EditValue. A
            // normal close therefore raises the agent update even when no value is selected.
            if (comboBoxEdit != null && comboBoxEdit.DataContext is TicketInformationsViewModel viewModel && e.CloseMode == PopupCloseMode.Normal)
            {
                // die Änderung in die DB schreiben, wenn ein Agent ausgewählt wurde
                viewModel.RaiseUpdateAgent();
            }
        }

        protected override void UnsubscribeFromEvents(DevExpress.Xpf.Editors.ComboBoxEdit control)
        {
            // Removes the same handler that SubscribeForEvents added, so the control no longer
            // keeps this behavior alive through its event.
            this.AssociatedObject.PopupClosed -= this.ControlOnPopupClosed;

            base.UnsubscribeFromEvents(control);
        }
        #endregion
    }
}
