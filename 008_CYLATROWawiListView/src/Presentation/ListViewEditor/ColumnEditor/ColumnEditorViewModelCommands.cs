/*
 * Builds the four column-move commands over one shared ColumnEditorModel, so every command reads
 * and changes the same visible and invisible lists. The commands are created once in the
 * constructor and exposed through get-only properties, so the same instances serve every binding
 * to this object.
 */
#nullable enable
#pragma warning disable 1591

using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;

internal sealed class ColumnEditorViewModelCommands
{
    public ColumnEditorViewModelCommands(ColumnEditorModel columnEditorModel)
    {
        MoveColumnsToInvisibleColumnsCommand = new MoveColumnsToInvisibleColumnsCommand(columnEditorModel);
        MoveAllColumnsToInvisibleColumnsCommand = new MoveAllColumnsToInvisibleColumnsCommand(columnEditorModel);
        MoveAllColumnsToVisibleColumnsCommand = new MoveAllColumnsToVisibleColumnsCommand(columnEditorModel);
        MoveColumnsToVisibleColumnsCommand = new MoveColumnsToVisibleColumnsCommand(columnEditorModel);
    }

    public MoveAllColumnsToInvisibleColumnsCommand MoveAllColumnsToInvisibleColumnsCommand { get; }
    public MoveAllColumnsToVisibleColumnsCommand MoveAllColumnsToVisibleColumnsCommand { get; }
    public MoveColumnsToInvisibleColumnsCommand MoveColumnsToInvisibleColumnsCommand { get; }
    public MoveColumnsToVisibleColumnsCommand MoveColumnsToVisibleColumnsCommand { get; }
}
