/*
 * Search button command. A string parameter goes to the controller's search, and any non-string
 * parameter becomes null through the as cast, which loads all customers.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachCustomerInformationToTicket
{
    using CYLATRO.Mvvm.Command;

    public sealed class SearchCommand : CommandBase
    {
        private readonly AttachCustomerInformationToTicketController _controller;

        internal SearchCommand(AttachCustomerInformationToTicketController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            var searchString = parameter as string;
            _controller.SearchForCustomers(searchString);
        }
    }
}
