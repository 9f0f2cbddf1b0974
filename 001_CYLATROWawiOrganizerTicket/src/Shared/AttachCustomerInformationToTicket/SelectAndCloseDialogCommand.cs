/*
 * Row double-click command for the customer list. It ignores the event args and asks the
 * controller to close, which raises Submit and ends in the dialog's OK command.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachCustomerInformationToTicket
{
    using DevExpress.Xpf.Grid;
    using CYLATRO.Mvvm.Command;

    public class SelectAndCloseDialogCommand : CommandBase<RowDoubleClickEventArgs>
    {
        private readonly AttachCustomerInformationToTicketController _controller;

        public SelectAndCloseDialogCommand(AttachCustomerInformationToTicketController controller)
        {
            _controller = controller;
        }

        public override void Execute(RowDoubleClickEventArgs args)
        {
            _controller.CallForClose();
        }
    }
}
