/*
 * Builds a CreateMessageModel from the ticket currently selected in the UI, taking the subject and
 * reply data from its newest incoming message.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Shared;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal static class CreateMessageModelFactory
    {
        public static CreateMessageModel CreateFrom(TicketForUi currentSelectedTicket)
        {
            TicketdetailsNachricht neusteEingehendeNachricht = currentSelectedTicket.NeuesteEingehendeNachricht;

            TicketMailadressesModel mailAdressesModel = TicketMailadressesModelFactory.CreateFrom(currentSelectedTicket);

            return new CreateMessageModel(
                currentSelectedTicket.Key,
                currentSelectedTicket.EindeutigeId,
                neusteEingehendeNachricht.BetreffMitEindeutigerId,
                neusteEingehendeNachricht,
                currentSelectedTicket.WurdeUeberDialogVonBenutzerErstellt,
                mailAdressesModel,
                currentSelectedTicket.Kunde?.KundeKey);
        }
    }
}
