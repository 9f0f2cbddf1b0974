/*
 * Forwards the selected labels of the label grid to the SelectionChangedCommand of a
 * LabelTreeViewModel data context. The last forwarded selection is remembered. Selecting exactly
 * the same labels again clears the grid selection instead of running the command, which acts as a
 * deselect toggle. A selection that holds only one label which is not visible to the user is
 * stored but not forwarded.
 */
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.LabelTree;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using CYLATRO.Wawi.Style.Behaviors;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.TreeListControl
{
    public class SelectedLabelChangedBehavior : BehaviorBase<GridControl>
    {
        /// <summary>
        /// Compared in order against each new selection, and replaced whenever the selection
        /// differs.
        /// </summary>
        private List<HierarchicalLabelViewModel> _previouslySelectedItems = new List<HierarchicalLabelViewModel>();

        protected override void SubscribeForEvents(GridControl control)
        {
            control.SelectionChanged += OnSelectedItemChanged;
            base.SubscribeForEvents(control);
        }

        protected override void UnsubscribeFromEvents(GridControl control)
        {
            control.SelectionChanged -= OnSelectedItemChanged;
            base.UnsubscribeFromEvents(control);
        }

        private void OnSelectedItemChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // If the DataContext is not a LabelTreeViewModel, the handler does nothing at all.
            var selectionChangedCommand = (AssociatedObject.DataContext as LabelTreeViewModel)?.Commands
                .SelectionChangedCommand;
            if (selectionChangedCommand == null)
            {
                return;
            }

            IList selectedItems = AssociatedObject.SelectedItems;
            if (selectedItems == null)
            {
                return;
            }

            // OfType drops rows that are not labels, so only label view models are compared and
            // passed on.
            var selectedLabels = selectedItems.OfType<HierarchicalLabelViewModel>().ToList();
            // SequenceEqual checks both order and elements. For example, a previous selection of
            // [A] and a current selection of [A] leads to UnselectAll. If that raises
            // SelectionChanged again, the empty list no longer matches [A] and is forwarded.
            if (SelectionIsTheSameAsBefore(selectedLabels))
            {
                AssociatedObject.UnselectAll();
                return;
            }

            // The selection is stored before the visibility check, so a hidden single label still
            // counts as the previous selection.
            _previouslySelectedItems = selectedLabels;
            if (selectedLabels.Count == 1 && !selectedLabels[0].IsVisibleToUser)
            {
                return;
            }

            selectionChangedCommand.Execute(selectedLabels);
        }

        private bool SelectionIsTheSameAsBefore(List<HierarchicalLabelViewModel> selectedItems)
        {
            return selectedItems.SequenceEqual(_previouslySelectedItems);
        }
    }
}
