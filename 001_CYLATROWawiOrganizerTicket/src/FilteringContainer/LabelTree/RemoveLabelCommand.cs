using CYLATRO_Wawi_Organizer_Ticket = CYLATRO.Wawi.Organizer.Ticket.Core.CYLATRO_Wawi_Organizer_Ticket;
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using JetBrains.Annotations;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree
{
    /// <summary>
    ///     Befehl zum Entfernen von Labels
    /// </summary>
    public class RemoveLabelCommand : CommandBase<IEnumerable<HierarchicalLabelViewModel>>
    {
        private readonly LabelTreeController _controller;

        /// <summary>
        ///     Initialisiert eine neue Instanz der <see cref="RemoveLabelCommand" />-Klasse
        /// </summary>
        /// <param name="controller">Der Controller für das dazugehörige <see cref="LabelTreeView" />.</param>
        internal RemoveLabelCommand(LabelTreeController controller)
        {
            // The controller does the actual removal; this command only gates it and passes the
            // selection on.
            this._controller = controller;
        }

        /// <summary>
        ///     Prüft ob Labels ausgewählt sind. Das Standardlabel darf nicht entfernt werden.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public override bool CanExecute([CanBeNull]IEnumerable<HierarchicalLabelViewModel> parameter)
        {
            if (parameter == null)
            {
                return false;
            }

            // An empty selection returns false, and a single default label anywhere in the
            // selection blocks the whole removal.
            return parameter.Any() && parameter.All(labelViewModel => labelViewModel.Key != LabelKey.Default);
        }

        /// <summary>
        /// Hiermit wird ein Label removed.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public override void Execute(IEnumerable<HierarchicalLabelViewModel> parameter)
        {
            // The selection is copied with ToList so the controller gets a fixed list even if the
            // bound selection changes during removal.
            this._controller.RemoveLabel(parameter.ToList());
        }
    }
}
