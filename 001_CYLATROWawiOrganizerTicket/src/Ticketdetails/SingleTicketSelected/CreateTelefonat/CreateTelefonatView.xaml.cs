/*
 * Code-behind for the phone-call view. It moves its TextCommitRequested handler from the old view
 * model to the new one whenever the DataContext changes. When a commit is requested while the rich
 * text editor has keyboard focus, it shifts focus to the cancel button so the editor gives up its
 * pending text.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateTelefonat;

using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

/// <summary>Ansicht für Telefonat anlegen</summary>
public partial class CreateTelefonatView : UserControl, IViewFor<CreateTelefonatViewModel>
{
    /// <summary>Initialisiert eine neue Instanz der Ansicht für Telefonat erstellen</summary>
    public CreateTelefonatView()
    {
        InitializeComponent();
        this.DataContextChanged += CreateTelefonatViewDataContextChanged;
    }

    private void CreateTelefonatViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Nothing to move when both the old and the new context are null.
        if (e.NewValue == null && e.OldValue == null)
        {
            return;
        }

        if (e.OldValue is CreateTelefonatViewModel oldViewModel)
        {
            oldViewModel.TextCommitRequested -= CreateTelefonatViewTextCommitRequested;
        }

        if (e.NewValue is CreateTelefonatViewModel newViewModel)
        {
            newViewModel.TextCommitRequested += CreateTelefonatViewTextCommitRequested;
        }
    }

    private void CreateTelefonatViewTextCommitRequested()
    {
        // Focus moves only when the editor actually holds it. Otherwise the request does nothing.
        if (RichEditControl.IsKeyboardFocusWithin)
        {
            this.AbbrechenButton.Focus();
        }
    }
}
