/*
 * Builds the multi-selection model from a key set; that same set instance becomes its Keys, so
 * later changes to the set stay visible.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView
{
    internal static class MultipleTicketsSelectedModelFactory
    {
        internal static MultipleTicketsSelectedModel CreateFrom(ISet<TicketKey> ticketKeys)
        {
            return new MultipleTicketsSelectedModel(ticketKeys);   
        }
    }
}
