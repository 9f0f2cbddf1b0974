/*
 * Code-behind of the note editor that, when the view model asks for a text commit, moves keyboard
 * focus from the rich edit control to the cancel button.
 */
using System.Windows;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateNote
{
	public partial class CreateNoteView : IViewFor<CreateNoteViewModel>
	{
		public CreateNoteView()
		{
			InitializeComponent();
			DataContextChanged += CreateNoteViewDataContextChanged;
		}

		private void CreateNoteViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue is null && e.OldValue is null)
			{
				return;
			}

			// Unhooks the old view model before hooking the new one, so a replaced view model no
			// longer drives this view.
			if (e.OldValue is CreateNoteViewModel oldViewModel)
			{
				oldViewModel.TextCommitRequested -= CreateNoteViewTextCommitRequested;
			}

			if (e.NewValue is CreateNoteViewModel newViewModel)
			{
				newViewModel.TextCommitRequested += CreateNoteViewTextCommitRequested;
			}
		}

		private void CreateNoteViewTextCommitRequested()
		{
			if (RichEditControl.IsKeyboardFocusWithin)
			{
				AbbrechenButton.Focus();
			}
		}
	}
}
