/*
 * Code-behind for the message editor view, which moves keyboard focus when its view model raises
 * TextCommitRequested.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Organizer.Ticket.Features.TicketGrid;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
    public partial class CreateMessageView : UserControl, IViewFor<CreateMessageViewModel>
    {
        public CreateMessageView()
        {
            InitializeComponent();

            DataContextChanged += CreateMessageViewDataContextChanged;
        }

        /// <summary>
        /// Moves the TextCommitRequested subscription from the old view model to the new one, so a
        /// replaced view model no longer drives this view.
        /// </summary>
        private void CreateMessageViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null && e.OldValue == null)
            {
                return;
            }

            if (e.OldValue is CreateMessageViewModel oldCreateMessageViewModel)
            {
                oldCreateMessageViewModel.TextCommitRequested -= CreateMessageViewTextCommitRequested;
            }

            if (e.NewValue is CreateMessageViewModel newCreateMessageViewModel)
            {
                newCreateMessageViewModel.TextCommitRequested += CreateMessageViewTextCommitRequested;
            }
        }

        /// <summary>
        /// Moves keyboard focus from the rich edit control to the subject box. Nothing happens when
        /// the editor does not hold focus.
        /// </summary>
        private void CreateMessageViewTextCommitRequested()
        {
            if (RichEditControl.IsKeyboardFocusWithin)
            {
                BetreffTextEdit.Focus();
            }
        }
    }
}
