/*
 * Turns text typed into a ComboBoxEdit that matches none of its items into a new response channel
 * and appends it to the copy selection. It adds the channel to the available channels unless one
 * with that receiver exists. Apart from the target property, it works like the blind-copy
 * behavior.
 */
using System.Linq;

using DevExpress.Xpf.Editors;

using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Style.Behaviors;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.ComboBoxEdit
{
	/// <summary>
	/// Behavior, welcher in einer ComboBoxEdit bei Eingabe eines neuen Werts
	/// einen neuen Kanal erstellt und den Kopie-Empfängern hinzufügt.
	/// </summary>
	public class CreateCcChannelOnProcessNewValueBehavior : BehaviorBase<DevExpress.Xpf.Editors.ComboBoxEdit>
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

			var kanal = new ResponseChannelViewModel(new ResponseChannel(new AntwortkanalKey(), OutputChannelType.@new, e.DisplayText, Availability.None));

			// The receiver check uses string inequality, which is ordinal and case-sensitive, so
			// "Max" and "max" count as different receivers.
			if (vorlageViewModel.AvailableMessageChannels.All(x => x.Receiver != e.DisplayText))
			{
				vorlageViewModel.AvailableMessageChannels.Add(kanal);
			}
						
			// Assigns a concatenated copy instead of adding in place, so the previous entries stay
			// and the property gets a new list holding one more channel.
			vorlageViewModel.SelectedCopyChannels = vorlageViewModel.SelectedCopyChannels.Concat(kanal.Yield()).ToList();
		}
	}
}
