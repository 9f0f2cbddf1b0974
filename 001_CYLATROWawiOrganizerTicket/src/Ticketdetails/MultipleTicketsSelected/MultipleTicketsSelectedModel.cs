/*
 * Immutable holder for the set of selected ticket keys; it keeps the caller's set instance rather
 * than a copy.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.MultipleTicketsSelected;

internal sealed class MultipleTicketsSelectedModel
{
	public MultipleTicketsSelectedModel(ISet<TicketKey> keys)
	{
		Keys = keys;
	}

	public ISet<TicketKey> Keys { get; }
}
