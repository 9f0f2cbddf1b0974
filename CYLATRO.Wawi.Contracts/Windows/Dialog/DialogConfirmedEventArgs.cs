/*
 * Carries a dialog confirmation: the button that confirmed the dialog and whether the window
 * should close.
 */
namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

public sealed class DialogConfirmedEventArgs : EventArgs
{
    public DialogConfirmedEventArgs(IDialogCommandViewModel command, bool closeWindow)
    {
        Command = command;
        // False only when the confirmation was made with KeepOpen.
        CloseWindow = closeWindow;
    }

    public IDialogCommandViewModel Command { get; }

    public bool CloseWindow { get; }
}
