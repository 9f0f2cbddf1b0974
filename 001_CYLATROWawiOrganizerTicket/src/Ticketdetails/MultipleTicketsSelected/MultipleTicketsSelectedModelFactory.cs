/*
 * Builds a MultipleTicketsSelectedModel from a set of ticket keys, passing the same set instance
 * through unchanged.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected;

internal static class MultipleTicketsSelectedModelFactory
{
	internal static MultipleTicketsSelectedModel CreateFrom(ISet<TicketKey> ticketKeys)
	{
		return new MultipleTicketsSelectedModel(ticketKeys);
	}
}
