/*
 * Holds the state that the label selector view binds to: the search text, the create button's text
 * and visibility, the label rows and the create command. LabelSelectorController writes these
 * values and reacts to changes in SearchExpression. The rows are kept in insertion order, but
 * every read of TicketLabelViewModels returns a new list sorted by DisplayText. Callers that add
 * to or remove from that list change only their copy, and only the setter replaces the stored
 * rows.
 */
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.NavBarGroup;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.LabelSelector
{
    public class LabelSelectorControlViewModel : WawiViewModelBase
    {
        private string _searchExpression;
        private Visibility _createButtonVisibility;
        private string _createButtonText;
        private List<HierarchicalLabelViewModel> _ticketLabelViewModels;

        /// <summary>
        /// The button text starts with the variant that has no label name. CreateButtonVisibility
        /// starts at the Visibility default, Visible, until the controller sets it.
        /// </summary>
        internal LabelSelectorControlViewModel(CreateNewLabelCommand createNewLabelCommand)
        {
            CodeGuard.ArgumentNotNull(createNewLabelCommand, nameof(createNewLabelCommand));

            CreateNewLabelCommand = createNewLabelCommand;
            _ticketLabelViewModels = new List<HierarchicalLabelViewModel>();
            CreateButtonText = CYLATRO_Wawi_Organizer_Ticket.CreateNewTicketDialog_LabelFlyout_CreateLabelButton_Text_WithOutLabelName;
        }

        public List<HierarchicalLabelViewModel> TicketLabelViewModels
        {
            // This builds and sorts a new list on each read, so rows added as "b" and then "A"
            // come back as "A", "b".
            get => _ticketLabelViewModels.OrderBy(ticketLabelViewModel=>ticketLabelViewModel.DisplayText).ToList();
            set => SetField(ref _ticketLabelViewModels, value);
        }

        public Visibility CreateButtonVisibility
        {
            get => _createButtonVisibility;
            set => SetField(ref _createButtonVisibility, value);
        }

        public string SearchExpression
        {
            get => _searchExpression;
            set => SetField(ref _searchExpression, value);
        }

        public string CreateButtonText
        {
            get => _createButtonText;
            set => SetField(ref _createButtonText, value);
        }

        public CreateNewLabelCommand CreateNewLabelCommand { get; }
    }
}
