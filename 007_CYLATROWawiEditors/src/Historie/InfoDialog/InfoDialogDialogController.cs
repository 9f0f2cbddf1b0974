/*
 * Wraps the info content controller in a dialog frame with a hidden header, a standard OK command
 * and an extra copy command. The copy command forwards to the content controller's
 * CopyToClipboard, so it copies the text given to Init.
 */
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Editors.Properties;

namespace CYLATRO.Wawi.Editors.Historie.InfoDialog;

internal class InfoDialogDialogController : DialogController<InfoDialogController>
{
    public InfoDialogDialogController(InfoDialogController dialogContentController) : base(dialogContentController)
    {
        HeaderInformation.IsVisible = false;
        DialogCommands.Add(DialogCommandViewModel.OkCommand());
        CopyCommand = new DialogCommandViewModel(Resources.InfoDialog_CopyButtonText, new DelegateCommand(OnCopy), isCancel: true);
        AdditionalCommands.Add(CopyCommand);
    }

    public DialogCommandViewModel CopyCommand { get; }

    private void OnCopy()
    {
        DialogContentController.CopyToClipboard();
    }
}
