/*
 * Moves the selected filter in the given SortDirection through FilterQuickSelectionController. It
 * can run only for a defined direction, while a filter is selected, and when the controller
 * reports the move as valid.
 */
using System;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter
{
    public sealed class MoveFilterCommand : CommandBase<SortDirection>
    {
        private readonly FilterQuickSelectionController _controller;

        internal MoveFilterCommand(FilterQuickSelectionController controller)
        {
            _controller = controller;
        }

        public override void Execute(SortDirection parameter)
        {
            _controller.MoveSelectedFilter(parameter);
        }

        public override bool CanExecute(SortDirection parameter)
        {
            var isValid = _controller.IsMoveOperationValid(parameter);

            return Enum.IsDefined(typeof(SortDirection), parameter) && _controller.IsAnyFilterSelected && isValid;
        }
    }
}
