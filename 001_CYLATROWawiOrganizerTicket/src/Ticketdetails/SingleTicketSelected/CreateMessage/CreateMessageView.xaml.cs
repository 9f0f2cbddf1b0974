/*
 * Code-behind for the message editor. Whenever the DataContext changes, it moves its
 * TextCommitRequested subscription to the new CreateMessageViewModel. When that event fires while
 * keyboard focus is inside the rich text editor, focus moves to the subject box, so the editor
 * loses focus at the view model's request.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
    /// <summary>
    ///     Interaktionslogik für CreateMessageView.xaml
    /// </summary>
    public partial class CreateMessageView : UserControl, IViewFor<CreateMessageViewModel>
    {
        #region Constructors and Destructors

        public CreateMessageView()
        {
            this.InitializeComponent();
            this.DataContextChanged += this.CreateMessageViewDataContextChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Unsubscribes from the old view model before subscribing to the new one, so a replaced
        /// view model no longer calls into this view and no handler is attached twice.
        /// </summary>
        private void CreateMessageViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null && e.OldValue == null)
            {
                return;
            }

            if (e.OldValue is CreateMessageViewModel oldDataContext)
            {
                oldDataContext.TextCommitRequested -= this.CreateMessageViewTextCommitRequested;
            }

            if (e.NewValue is CreateMessageViewModel newDataContext)
            {
                newDataContext.TextCommitRequested += this.CreateMessageViewTextCommitRequested;
            }
        }

        private void CreateMessageViewTextCommitRequested()
        {
            // Focus is only moved when it sits inside the editor; otherwise the user's current
            // focus is left alone.
            if (this.RichEditControl.IsKeyboardFocusWithin)
            {
                this.BetreffTextEdit.Focus();
            }
        }

        #endregion
    }
}
