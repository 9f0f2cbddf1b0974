using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Workflow
{
    /// <summary>A workflow event that can be started for tickets.</summary>
    public sealed class WorkflowEvent
    {
        public WorkflowEvent(WorkflowEventKey id, string displayName)
        {
            Id = id;
            DisplayName = displayName;
        }

        public WorkflowEventKey Id { get; }

        public string DisplayName { get; }
    }
}
