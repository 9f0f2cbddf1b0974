/*
 * Event arguments carrying an optional filter model and an optional read-only collection of group
 * models. Either may be null, and both are stored as passed without copying.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;
using System;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Events;
#nullable enable
internal class TicketListFilterChangedEventArgs : EventArgs
{
    internal TicketListFilterChangedEventArgs(FilterModel? filter, IReadOnlyCollection<GruppeModel>? gruppen)
    {
        Filter  = filter;
        Gruppen = gruppen;
    }

    public FilterModel? Filter { get; }
    public IReadOnlyCollection<GruppeModel>? Gruppen { get; }
}
#nullable restore
