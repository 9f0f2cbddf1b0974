/*
 * Builds a TicketdetailsModel from a TicketForUi, choosing the constructor by the ticket's
 * assignment. A customer assignment wins and brings the customer and its recent data along.
 * Otherwise a supplier assignment passes the supplier, and failing both, neither is set.
 * Collections, key, priority, status key and unique id are passed through unchanged, and the
 * assignee is rebuilt as a new Benutzer from its key and name.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

    internal static class TicketdetailsModelFactory
    {
        internal static TicketdetailsModel CreateFrom(TicketForUi ticket)
        {
            var nachrichten = ticket.Messages;
            var notizen = ticket.Notizen;
            var telefonate = ticket.Telefonate;
            var gruppen = ticket.Gruppen;
            // Bearbeiter is read only when HatBearbeiter is true. Otherwise the model gets null,
            // and its own HatBearbeiter is false.
            var bearbeiter = ticket.HatBearbeiter 
                ? new Benutzer(ticket.Bearbeiter.Key, ticket.Bearbeiter.Name) 
                : null;

            // This check comes first, so a ticket assigned to both a customer and a supplier is
            // built as a customer ticket and the supplier is not carried over.
            if (ticket.HatKundenzuordnung)
            {
                return new TicketdetailsModel(
                    ticket.Key,
                    ticket.Prioritaet,
                    ticket.Status.Key,
                    ticket.EindeutigeId,
                    nachrichten,
                    notizen,
                    telefonate,
                    gruppen,
                    bearbeiter,
                    ticket.Kunde,
                    ticket.RecentCustomerData,
                    ticket.WurdeUeberDialogVonBenutzerErstellt,
                    null);
            }

            if (ticket.HatLieferantenzuordnung)
            {
                return new TicketdetailsModel(
                    ticket.Key,
                    ticket.Prioritaet,
                    ticket.Status.Key,
                    ticket.EindeutigeId,
                    nachrichten,
                    notizen,
                    telefonate,
                    gruppen,
                    bearbeiter,
                    ticket.Lieferant,
                    ticket.WurdeUeberDialogVonBenutzerErstellt);
            }

            // With no assignment, the shortest constructor leaves customer, recent data and
            // supplier null.
            return new TicketdetailsModel(
                    ticket.Key,
                    ticket.Prioritaet,
                    ticket.Status.Key,
                    ticket.EindeutigeId,
                    nachrichten,
                    notizen,
                    telefonate,
                    gruppen,
                    bearbeiter,
                    ticket.WurdeUeberDialogVonBenutzerErstellt);
        }
    }
}
