/*
 * Command that makes every chooser column visible, enabled only while the invisible list holds at
 * least one column; its parameter is ignored.
 */
#nullable enable
#pragma warning disable 1591

using System.Linq;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;

internal sealed class MoveAllColumnsToVisibleColumnsCommand : CommandBase
{
    private readonly ColumnEditorModel _columnEditorModel;

    public MoveAllColumnsToVisibleColumnsCommand(ColumnEditorModel columnEditorModel)
    {
        _columnEditorModel = columnEditorModel;
    }

    public override bool CanExecute(object? parameter)
    {
        return _columnEditorModel.InvisibleColumns.Any();
    }

    public override void Execute(object? parameter)
    {
        _columnEditorModel.MoveAllColumnsToVisibleColumns();
    }
}
