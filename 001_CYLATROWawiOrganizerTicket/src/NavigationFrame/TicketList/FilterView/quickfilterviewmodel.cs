/*
 * Pairs a quick filter value with the text shown for it, so quick filters can be bound by display
 * name while keeping the enum value. The one-argument constructor looks the text up in resources
 * and chains to the two-argument constructor. That constructor only stores both values, and they
 * are read-only afterwards.
 */
using System;
using CYLATRO.Shared.Patterns.Observable;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    public sealed class QuickFilterViewModel: ObservableObject
    {
        public QuickFilterViewModel(TicketListQuickFilter quickFilter) : this(quickFilter, GetQuickFilterName(quickFilter))
        {
        }

        /// <summary>
        /// Maps the four handled quick filter values to their resource strings. Any other value,
        /// such as an undefined integer cast to the enum, throws ArgumentOutOfRangeException, so a
        /// new quick filter member needs a case here before it can be displayed.
        /// </summary>
        private static string GetQuickFilterName(TicketListQuickFilter quickFilter)
        {
            switch (quickFilter)
            {
                case TicketListQuickFilter.OhneBearbeiter:
                    return Resources.Ticketliste_Quickfilter_OhneBearbeiter;
                case TicketListQuickFilter.MitBearbeiter:
                    return Resources.Ticketliste_Quickfilter_MitBearbeiter;
                case TicketListQuickFilter.GeloesteTickets:
                    return Resources.Ticketliste_Quickfilter_GeloesteTickets;
                case TicketListQuickFilter.OffeneTickets:
                    return Resources.Ticketliste_Quickfilter_OffeneTickets;
                default:
                    throw new ArgumentOutOfRangeException(nameof(quickFilter), quickFilter, null);
            }
        }

        /// <summary>
        /// Lets callers supply their own display text instead of the resource lookup. No check is
        /// made that the text matches the filter.
        /// </summary>
        public QuickFilterViewModel(TicketListQuickFilter quickFilter, string displayName)
        {
            QuickFilter = quickFilter;
            DisplayName = displayName;
        }

        public TicketListQuickFilter QuickFilter { get; }
        public string DisplayName { get; }
    }
}
