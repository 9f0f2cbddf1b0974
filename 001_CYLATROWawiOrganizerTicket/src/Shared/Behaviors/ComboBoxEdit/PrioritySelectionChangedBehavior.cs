/*
 * Attached to a DevExpress combo box, this asks the ticket-information view model to update the
 * priority when the popup closes normally with a value selected. The handler is added and removed
 * in matching overrides.
 */
using DevExpress.Xpf.Editors;
using CYLATRO.Framework.UI.WPF.Behaviors;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Behaviors.ComboBoxEdit;

public class PrioritySelectionChangedBehavior : BehaviorBase<DevExpress.Xpf.Editors.ComboBoxEdit>
{
    protected override void SubscribeForEvents(DevExpress.Xpf.Editors.ComboBoxEdit control)
    {
        control.PopupClosed += ControlOnPopupClosed;
        base.SubscribeForEvents(control);
    }

    private void ControlOnPopupClosed(object sender, ClosePopupEventArgs e)
    {
        if (sender is not DevExpress.Xpf.Editors.ComboBoxEdit dataControl) return;

        // A control whose data context is any other type is ignored.
        if (dataControl.DataContext is not TicketInformationsViewModel viewmodel) return;

        // A cancelled popup, or a normal close whose EditValue is null, does not raise the
        // priority update. For example, closing with Escape raises nothing.
        if (e.CloseMode == PopupCloseMode.Normal && e.EditValue is not null)
        {
            viewmodel.RaiseUpdatePriority();
        }
    }

    protected override void UnsubscribeFromEvents(DevExpress.Xpf.Editors.ComboBoxEdit control)
    {
        control.PopupClosed -= ControlOnPopupClosed;
        base.UnsubscribeFromEvents(control);
    }
}
