/*
 * Lists three states for a ticket list status item: running with known progress, running without
 * it, or failed.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatus
{
    public enum TicketListStatusItemStatus
    {
        IndeterminateRunning,
        Failed,
        DeterminateRunning,
    }
}
