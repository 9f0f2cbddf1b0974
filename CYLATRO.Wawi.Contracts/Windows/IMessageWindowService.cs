using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;

namespace CYLATRO.Wawi.Contracts.Windows;

/// <summary>
/// Shows message boxes.
/// </summary>
public interface IMessageWindowService
{
    DialogResult ShowMessage(
        string message,
        string caption = null,
        MessageBoxButton buttons = MessageBoxButton.OK,
        MessageBoxIcon icon = MessageBoxIcon.None,
        DialogResult defaultResult = DialogResult.None,
        MessageBoxAutoHideMode autoHideMode = MessageBoxAutoHideMode.Off,
        MessageBoxAutoHideKey autoHideKey = null,
        bool captionNotAvailableViaCode = false);

    /// <summary>
    /// Message without caption; envokeSync false shows it without waiting for the user.
    /// </summary>
    DialogResult ShowMessage(string message, bool envokeSync);

    DialogResult ShowMessage(string message, string caption, MessageBoxButton buttons, bool envokeSync);

    DialogResult ShowMessage(string message, string caption, MessageBoxButton buttons, MessageBoxIcon icon, bool envokeSync);

    /// <summary>
    /// Message box with the given buttons; returns the one clicked.
    /// </summary>
    IDialogCommandViewModel ShowCustomMessage(
        string message,
        string caption,
        IEnumerable<IDialogCommandViewModel> buttons,
        MessageBoxIcon icon = MessageBoxIcon.None,
        MessageBoxAutoHideMode autoHideMode = MessageBoxAutoHideMode.Off,
        MessageBoxAutoHideKey autoHideKey = null);
}
