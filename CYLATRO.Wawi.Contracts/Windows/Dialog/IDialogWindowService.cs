namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// Opens dialog controllers in windows.
/// </summary>
public interface IDialogWindowService
{
    /// <summary>
    /// Opens the dialog modally and returns the button it was left with (the close command when
    /// the window was closed otherwise).
    /// </summary>
    IDialogCommandViewModel ShowDialog(IDialogController dialogController, WindowSettings windowSettings = null);

    /// <summary>
    /// Opens the dialog without blocking; the callback gets the button it was left with, the
    /// initialized callback runs once the controller is initialized.
    /// </summary>
    void Show(IDialogController dialogController, WindowSettings windowSettings = null, Action<IDialogCommandViewModel> onDialogResultChanged = null, Action initializedCallback = null);
}
