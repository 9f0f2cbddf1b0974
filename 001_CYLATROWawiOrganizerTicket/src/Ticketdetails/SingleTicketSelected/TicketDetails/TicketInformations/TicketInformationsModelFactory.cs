/*
 * Converts a full ticket details model into the smaller TicketInformationsModel. It copies the
 * agent key, each message's date and sender address, and each group's text and colour, then
 * materialises the lists so later changes to the source collections do not reach the new model.
 */
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.TicketInformations;

internal static class TicketInformationsModelFactory
{
    internal static TicketInformationsModel CreateFrom(TicketdetailsModel ticket)
    {
        // The null-forgiving access depends on HatBearbeiter being true only when Bearbeiter is
        // set; otherwise the agent is left null.
        var bearbeiter = ticket.HatBearbeiter ? new Benutzer(ticket.Bearbeiter!.Key) : null;
        // A message without a sender reply channel yields a null address instead of failing.
        var nachrichten = ticket.Nachrichten.Select(nachricht => new Nachricht(nachricht.Erstelldatum, nachricht.AbsenderAntwortkanal?.ResponseAddress)).ToList();
        var gruppen = ticket.Gruppen.Select(gruppe => new Gruppe(gruppe.DisplayText, gruppe.Farbe)).ToList();
        return new TicketInformationsModel(ticket.Key, ticket.Kunde, ticket.Lieferant, bearbeiter, ticket.Prioritaet, ticket.Status, nachrichten, gruppen);
    }
}
