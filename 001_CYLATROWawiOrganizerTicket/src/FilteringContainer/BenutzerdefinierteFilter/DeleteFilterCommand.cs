/*
 * Command that deletes the selected user filters by passing them to the quick-selection
 * controller, and is enabled only while at least one filter is selected.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter
{
    using System.Collections.Generic;
    using System.Linq;
    using CYLATRO.Mvvm.Command;
    using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;

    public class DeleteFilterCommand : CommandBase<IEnumerable<FilterViewModel>>
    {
        private readonly FilterQuickSelectionController _controller;

        internal DeleteFilterCommand(FilterQuickSelectionController controller)
        {
            _controller = controller;
        }

        /// <summary>
        /// A null parameter and an empty sequence both disable the command; any sequence with one
        /// or more filters enables it.
        /// </summary>
        public override bool CanExecute(IEnumerable<FilterViewModel> parameter)
        {
            if (parameter is null)
            {
                return false;
            }

            return parameter.Any();
        }

        public override void Execute(IEnumerable<FilterViewModel> parameter)
        {
            // ToList copies the selection into a new list before deleting, so the controller works
            // on a fixed snapshot rather than the live sequence.
            _controller.DeleteCurrentlySelectedFilter(parameter.ToList());
        }
    }
}
