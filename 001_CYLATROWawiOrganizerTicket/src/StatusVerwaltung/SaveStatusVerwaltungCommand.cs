/*
 * Command that tells the status controller to write every pending status change at once.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

using CYLATRO.Mvvm.Command;

public class SaveStatusVerwaltungCommand(StatusVerwaltungController controller) : CommandBase {
    private readonly StatusVerwaltungController _controller = controller;

    public override void Execute(object parameter) {
        _controller.PersistChanges();
    }
}
