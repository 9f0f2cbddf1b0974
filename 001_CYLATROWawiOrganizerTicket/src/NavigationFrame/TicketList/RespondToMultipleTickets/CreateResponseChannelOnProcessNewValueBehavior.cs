/*
 * Lets the user type a new response channel into a DevExpress ComboBoxEdit in the multi-ticket
 * reply dialog. When the editor raises ProcessNewValue for text that is not in its list, the
 * handler builds a channel from that text, appends it to the recipient's channel collection and
 * selects it. Subscribing and unsubscribing go through the base behavior's hooks.
 */
using System.Windows;

using DevExpress.Xpf.Editors;

using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor;
using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.RespondToMultipleTickets
{
    public class CreateResponseChannelOnProcessNewValueBehavior : BehaviorBase<ComboBoxEdit>
    {
        #region Overrides of BehaviorBase<ComboBoxEdit>

        protected override void SubscribeForEvents(ComboBoxEdit control)
        {
            control.ProcessNewValue += OnProcessNewValue;
            base.SubscribeForEvents(control);
        }

        protected override void UnsubscribeFromEvents(ComboBoxEdit control)
        {
            control.ProcessNewValue -= OnProcessNewValue;
            base.UnsubscribeFromEvents(control);
        }

        #endregion

        private void OnProcessNewValue(DependencyObject sender, ProcessNewValueEventArgs e)
        {
            // Acts only when the editor's DataContext is a recipient row; otherwise the handler
            // returns without touching the typed text.
            if (!(AssociatedObject.DataContext is RespondToMultipleTicketsTicketRecipientViewModel ticketRecipient))
            {
                return;
            }

            // The new channel gets a fresh AntwortkanalKey, an Undefined output channel type and
            // Availability.None. Only the display text comes from the user's input.
            var newResponseChannel = new ResponseChannelViewModel(new ResponseChannel(new AntwortkanalKey(), OutputChannelType.Undefined, e.DisplayText, Availability.None));

            ticketRecipient.ResponseChannels.Add(newResponseChannel);
            ticketRecipient.SelectedResponseChannel = newResponseChannel;
        }
    }
}
