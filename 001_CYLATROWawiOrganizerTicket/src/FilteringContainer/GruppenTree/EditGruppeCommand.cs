using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree;

/// <summary>Opens the group dialog for the single selected group; the built-in group and groups the user may not see are not edited.</summary>
public sealed class EditGruppeCommand : CommandBase
{
    private readonly GruppeTreeController _controller;

    internal EditGruppeCommand(GruppeTreeController controller) => _controller = controller;

    public override bool CanExecute(object parameter) =>
        _controller.ViewModel?.Gruppen.SelectedItems is { Count: 1 } selected && selected[0].GruppeKey != LabelKeyConstants.Default && selected[0].IsPermittedToCurrentUser;

    public override void Execute(object parameter) => _controller.EditGruppe(_controller.ViewModel.Gruppen.SelectedItems.Single());
}
