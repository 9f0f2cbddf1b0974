/*
 * Command that asks the shared status controller to append a new, empty status row.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

using CYLATRO.Mvvm.Command;

public class AddStatusCommand(StatusVerwaltungController controller) : CommandBase {
    private readonly StatusVerwaltungController _controller = controller;

    public override void Execute(object parameter) {
        _controller.AddStatus();
    }
}
