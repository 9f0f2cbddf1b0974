/*
 * Builds a CreateMessageModel from the selected TicketForUi. The subject is taken from the newest
 * incoming message's BetreffMitEindeutigerId, and the address model comes from
 * TicketMailadressesModelFactory.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared.TicketMailadresses;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal static class CreateMessageModelFactory
    {
        public static CreateMessageModel CreateFrom(TicketForUi currentSelectedTicket)
        {
            TicketdetailsNachricht neuesteEingehendeNachricht = currentSelectedTicket.NeuesteEingehendeNachricht;
            TicketMailadressesModel mailAdressesModel = TicketMailadressesModelFactory.CreateFrom(currentSelectedTicket);
            // The ticket's newest incoming message must be non-null, because its subject is read
            // here; KundeKey is passed as null when the ticket has no customer.
            return new CreateMessageModel(currentSelectedTicket.Key,
                currentSelectedTicket.EindeutigeId,
                neuesteEingehendeNachricht.BetreffMitEindeutigerId,
                neuesteEingehendeNachricht, currentSelectedTicket.WurdeUeberDialogVonBenutzerErstellt, mailAdressesModel,
                currentSelectedTicket.Kunde?.KundeKey);
        }
    }
}
