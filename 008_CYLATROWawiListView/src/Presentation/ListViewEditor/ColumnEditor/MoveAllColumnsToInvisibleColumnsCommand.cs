/*
 * Command that hides every chooser column except the first visible one. CanExecute requires a
 * visible column, because the model method reads the first one and would throw on an empty list.
 */
#nullable enable
#pragma warning disable 1591

using System.Linq;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;

internal sealed class MoveAllColumnsToInvisibleColumnsCommand : CommandBase
{
    private readonly ColumnEditorModel _columnEditorModel;

    public MoveAllColumnsToInvisibleColumnsCommand(ColumnEditorModel columnEditorModel)
    {
        _columnEditorModel = columnEditorModel;
    }

    public override bool CanExecute(object? parameter)
    {
        return _columnEditorModel.VisibleColumns.Any();
    }

    public override void Execute(object? parameter)
    {
        _columnEditorModel.MoveAllColumnsToInvisibleColumns();
    }
}
