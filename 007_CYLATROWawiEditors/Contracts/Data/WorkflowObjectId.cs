namespace CYLATRO.Data.Contracts.TransferObjects.Workflow;

/// <summary>
/// Kind of record a workflow ran on.
/// </summary>
public enum WorkflowObjectId
{
    NONE = 0,
    KUNDE,
    AUFTRAG,
    RECHNUNG,
    GUTSCHRIFT,
    ANGEBOT,
    RETOURE,
    LIEFERSCHEIN
}
