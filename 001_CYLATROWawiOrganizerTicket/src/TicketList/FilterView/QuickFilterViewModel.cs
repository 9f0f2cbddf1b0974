/*
 * Pairs a TicketListQuickFilter value with its localized label from the resource file, for lists
 * of quick filter choices in the filter view. The label is looked up once in the constructor, so
 * both get-only properties stay fixed for the object's lifetime.
 */
using CYLATRO.Shared.Patterns.Observable;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.FilterView;

public sealed class QuickFilterViewModel : ObservableObject
{
    public QuickFilterViewModel(
        TicketListQuickFilter quickFilter
        )
    {
        QuickFilter = quickFilter;
        DisplayName = GetQuickFilterName(quickFilter);
    }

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

            // Only the four listed values have a label; any other value, such as an undefined
            // integer cast to the enum, makes construction throw.
            default:
                throw new ArgumentOutOfRangeException(nameof(quickFilter), quickFilter, null);
        }
    }

    public TicketListQuickFilter QuickFilter
    {
        get;
    }

    public string DisplayName
    {
        get;
    }
}
