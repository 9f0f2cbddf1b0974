/*
 * Starts customer creation with the parameter as the preset email, and is executable only when the
 * parameter is non-null and the current user holds the creation right.
 */
using System.Threading.Tasks;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;

public class CreateCustomerCommand : CommandBase<string>
{
    private readonly FindCustomerController _controller;

    public CreateCustomerCommand(FindCustomerController controller) => _controller = controller;

    public override bool CanExecute(string parameter) => parameter is not null && _controller.CanCreateKunde();

    public override void Execute(string parameter)
    {
            // The returned task is discarded, so Execute returns before the dialog closes; the
            // controller's own flag blocks a second run meanwhile.
            _ = _controller.CreateNewKundeAsync(parameter).ConfigureAwait(true);
        }
}
