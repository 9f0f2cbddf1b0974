using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.FilterVerwaltung;
using JetBrains.Annotations;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.FilterQuickSelection
{
    /// <summary>
    /// Command Klasse zum Editieren von Filtern.
    /// </summary>
    public class EditFilterCommand : CommandBase<IList<FilterViewModel>>
    {
        private readonly FilterQuickSelectionController _controller;

        /// <summary>
        /// Constructor <see cref="EditFilterCommand"/>-Klasse.
        /// </summary>
        /// <param name="controller">Der Filter-Controller.</param>
        internal EditFilterCommand(FilterQuickSelectionController controller)
        {
            this._controller = controller;
        }

        /// <summary>
        /// Prüft, ob genau ein Filter ausgewählt ist.
        /// </summary>
        /// <param name="parameter">Die ausgewählten Filter.</param>
        public override bool CanExecute([CanBeNull]IList<FilterViewModel> parameter)
        {
            if (parameter == null)
            {
                return false;
            }

            // Only exactly one selected filter is allowed; zero, or two or more, disable editing.
            return parameter.ToList().Count == 1;
        }

        /// <summary>
        /// Methode wird für das Editieren  eines Filters gestartet.
        /// </summary>
        /// <param name="parameter">Der Parameter.</param>
        public override void Execute(IList<FilterViewModel> parameter)
        {
            // Runs only when CanExecute held, so First always has the single selected filter.
            this._controller.EditFilter(parameter.First());
        }
    }
}
