/*
 * Maps the label tree's selected view models to their models and publishes them in one message on
 * the message hub, so subscribers hear of selection changes without referencing the tree.
 */
using System.Collections.Generic;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.MessageBusEvents;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree
{
    public class LabelsTreeSelectionChangedCommand : CommandBase<List<HierarchicalLabelViewModel>>
    {
        private readonly IMessageHub _publisher;

        internal LabelsTreeSelectionChangedCommand(
            IMessageHub publisher) : base(null)
        {
            _publisher = publisher;
        }

        public override void Execute(List<HierarchicalLabelViewModel> selectedLabels)
        {
            // The whole current selection is sent each time, so an empty list still publishes a
            // message.
            var selectedLabelModels = selectedLabels
                .Select(labelViewModel => labelViewModel.GetModel())
                .ToList();
            _publisher.Publish(new LabelSelectionChangedMessage(selectedLabelModels));
        }
    }
}
