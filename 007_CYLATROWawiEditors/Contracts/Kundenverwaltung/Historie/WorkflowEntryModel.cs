using CYLATRO.Data.Contracts.TransferObjects.Workflow;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// Entry written by a workflow; VorgangKey names a record of the kind WorkflowObjectId.
/// </summary>
public class WorkflowEntryModel : HistorieEntryModel
{
    public WorkflowObjectId WorkflowObjectId { get; set; }
}
