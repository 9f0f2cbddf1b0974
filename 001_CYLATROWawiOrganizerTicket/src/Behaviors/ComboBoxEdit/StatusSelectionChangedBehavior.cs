/*
 * Asks the ticket information view model to update the status when a ComboBoxEdit's popup closes.
 * The behavior hooks PopupClosed on its associated control. It calls RaiseUpdateStatus only when
 * the popup closed normally, a value is selected and the DataContext is a
 * TicketInformationsViewModel.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.ComboBoxEdit
{
    using System.Diagnostics.CodeAnalysis;

    using DevExpress.Xpf.Editors;

    using global::CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;
    using global::CYLATRO.Wawi.Style.Behaviors;

    public class StatusSelectionChangedBehavior : BehaviorBase<DevExpress.Xpf.Editors.ComboBoxEdit>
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
            // Cancelled or other non-normal closes are ignored. A normal close with a null
            // EditValue is also ignored, so the status is written only after the user actually
            // picks an entry.
            if (comboBoxEdit != null
             && comboBoxEdit.DataContext is TicketInformationsViewModel viewModel
             && e.CloseMode == PopupCloseMode.Normal
             && e.EditValue != null)
            {
                // die Änderung in die DB schreiben, wenn ein anderer Status ausgewählt wurde
                viewModel.RaiseUpdateStatus();
            }
        }

        protected override void UnsubscribeFromEvents(DevExpress.Xpf.Editors.ComboBoxEdit control)
        {
            // Removes the handler that SubscribeForEvents added, so the control no longer keeps
            // this behavior alive through its event.
            this.AssociatedObject.PopupClosed -= this.ControlOnPopupClosed;

            base.UnsubscribeFromEvents(control);
        }
        #endregion
    }
}
