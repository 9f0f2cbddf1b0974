/*
 * When replying to several tickets at once, turns text typed into a recipient's ComboBoxEdit that
 * matches none of its items into a new response channel. The channel is added to that recipient's
 * channel list and then selected.
 */
using DevExpress.Xpf.Editors;

using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Style.Behaviors;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView.RespondToMultipleTickets
{
	/// <summary>
	/// Behavior, welcher in einer ComboBoxEdit bei Eingabe eines neuen Werts
	/// einen neuen Antwortkanal erstellt und auswählt.
	/// </summary>
	public class CreateResponseChannelOnProcessNewValueBehavior : BehaviorBase<ComboBoxEdit>
	{
		protected override void SubscribeForEvents(ComboBoxEdit control)
		{
			control.ProcessNewValue += this.OnProcessNewValue;
			base.SubscribeForEvents(control);
		}

		protected override void UnsubscribeFromEvents(ComboBoxEdit control)
		{
			control.ProcessNewValue -= this.OnProcessNewValue;
			base.UnsubscribeFromEvents(control);
		}

		private void OnProcessNewValue(object sender, ProcessNewValueEventArgs e)
		{
			// Does nothing unless the DataContext is a
			// RespondToMultipleTicketsTicketRecipientViewModel.
			var recipientVM = this.AssociatedObject.DataContext as RespondToMultipleTicketsTicketRecipientViewModel;
			if (recipientVM == null)
				return;

			var newResponseChannel = new ResponseChannelViewModel(new ResponseChannel(new AntwortkanalKey(), CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations.OutputChannelType.@new, e.DisplayText, Availability.None));
			// There is no duplicate check, so typing the same text twice adds two channels with
			// equal receivers. Adding before selecting keeps the selected channel inside the list.
			recipientVM.ResponseChannels.Add(newResponseChannel);
			recipientVM.SelectedResponseChannel = newResponseChannel;
		}
	}
}
