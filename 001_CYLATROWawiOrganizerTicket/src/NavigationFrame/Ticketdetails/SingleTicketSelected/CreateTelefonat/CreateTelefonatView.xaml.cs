/*
 * Code-behind of the telefonat editor that answers the view model's text-commit requests by moving
 * focus out of the rich editor.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateTelefonat
{
    public partial class CreateTelefonatView : UserControl, IViewFor<CreateTelefonatViewModel>
    {
        public CreateTelefonatView()
        {
            InitializeComponent();

            DataContextChanged += CreateTelefonatViewDataContextChanged;
        }

        private void CreateTelefonatViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A change from null to null needs no handler work.
            if (e.NewValue is null && e.OldValue is null)
            {
                return;
            }

            // The old view model's handler is removed first, so a replaced view model no longer
            // drives this view and the handler is never attached twice.
            if (e.OldValue is CreateTelefonatViewModel oldValue)
            {
                oldValue.TextCommitRequested -= CreateTelefonatViewTextCommitRequested;
            }

            if (e.NewValue is CreateTelefonatViewModel newValue)
            {
                newValue.TextCommitRequested += CreateTelefonatViewTextCommitRequested;
            }
        }

        private void CreateTelefonatViewTextCommitRequested()
        {
            // Focus is moved only when the editor holds it; moving it to the cancel button makes
            // the editor give up focus, which commits its text.
            if (RichEditControl.IsKeyboardFocusWithin)
            {
                AbbrechenButton.Focus();
            }
        }
    }
}
