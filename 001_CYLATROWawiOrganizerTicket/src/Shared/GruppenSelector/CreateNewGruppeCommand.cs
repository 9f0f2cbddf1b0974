using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenSelector;

/// <summary>Creates a group named as the text typed into the group picker's search box.</summary>
public sealed class CreateNewGruppeCommand : CommandBase
{
    private readonly GruppenSelectorController _controller;

    internal CreateNewGruppeCommand(GruppenSelectorController controller) => _controller = controller;

    public override bool CanExecute(object parameter) => _controller.CanCreateGruppe(_controller.ViewModel?.SearchExpression);

    public override void Execute(object parameter) => _controller.CreateGruppe(_controller.ViewModel.SearchExpression);
}
