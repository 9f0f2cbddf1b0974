/*
 * Wraps the edit controller in a dialog with its header hidden, an Ok command and the standard
 * cancel command. Ok validates and enables itself only while the content controller is valid, and
 * running it calls Commit, so CurrentConfig is only built from input that passed validation.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Windows.Dialog;

namespace CYLATRO.Wawi.Oauth.Module.UI.Config.EditDialog;

internal class EditOauthConfigDialogController : DialogController<EditOauthConfigController>
{
    internal EditOauthConfigDialogController(EditOauthConfigController dialogContentController) : base(
        dialogContentController)
    {
        HeaderInformation.IsVisible = false;

        CommitCommand = new DialogCommandViewModel(
            "Ok",
            Validate,
            new DelegateCommand(OnCommit, CanCommit),
            true,
            true
        );

        DialogCommands.Add(CommitCommand);
        DialogCommands.Add(DialogCommandViewModel.CancelCommand());
    }

    public DialogCommandViewModel CommitCommand { get; }

    /// <summary>
    /// Validation and can-execute share one check, so the button state and the commit gate cannot
    /// disagree.
    /// </summary>
    private bool Validate() => DialogContentController.IsValid();

    private bool CanCommit() => DialogContentController.IsValid();

    private void OnCommit() => DialogContentController.Commit();
}
