/*
 * Switches the editor controller to the user of a selected BenutzerSelectionViewModel row. A null
 * row disables the command, so Execute can read its key without checking.
 */
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor;

internal sealed class ChangeCurrentUserSettingsCommand(ListViewEditorController controller)
	: CommandBase<BenutzerSelectionViewModel>
{
	public override bool CanExecute(BenutzerSelectionViewModel parameter)
	{
		return base.CanExecute(parameter) && parameter != null;
	}

	public override void Execute(BenutzerSelectionViewModel parameter)
	{
		controller.ChangeCurrentUser(parameter.BenutzerKey);
	}
}
