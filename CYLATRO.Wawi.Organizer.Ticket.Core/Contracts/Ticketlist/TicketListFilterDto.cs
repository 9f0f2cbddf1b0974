using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist
{
    /// <summary>The list settings a user leaves the service desk with (search, quick filters, sorting, groups, saved filter), restored on the next start.</summary>
    public sealed class TicketListFilterDto
    {
        public List<TicketListQuickFilter> ActiveQuickFilters { get; set; } = new();

        public bool IsPaperbinRequested { get; set; }

        public List<LabelKey> SelectedLabels { get; set; } = new();

        public BenutzerSuchfilterKey SelectedUserFilter { get; set; }

        public string FilterString { get; set; }

        public SortingColumn SortField { get; set; }

        public SortingDirection SortDirection { get; set; }

        public FilterLocation FilterLocation { get; set; }

        public bool ShowAllLabelsInTree { get; set; }
    }

    public interface IServicedeskQuickFilterService
    {
        TicketListFilterDto GetServicedeskTicketListQuickFilterSettings(BenutzerKey benutzer);

        void SaveServicedeskTicketListFilterSettings(BenutzerKey benutzer, TicketListFilterDto settings);
    }
}
