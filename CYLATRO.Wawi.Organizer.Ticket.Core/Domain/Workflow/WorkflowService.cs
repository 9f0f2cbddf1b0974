/*
 * Reads the active rows of Ticketsystem.tWorkflowEvent (nAktiv = 1), sorted by cName, into
 * WorkflowEvent objects holding key and name. Each call opens its own connection.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Workflow
{
    /// <summary>The active workflow events for tickets (Ticketsystem.tWorkflowEvent), by name.</summary>
    public static class WorkflowService
    {
        /// <summary>
        /// Returns a filled list, so an empty table gives an empty sequence.
        /// </summary>
        public static IEnumerable<WorkflowEvent> GetWorkflowEvents() =>
            TicketsystemDatabase.Query("SELECT kWorkflowEvent, cName FROM Ticketsystem.tWorkflowEvent WHERE nAktiv = 1 ORDER BY cName",
                r => new WorkflowEvent(new WorkflowEventKey(r.GetInt("kWorkflowEvent")), r.GetString("cName")));
    }
}
