/*
 * Opens the customer picker dialog with no preset search string; the command parameter is ignored,
 * so the dialog starts with the full customer list.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerControl
{
    using CYLATRO.Mvvm.Command;

    public class AssignCustomerThroughDialogCommand : CommandBase
    {
        private readonly FindCustomerController _controller;

        internal AssignCustomerThroughDialogCommand(FindCustomerController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.AssignCustomerThroughDialog();
        }
    }
}
