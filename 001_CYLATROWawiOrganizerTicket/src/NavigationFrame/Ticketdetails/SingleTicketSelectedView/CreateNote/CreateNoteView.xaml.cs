/*
 * Code-behind for the note editor. It attaches to the DeactivationRequested event of whichever
 * CreateNoteViewModel is its DataContext and detaches from the previous one. On that request it
 * moves keyboard focus out of the rich edit control onto the cancel button.
 */
using DevExpress.Xpf.Core;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateNote
{
	public partial class CreateNoteView : UserControl, IViewFor<CreateNoteViewModel>
	{
		public CreateNoteView()
		{
			InitializeComponent();
			DataContextChanged += CreateNoteViewDataContextChanged;
		}

		private void CreateNoteViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Nothing to rewire when neither the old nor the new DataContext is set.
			if ((e.NewValue == null) && (e.OldValue == null))
				return;

			// Unhooking keeps a replaced view model from still moving focus in this view.
			if (e.OldValue is CreateNoteViewModel oldDataContext)
				oldDataContext.DeactivationRequested -= CreateNoteViewDeactivationRequested;

			if (e.NewValue is CreateNoteViewModel newDataContext)
				newDataContext.DeactivationRequested += CreateNoteViewDeactivationRequested;
		}

		private void CreateNoteViewDeactivationRequested()
		{
			// Focus moves only if the editor holds it; otherwise it stays where it is.
			if (RichEditControl.IsKeyboardFocusWithin)
				AbbrechenButton.Focus();
		}
	}
}
