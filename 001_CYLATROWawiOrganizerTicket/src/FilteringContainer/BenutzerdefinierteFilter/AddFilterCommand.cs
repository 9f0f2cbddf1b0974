/*
 * Command that ignores its parameter and calls AddFilter on the filter quick-selection controller
 * it was built with; it overrides no CanExecute of its own.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter
{
    using CYLATRO.Mvvm.Command;

    public class AddFilterCommand : CommandBase
    {
        private readonly FilterQuickSelectionController _controller;

        internal AddFilterCommand(FilterQuickSelectionController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            _controller.AddFilter();
        }
    }
}
