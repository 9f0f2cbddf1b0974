/*
 * Event arguments that pair a filter model with a read-only collection of group models. Both are
 * stored as passed and exposed through get-only properties, so receivers get the same instances.
 */
using System;
using System.Collections.Generic;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer
{
    internal class TicketListFilterChangedEventArgs : EventArgs
    {
        internal TicketListFilterChangedEventArgs(FilterModel filter, IReadOnlyCollection<GruppeModel> gruppen)
        {
            Filter = filter;
            Gruppen = gruppen;
        }

        public FilterModel Filter { get; }

        public IReadOnlyCollection<GruppeModel> Gruppen { get; }
    }
}
