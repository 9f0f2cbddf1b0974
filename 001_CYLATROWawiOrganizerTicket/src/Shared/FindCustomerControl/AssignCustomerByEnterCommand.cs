/*
 * Enter command of the customer search field. It passes the parameter's text, or null when the
 * parameter is null, to AssignCustomerByEnter.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerControl
{
    using CYLATRO.Mvvm.Command;

    public class AssignCustomerByEnterCommand : CommandBase
    {
        private readonly FindCustomerController _controller;

        internal AssignCustomerByEnterCommand(FindCustomerController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.AssignCustomerByEnter(parameter?.ToString());
        }
    }
}
