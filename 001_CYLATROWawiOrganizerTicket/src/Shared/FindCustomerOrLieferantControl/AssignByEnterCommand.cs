/*
 * Runs the controller's AssignByEnter with the command parameter, whatever its type, turned into
 * text.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FindCustomerOrLieferantControl;

public sealed class AssignByEnterCommand : CommandBase
{
    private readonly FindCustomerController _controller;

    internal AssignByEnterCommand(FindCustomerController controller) => _controller = controller;

    public override void Execute(object parameter)
    {
            // Interpolation turns any parameter into text, and a null parameter becomes an empty
            // string rather than null.
            var searchString = $"{parameter}";
            _controller.AssignByEnter(searchString);
        }
}
