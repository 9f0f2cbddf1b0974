/*
 * Save command for the group dialog, enabled only when the edited group is valid and, if a parent
 * is requested, one has been chosen.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree.EditGruppeDialog
{
    using CYLATRO.Mvvm.Command;

    internal sealed class SaveGruppeCommand : CommandBase
    {
        private readonly EditGruppeController _controller;

        public SaveGruppeCommand(EditGruppeController controller)
        {
            _controller = controller;
        }

        public override bool CanExecute(object parameter)
        {
            if(!_controller.ValidateChanges())
            {
                return false;
            }

            // Example: a valid name with UseParent false gives true, while UseParent true and no
            // SelectedParent gives false until a parent is picked.
            return _controller.ViewModel.UseParent == false ||
                _controller.ViewModel.SelectedParent != null;
        }

        public override void Execute(object parameter)
        {
        }
    }
}
