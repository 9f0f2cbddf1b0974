/*
 * The two contact kinds the ticket list commands work with: Kunde, Lieferant.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands
{
 internal enum KontaktTyp
 {
  Kunde,
  Lieferant
 }
}
