/*
 * Wraps one ChangeDateDirection as a list item for display. The value is fixed at construction,
 * and its label comes from the GetDisplayText extension each time DisplayText is read.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter.BenutzerdefinierteFilterVerwaltung
{
    public class ChangeDateRangeViewModel : WawiViewModelBase
    {
        internal ChangeDateRangeViewModel(ChangeDateDirection changeDateDirection)
        {
            Value = changeDateDirection;
        }

        public ChangeDateDirection Value { get; }

        public string DisplayText => Value.GetDisplayText();
    }
}
