/*
 * Status item state: running without progress, failed, or running with progress.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatusView
{
 public enum TicketListStatusItemStatus
 {
  IndeterminateRunning,
  Failed,
  DeterminateRunning
 }
}
