/*
 * Builds a TicketMailadressesModel from either a TicketForUi or a TicketAggregate. A missing
 * customer or supplier turns into a null address value through the ?. operator. For an aggregate,
 * each message is converted to the UI message form, and the converted messages are collected with
 * ToList.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.TicketMailadresses;

using System.Linq;
using Core.Domain.Ticket;

internal static class TicketMailadressesModelFactory
{
    public static TicketMailadressesModel CreateFrom(TicketForUi ticket)
    {
        return new TicketMailadressesModel(
            ticket.HatKundenzuordnung,
            ticket.HatLieferantenzuordnung,
            ticket.Kunde?.MailAddressesAggregate.MailAddresses,
            ticket.Lieferant?.MailAdress,
            ticket.Messages);
    }

    public static TicketMailadressesModel CreateFrom(TicketAggregate ticket)
    {
        return new TicketMailadressesModel(
            ticket.HasCustomer(),
            ticket.HasLieferant(),
            ticket.Kunde?.MailAddressesAggregate.MailAddresses,
            ticket.Lieferant?.MailAdress,
            ticket.Messages.Select(x => TicketForUiFactory.CreateNachrichtFrom(ticket, x)).ToList());
    }
}
