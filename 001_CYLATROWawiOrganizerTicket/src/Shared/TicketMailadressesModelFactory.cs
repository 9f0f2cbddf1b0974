/*
 * Builds TicketMailadressesModel from either ticket representation; customer addresses and
 * supplier address become null when the ticket has no customer or supplier object.
 */
using System.Linq;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared
{
	internal static class TicketMailadressesModelFactory
	{
		public static TicketMailadressesModel CreateFrom(
			TicketForUi ticket)
		{
			return new TicketMailadressesModel(ticket.HatKundenzuordnung, ticket.HatLieferantenzuordnung, ticket.Kunde?.MailAddressesAggregate.MailAddresses,
				ticket.Lieferant?.MailAdress, ticket.Messages);
		}

		public static TicketMailadressesModel CreateFrom(
			TicketAggregate ticket)
		{
			// The aggregate's messages are converted to detail messages and turned into a list, so
			// the model keeps a fixed set.
			return new TicketMailadressesModel(ticket.HasCustomer(), ticket.HasLieferant(),
				ticket.Kunde?.MailAddressesAggregate.MailAddresses, ticket.Lieferant?.MailAdress,
				ticket.Messages.Select(x => TicketForUiFactory.CreateNachrichtFrom(ticket, x)).ToList());
		}
	}
}
