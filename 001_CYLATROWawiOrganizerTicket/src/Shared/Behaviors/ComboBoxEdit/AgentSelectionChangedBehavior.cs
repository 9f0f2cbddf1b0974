/*
 * Attached to a DevExpress combo box, this asks the ticket-information view model to update the
 * agent when the popup closes normally. The subscribe and unsubscribe overrides add and remove the
 * same handler, which keeps the pairing balanced.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Behaviors.ComboBoxEdit;

public class AgentSelectionChangedBehavior : BehaviorBase<DevExpress.Xpf.Editors.ComboBoxEdit>
{
    protected override void SubscribeForEvents(DevExpress.Xpf.Editors.ComboBoxEdit control)
    {
        control.PopupClosed += ControlOnPopupClosed;
        base.SubscribeForEvents(control);
    }

    private void ControlOnPopupClosed(object sender, ClosePopupEventArgs e)
    {
        if (sender is not DevExpress.Xpf.Editors.ComboBoxEdit dataControl) return;

        // A control whose data context is any other type is ignored without notice.
        if (dataControl.DataContext is not TicketInformationsViewModel viewmodel) return;

        // Unlike the priority and status behaviours, this does not check EditValue for null, so a
        // normal close with no selection still raises the agent update.
        if (e.CloseMode == PopupCloseMode.Normal)
        {
            viewmodel.RaiseUpdateAgent();
        }
    }

    protected override void UnsubscribeFromEvents(DevExpress.Xpf.Editors.ComboBoxEdit control)
    {
        control.PopupClosed -= ControlOnPopupClosed;
        base.UnsubscribeFromEvents(control);
    }
}
