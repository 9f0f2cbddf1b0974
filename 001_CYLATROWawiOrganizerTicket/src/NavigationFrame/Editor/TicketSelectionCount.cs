/*
 * Tells whether none, one or several tickets are currently selected.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor
{
 public enum TicketSelectionCount
 {
  None,
  Single,
  Multiple
 }
}
