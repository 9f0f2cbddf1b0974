/*
 * Command that starts adding a group: executing it, whatever the parameter, hands over to the tree
 * controller's AddGruppe.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree;

/// <summary>Opens the group dialog for a new group.</summary>
public sealed class AddGruppeCommand : CommandBase
{
    private readonly GruppeTreeController _controller;

    internal AddGruppeCommand(GruppeTreeController controller) => _controller = controller;

    public override void Execute(object parameter) => _controller.AddGruppe();
}
