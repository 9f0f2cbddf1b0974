/*
 * Hosts AuthorizeController in a dialog with no header, a hidden commit command and a cancel
 * command. When the content controller reports success, the dialog confirms itself through the
 * hidden commit command on the UI thread, so a successful login closes it without a click.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Shared.Threading;
using CYLATRO.Wawi.Contracts.Windows.Dialog;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

internal class AuthorizeDialogController : DialogController<AuthorizeController>
{
    public AuthorizeDialogController(AuthorizeController controller)
        : base(controller)
    {
        // Removed again in CloseSuccessfully, so one success confirms the dialog only once.
        controller.OnCompleted += new Action(this.CloseSuccessfully);
        this.HeaderInformation.IsVisible = false;
        this.CommitCommand = new DialogCommandViewModel(
            string.Empty,
            new DelegateCommand(
                new Action(this.OnCommit),
                new Func<bool>(this.CanCommit),
                new bool?()
            ),
            true,
            true
        );
        // Collapsed so the user cannot press it; it exists only as the command the dialog confirms
        // with.
        this.CommitCommand.CommandVisibility = System.Windows.Visibility.Collapsed;
        this.DialogCommands.Add(this.CommitCommand);
        this.DialogCommands.Add(DialogCommandViewModel.CancelCommand(null, true, false));
    }

    public DialogCommandViewModel CommitCommand { get; }

    private void CloseSuccessfully()
    {
        ExecuteAction.OnUIThread(
            (Action)
                (
                    () => this.ConfirmDialogWith(
                        this.CommitCommand,
                        DialogConfirmationOptions.OnSucceeded
                    )
                )
        );
        // A new delegate for the same method and target compares equal, so this removes the
        // subscription made in the constructor.
        this.DialogContentController.OnCompleted -= new Action(this.CloseSuccessfully);
    }

    private bool CanCommit() => true;

    private void OnCommit() { }
}
