/*
 * Asks the customer-search controller to remove the currently assigned customer. The parameter is
 * ignored.
 */
using JetBrains.Annotations;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerControl
{
    public class RemoveCustomerCommand : CommandBase
    {
        private readonly FindCustomerController _controller;

        internal RemoveCustomerCommand([NotNull] FindCustomerController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.RemoveCurrentlyAssignedCustomer();
        }
    }
}
