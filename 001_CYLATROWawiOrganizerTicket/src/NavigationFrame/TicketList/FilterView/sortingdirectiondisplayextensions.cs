/*
 * Supplies localized display text for sorting directions through an extension method on the enum.
 */
using System;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    internal static class SortingDirectionDisplayExtensions
    {
        /// <summary>
        /// Asc and Desc map to their resource texts. Any other value throws
        /// ArgumentOutOfRangeException with the offending value.
        /// </summary>
        internal static string GetDisplayName(this SortingDirection dir)
        {
            switch (dir)
            {
                case SortingDirection.Asc:
                    return Resources.TicketlisteFilter_Sortierung_Aufsteigend;
                case SortingDirection.Desc:
                    return Resources.TicketlisteFilter_Sortierung_Absteigend;
                default:
                    throw new ArgumentOutOfRangeException(nameof(dir), dir, null);
            }
        }
    }
}
