using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung;
using JetBrains.Annotations;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.FilterQuickSelection
{
    /// <summary>
    /// Command Klasse zum Löschen von Filtern.
    /// </summary>
    public class DeleteFilterCommand : CommandBase<IEnumerable<FilterViewModel>>
    {
        private readonly FilterQuickSelectionController _controller;

        /// <summary>
        /// Constructor <see cref="DeleteFilterCommand"/>-Klasse.
        /// </summary>
        /// <param name="controller">Der Filter-Controller.</param>
        internal DeleteFilterCommand(FilterQuickSelectionController controller)
        {
            this._controller = controller;
        }

        /// <summary>
        /// Prüft, ob mindestens ein Filter ausgewählt ist.
        /// </summary>
        /// <param name="parameter">Die ausgewählten Filter.</param>
        public override bool CanExecute([CanBeNull]IEnumerable<FilterViewModel> parameter)
        {
            if (parameter == null)
            {
                return false;
            }

            // False for null or an empty selection, so the delete button is disabled when no
            // filter is selected.
            return parameter.Any();
        }

        /// <summary>
        /// Methode wird für das Löschen eines Filters gestartet.
        /// </summary>
        /// <param name="parameter">Der Parameter.</param>
        public override void Execute(IEnumerable<FilterViewModel> parameter)
        {
            // The list is copied so deletion does not iterate over a selection that changes as
            // filters are removed.
            this._controller.DeleteCurrentlySelectedFilter(parameter.ToList());
        }
    }
}
