/*
 * Creates a response channel from text typed into a ComboBoxEdit that matches none of its items
 * and makes it the single selected response channel. It also adds the channel to the view model's
 * available channels when no channel has that receiver. Event wiring follows the same attach and
 * detach pattern as the copy behaviors.
 */
using System.Linq;

using DevExpress.Xpf.Editors;

using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage;
using CYLATRO.Wawi.Style.Behaviors;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.ComboBoxEdit
{
	/// <summary>
	/// Behavior, welcher in einer ComboBoxEdit bei Eingabe eines neuen Werts
	/// einen neuen Antwortkanal erstellt und auswählt.
	/// </summary>
	public class CreateMessageChannelOnProcessNewValueBehavior : BehaviorBase<DevExpress.Xpf.Editors.ComboBoxEdit>
	{
		protected override void SubscribeForEvents(DevExpress.Xpf.Editors.ComboBoxEdit control)
		{
			control.ProcessNewValue += this.OnProcessNewValue;
			base.SubscribeForEvents(control);
		}

		protected override void UnsubscribeFromEvents(DevExpress.Xpf.Editors.ComboBoxEdit control)
		{
			control.ProcessNewValue -= this.OnProcessNewValue;
			base.UnsubscribeFromEvents(control);
		}

		private void OnProcessNewValue(object sender, DevExpress.Xpf.Editors.ProcessNewValueEventArgs e)
		{
			var vorlageViewModel = this.AssociatedObject.DataContext as CreateMessageViewModel;
			if (vorlageViewModel == null)
				return;

			// The channel is built before the duplicate check, so a new object exists even when it
			// is not added to the list.
			var kanal = new ResponseChannelViewModel(new ResponseChannel(new AntwortkanalKey(), OutputChannelType.@new, e.DisplayText, Availability.None));

			if (vorlageViewModel.AvailableMessageChannels.All(x => x.Receiver != e.DisplayText))
			{
				vorlageViewModel.AvailableMessageChannels.Add(kanal);
			}

			// Replaces the selection instead of extending it. If the receiver was already listed,
			// the selected object is this new instance, not the listed one.
			vorlageViewModel.SelectedResponseChannel = kanal;
		}
	}
}
