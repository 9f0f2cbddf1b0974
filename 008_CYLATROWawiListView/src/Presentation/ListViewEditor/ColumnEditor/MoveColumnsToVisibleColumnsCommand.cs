/*
 * Command that moves a ColumnsMoveSet into the visible list, enabled only for a non-null set with
 * at least one column; Execute hands the set to the model without checking again.
 */
#nullable enable
#pragma warning disable 1591

using System.Linq;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;

internal sealed class MoveColumnsToVisibleColumnsCommand : CommandBase<ColumnsMoveSet>
{
    private readonly ColumnEditorModel _columnEditorModel;

    public MoveColumnsToVisibleColumnsCommand(ColumnEditorModel columnEditorModel)
    {
        _columnEditorModel = columnEditorModel;
    }

    public override bool CanExecute(ColumnsMoveSet? columnsMoveSet)
    {
        return columnsMoveSet != null && columnsMoveSet.MovingColumns.Any();
    }

    public override void Execute(ColumnsMoveSet? columnsMoveSet)
    {
        _columnEditorModel.MoveColumnsToVisibleColumns(columnsMoveSet!);
    }
}
