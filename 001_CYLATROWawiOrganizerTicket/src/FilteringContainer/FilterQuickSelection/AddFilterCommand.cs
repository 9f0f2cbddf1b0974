using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.FilterQuickSelection
{
    /// <summary>
    /// Klasse zum Hinzufügen neuer Filter.
    /// </summary>
    public class AddFilterCommand : CommandBase
    {
        /// <summary>
        /// The controller this command sends new filter requests to.
        /// </summary>
        private readonly FilterQuickSelectionController _controller;

        /// <summary>
        /// Constructor <see cref="AddFilterCommand"/>-Klasse.
        /// </summary>
        /// <param name="controller">Der Filter-Controller.</param>
        internal AddFilterCommand(FilterQuickSelectionController controller)
        {
            this._controller = controller;
        }

        /// <summary>
        /// Methode wird für einen neuen Filter gestartet.
        /// </summary>
        /// <param name="parameter">Der Parameter.</param>
        public override void Execute(object parameter)
        {
            // All of the work happens in the controller; this command can always run.
            this._controller.AddFilter();
        }
    }
}
