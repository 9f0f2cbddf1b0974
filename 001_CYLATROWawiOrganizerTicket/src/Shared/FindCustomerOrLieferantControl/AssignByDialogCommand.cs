/*
 * Forwards its string parameter to the controller's AssignByDialog, which opens the lookup dialog
 * with that text as its starting search.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;

public class AssignByDialogCommand : CommandBase<string>
{
    private readonly FindCustomerController _controller;

    internal AssignByDialogCommand(FindCustomerController controller) => _controller = controller;

    public override void Execute(string parameter) => _controller.AssignByDialog(parameter);
}
