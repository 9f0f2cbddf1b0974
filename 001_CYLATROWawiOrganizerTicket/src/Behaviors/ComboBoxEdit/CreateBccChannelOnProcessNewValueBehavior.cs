/*
 * When the user types text that matches none of a DevExpress ComboBoxEdit's items, this builds a
 * response channel for that text and appends it to the blind-copy selection. It also adds the
 * channel to the view model's available channels, unless a channel with the same receiver is
 * already there. The subscribe and unsubscribe overrides attach and detach the ProcessNewValue
 * handler around the base class calls.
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
	/// einen neuen Kanal erstellt und den Blindkopie-Empfängern hinzufügt.
	/// </summary>
	public class CreateBccChannelOnProcessNewValueBehavior : BehaviorBase<DevExpress.Xpf.Editors.ComboBoxEdit>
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
			// Acts only when the editor's DataContext is a CreateMessageViewModel; otherwise the
			// event passes on untouched.
			var vorlageViewModel = this.AssociatedObject.DataContext as CreateMessageViewModel;
			if (vorlageViewModel == null)
				return;

			// The receiver is the raw typed DisplayText, and @new escapes the C# keyword used as
			// the enum member name.
			var kanal = new ResponseChannelViewModel(new ResponseChannel(new AntwortkanalKey(), CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations.OutputChannelType.@new, e.DisplayText, Availability.None));

			if (vorlageViewModel.AvailableMessageChannels.All(x => x.Receiver != e.DisplayText))
			{
				vorlageViewModel.AvailableMessageChannels.Add(kanal);
			}

			// Builds a new list and assigns it, so the setter receives a fresh reference. When a
			// matching receiver already existed, the freshly built instance is still the one
			// appended.
			vorlageViewModel.SelectedBlindCopyChannels = vorlageViewModel.SelectedBlindCopyChannels.Concat(kanal.Yield()).ToList();
		}
	}
}
