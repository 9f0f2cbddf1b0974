/*
 * Command that passes the list of filter view models it receives, unchanged and in its given
 * order, to the controller's reorder-saving method; it has no CanExecute override.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter
{
    using System.Collections.Generic;
    using CYLATRO.Mvvm.Command;
    using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;

    public class FilterDroppedCommand : CommandBase<IList<FilterViewModel>>
    {
        private readonly FilterQuickSelectionController _controller;

        public FilterDroppedCommand(FilterQuickSelectionController controller)
        {
            _controller = controller;
        }

        public override void Execute(IList<FilterViewModel> parameter)
        {
            _controller.SaveCurrentSortedDatasourceOnReorder(parameter);
        }
    }
}
