/*
 * Groups the editor's three commands, each built around the same ListViewEditorController, so the
 * editor view model can expose them for binding. The controller creates this object in its own
 * constructor, before Setup has run.
 */
using CYLATRO.Shared.Patterns.Observable;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor;

internal sealed class ListViewEditorCommands : ObservableObject
{
    public ListViewEditorCommands(ListViewEditorController controller)
    {
        ResetLayoutToDefaultCommand = new ResetLayoutToDefaultCommand(controller);
        ChangeCurrentUserSettingsCommand = new ChangeCurrentUserSettingsCommand(controller);
        SaveListLayoutCommand = new SaveCurrentLayoutCommand(controller);
    }
    public ResetLayoutToDefaultCommand ResetLayoutToDefaultCommand { get; private set; }
    public ChangeCurrentUserSettingsCommand ChangeCurrentUserSettingsCommand { get; private set; }
    public SaveCurrentLayoutCommand SaveListLayoutCommand { get; private set; }
}
