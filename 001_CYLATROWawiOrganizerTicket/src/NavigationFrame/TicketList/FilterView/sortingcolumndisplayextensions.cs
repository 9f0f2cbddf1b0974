/*
 * Supplies localized display text for sorting column values through an extension method on the
 * enum.
 */
using System;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.FilterView
{
    internal static class SortingColumnDisplayExtensions
    {
        /// <summary>
        /// Only Empfangsdatum, Ticketnummer and Status have text. Any other value throws
        /// ArgumentOutOfRangeException carrying the value, so adding a sorting column means adding
        /// a case here.
        /// </summary>
        internal static string GetDisplayName(this SortingColumn col)
        {
            switch (col)
            {
                case SortingColumn.Empfangsdatum:
                    return Resources.TicketlisteFilter_Sortierung_Empfangsdatum;
                case SortingColumn.Ticketnummer:
                    return Resources.TicketlisteFilter_Sortierung_Ticketnummer;
                case SortingColumn.Status:
                    return Resources.TicketlisteFilter_Sortierung_Status;
                default:
                    throw new ArgumentOutOfRangeException(nameof(col), col, null);
            }
        }
    }
}
