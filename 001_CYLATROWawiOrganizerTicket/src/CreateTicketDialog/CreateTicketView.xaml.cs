/*
 * Code-behind for the ticket form: when a CreateTicketViewModel becomes the DataContext, the
 * message editor gets an auto-focus behavior if the content is editable, and a read-only behavior
 * if not. It also subscribes to the view model's Closed event so the editor is cleaned up when the
 * dialog closes.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Organizer.Ticket.Behaviors.RichEditControl;
using CYLATRO.Wawi.Organizer.Ticket.Eventmessages;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails;
using CYLATRO.Wawi.Style.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog
{
    public partial class CreateTicketView : UserControl, IViewFor<CreateTicketViewModel>
    {
        public CreateTicketView()
        {
            InitializeComponent();

            DataContextChanged += HandleCreateTicketViewDataContextChanged;
        }

        private void HandleCreateTicketViewDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = (CreateTicketViewModel) DataContext;
            var isContentEditable = viewModel.IsContentEditable;
            // Subscribing here ties cleanup to the view model that is bound at this moment; the
            // editor is disposed only when that view model raises Closed.
            viewModel.Closed += CreateTicketViewModelOnClosed;

            if (isContentEditable)
            {
                TicketMessageRichEditControl.AttachBehaviorToControl(new AutoFocusRichEditControlBehavior());
                return;
            }

            TicketMessageRichEditControl.AttachBehaviorToControl(new RichEditControlReadonlyMessageBehavior());
        }

        private void CreateTicketViewModelOnClosed(object sender, System.EventArgs e)
        {
            // The spell checker is detached before the editor is disposed, so disposal happens
            // only after that behavior has been removed.
            TicketMessageRichEditControl.DetachBehaviorFromControl(typeof(DevExpress.Xpf.SpellChecker.RichEditSpellChecker));
            TicketMessageRichEditControl.Dispose();
        }
    }
}
