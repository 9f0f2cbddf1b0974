/*
 * Handles key-up in the search box. Return searches for the text carried in EditValue, and Escape
 * clears the visible text and reloads every customer; other keys do nothing.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachCustomerInformationToTicket
{
    using CYLATRO.Mvvm.Command;
    using System.Windows.Input;

    public sealed class KeyUpOnTextBoxCommand : CommandBase<KeyDownToSearchStringEventArgs>
    {
        private readonly AttachCustomerInformationToTicketController _controller;

        public KeyUpOnTextBoxCommand(AttachCustomerInformationToTicketController controller)
        {
            _controller = controller;
        }

        public override void Execute(KeyDownToSearchStringEventArgs parameter)
        {
            if (parameter.EventArgs.Key == Key.Return)
            {
                _controller.SearchForCustomers(parameter.EditValue);
            }
            else if (parameter.EventArgs.Key == Key.Escape)
            {
                _controller.ClearSearchText();

                // Null takes the blank branch of SearchForCustomers, so the full customer list
                // comes back.
                _controller.SearchForCustomers(null);
            }
        }
    }
}
