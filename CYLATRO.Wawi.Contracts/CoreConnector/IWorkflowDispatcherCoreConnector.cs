using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.CoreConnector.Contracts.Shared;

/// <summary>
/// The workflows of the host program (the host hands in the implementation).
/// </summary>
public interface IWorkflowDispatcherCoreConnector
{
    /// <summary>
    /// Runs the workflow event for the given tickets (their kTicket values).
    /// </summary>
    void ExecuteWorkflowEvent(WorkflowEventKey workflowEventKey, IEnumerable<int> ticketKeys);
}
