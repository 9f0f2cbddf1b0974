/*
 * Command that, when executed, calls Save on the dialog controller it was built with, ignoring its
 * parameter.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog.UI;

public class CommitTicketDialogCommand : CommandBase
{
    private readonly CreateTicketDialogController _controller;

    internal CommitTicketDialogCommand(CreateTicketDialogController controller)
        : base()
    {
        _controller = controller;
    }

    public override void Execute(object parameter)
    {
        _controller.Save();
    }
}
