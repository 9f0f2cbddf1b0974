/*
 * Command attached to the dialog's OK button. After the dialog closes, FindCustomerController
 * reads SelectedCustomer from it, which returns the list's current selection and is null when no
 * row is selected.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachCustomerInformationToTicket
{
    using CYLATRO.Mvvm.Command;

    public class ConfirmAttachCustomerInformationToTicketCommand : CommandBase
    {
        private readonly AttachCustomerInformationToTicketController _controller;

        public ConfirmAttachCustomerInformationToTicketCommand(
            AttachCustomerInformationToTicketController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
        }

        public CustomerViewModel SelectedCustomer => _controller.ViewModel.ListViewModel.SelectedItem;
    }
}
