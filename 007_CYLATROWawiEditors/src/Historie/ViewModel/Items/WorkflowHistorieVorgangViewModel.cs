/*
 * Item view model for a triggered workflow timer entry. Unlike the openable items, it keeps its
 * own open command next to the Vorgang key and the workflow object id; the factory sets that id to
 * default when the entry carries none.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Workflow;
using CYLATRO.Wawi.Editors.Historie.Commands;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class WorkflowHistorieVorgangViewModel : HistoryItemViewModelBase
{
    public WorkflowHistorieVorgangViewModel
    (
        VorgangKey vorgangKey,
        WorkflowObjectId workflowObjectId,
        WorkflowEntryOeffnenCommand workflowEntryOeffnenCommand
    )
    {
        VorgangKey = vorgangKey;
        WorkflowObjectId = workflowObjectId;
        EntryOeffnenCommand = workflowEntryOeffnenCommand;
    }

    public VorgangKey VorgangKey { get; }

    public WorkflowObjectId WorkflowObjectId { get; }

    public WorkflowEntryOeffnenCommand EntryOeffnenCommand { get; }
}
