/*
 * Command that deletes the selected status rows through the controller, and is enabled only when
 * every selected aggregate allows deletion.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Command;

public sealed class DeleteStatusCommand(StatusVerwaltungController controller) : CommandBase<IReadOnlyList<StatusViewModel>> {
    private readonly StatusVerwaltungController _controller = controller;

    public override void Execute(IReadOnlyList<StatusViewModel> parameter) {
        // A null selection becomes an empty list, so the controller never receives null.
        _controller.DeleteStatuses(parameter?.ToList() ?? []);
    }

    public override bool CanExecute(IReadOnlyList<StatusViewModel> parameter) {
        if(parameter == null){
            return false;
        }

        // `All` is true for an empty list, so an empty selection counts as executable.
        return parameter.All(viewModel => viewModel.GetAggregate().CanDelete());
    }
}
