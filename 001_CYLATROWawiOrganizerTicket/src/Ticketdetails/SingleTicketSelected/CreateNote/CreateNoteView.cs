/*
 * Note editor view that moves keyboard focus out of the rich text control whenever its view model
 * raises TextCommitRequested, re-wiring that event each time the data context changes.
 */
using System.Windows;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateNote
{
    public partial class CreateNoteView : System.Windows.Controls.UserControl, IViewFor<CreateNoteViewModel>
    {
        public CreateNoteView()
        {
            InitializeComponent();
            DataContextChanged += CreateNoteViewDataContextChanged;
        }

        private void CreateNoteViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is null && e.OldValue is null) 
                return;
            
            // Unhooking the old view model stops a replaced view model from still moving focus in
            // this view.
            if (e.OldValue is CreateNoteViewModel viewModel)
                viewModel.TextCommitRequested -= CreateNoteViewTextCommitRequested;
            
            if (e.NewValue is CreateNoteViewModel newViewModel)
                newViewModel.TextCommitRequested += CreateNoteViewTextCommitRequested;
        }

        private void CreateNoteViewTextCommitRequested()
        {
            // Focus moves only when it is inside the editor; moving it to the cancel button makes
            // the editor lose focus, so it commits its text.
            if (RichEditControl.IsKeyboardFocusWithin)
                AbbrechenButton.Focus();
        }
    }
}
