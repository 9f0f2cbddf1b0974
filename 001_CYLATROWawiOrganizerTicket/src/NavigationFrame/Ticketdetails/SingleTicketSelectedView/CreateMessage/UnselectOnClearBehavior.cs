/*
 * Lets Delete or Backspace clear a ComboBoxEdit when its whole text is selected. It sets the edit
 * value to null and resets the matching selection on the message view model, and
 * AssociatedResponseType decides which selection that is.
 */
using System.Collections.Generic;

using DevExpress.Xpf.Editors;

using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Style.Behaviors;
using System.Windows.Input;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage
{
	/// <summary>
	/// Ermöglicht auf Eingabe zum Löschen den Text zu löschen und den ausgewählten Wert nullen.
	/// </summary>
	public class UnselectOnClearBehavior : BehaviorBase<ComboBoxEdit>
	{
		public NachrichtTyp AssociatedResponseType { get; set; }


		protected override void SubscribeForEvents(ComboBoxEdit control)
		{
			// PreviewKeyDown tunnels, so this handler sees the key before the editor processes it.
			control.PreviewKeyDown += this.OnPreviewKeyDown;

			base.SubscribeForEvents(control);
		}

		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Delete && e.Key != Key.Back)
				return;

			ComboBoxEdit comboBox = (ComboBoxEdit)sender;
			// Clears only when null input is allowed and the selection covers the whole text. With
			// "abc" and 3 characters selected it clears; with 2 selected the key is left to the
			// editor.
			if (!comboBox.AllowNullInput || comboBox.SelectionLength != comboBox.Text.Length)
				return;

			comboBox.EditValue = null;

			var vorlageViewModel = this.AssociatedObject.DataContext as CreateMessageViewModel;
			if (vorlageViewModel != null)
			{
				// Intern resets the response channel, Extern the copy list and Privat the
				// blind-copy list; any other type leaves the view model unchanged.
				switch (this.AssociatedResponseType)
				{
					case NachrichtTyp.Intern:
						vorlageViewModel.SelectedResponseChannel = null;
						break;
					
					case NachrichtTyp.Extern:
						vorlageViewModel.SelectedCopyChannels = new List<object>();
						break;

					case NachrichtTyp.Privat:
						vorlageViewModel.SelectedBlindCopyChannels = new List<object>();
						break;
				}
			}

			// Marks the key handled even when the DataContext is not a CreateMessageViewModel, so
			// after a clear the editor never processes the key.
			e.Handled = true;
		}

		protected override void UnsubscribeFromEvents(ComboBoxEdit control)
		{
			control.PreviewKeyDown -= this.OnPreviewKeyDown;

			base.UnsubscribeFromEvents(control);
		}
	}
}
