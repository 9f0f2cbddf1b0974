/*
 * Turns a TicketForUi into a TicketdetailsModel and picks the constructor by assignment. A
 * customer assignment is checked first, so a ticket flagged for both keeps only the customer and
 * no supplier. Without either assignment, the plain constructor is used.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    internal static class TicketdetailsModelFactory
    {
        internal static TicketdetailsModel CreateFrom(TicketForUi ticket)
        {
            var nachrichten = ticket.Messages;
            var notizen = ticket.Notizen;
            var telefonate = ticket.Telefonate;
            var gruppen = ticket.Gruppen;
            // Builds a new Benutzer from the editor's key and name only when HatBearbeiter is set;
            // otherwise it passes null, which makes HatBearbeiter false on the model.
            var bearbeiter = ticket.HatBearbeiter ? new Benutzer(ticket.Bearbeiter.Key, ticket.Bearbeiter.Name) : null;

            if (ticket.HatKundenzuordnung)
            {
                return new TicketdetailsModel(ticket.Key, ticket.Prioritaet, ticket.Status.Key, ticket.EindeutigeId, nachrichten, notizen, telefonate, gruppen, bearbeiter, ticket.Kunde, ticket.RecentCustomerData, ticket.WurdeUeberDialogVonBenutzerErstellt);
            }

            if (ticket.HatLieferantenzuordnung)
            {
                return new TicketdetailsModel(ticket.Key, ticket.Prioritaet, ticket.Status.Key, ticket.EindeutigeId, nachrichten, notizen, telefonate, gruppen, bearbeiter, ticket.Lieferant, ticket.WurdeUeberDialogVonBenutzerErstellt);
            }

            return new TicketdetailsModel(ticket.Key, ticket.Prioritaet, ticket.Status.Key, ticket.EindeutigeId, nachrichten, notizen, telefonate, gruppen, bearbeiter, ticket.WurdeUeberDialogVonBenutzerErstellt);
        }
    }
}
