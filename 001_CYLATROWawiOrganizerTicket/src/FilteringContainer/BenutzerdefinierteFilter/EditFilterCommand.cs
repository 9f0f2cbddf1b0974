/*
 * Command that opens the controller's edit path for a user filter, and is enabled only when
 * exactly one filter is selected.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter
{
    using System.Collections.Generic;
    using System.Linq;
    using CYLATRO.Mvvm.Command;
    using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung;

    public class EditFilterCommand : CommandBase<IList<FilterViewModel>>
    {
        private readonly FilterQuickSelectionController _controller;

        internal EditFilterCommand(FilterQuickSelectionController controller)
        {
            _controller = controller;
        }

        public override bool CanExecute(IList<FilterViewModel> parameter)
        {
            if (parameter is null)
            {
                return false;
            }

            // Zero selected filters, or two or more, disable editing; only a count of exactly one
            // enables it.
            return parameter.ToList().Count == 1;
        }

        public override void Execute(IList<FilterViewModel> parameter)
        {
            // Under CanExecute's one-item rule, First is the single selected filter.
            _controller.EditFilter(parameter.First());
        }

    }
}
