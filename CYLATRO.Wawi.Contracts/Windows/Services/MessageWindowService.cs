using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Properties;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;

namespace CYLATRO.Wawi.Contracts.Windows.Services;

/// <summary>
/// Shows message boxes in a <see cref="MessageWindow"/> on the UI thread. A box with an
/// auto-hide key returns the remembered answer instead of asking again (see
/// <see cref="MessageBoxAnswerMemory"/>).
/// </summary>
public sealed class MessageWindowService : IMessageWindowService
{
    private readonly MessageBoxAnswerMemory _memory = new();

    public DialogResult ShowMessage(
        string message,
        string caption = null,
        MessageBoxButton buttons = MessageBoxButton.OK,
        MessageBoxIcon icon = MessageBoxIcon.None,
        DialogResult defaultResult = DialogResult.None,
        MessageBoxAutoHideMode autoHideMode = MessageBoxAutoHideMode.Off,
        MessageBoxAutoHideKey autoHideKey = null,
        bool captionNotAvailableViaCode = false)
    {
        if (_memory.TryGetAnswer(autoHideMode, autoHideKey, out var remembered))
        {
            return remembered;
        }

        var commands = CreateButtons(buttons, defaultResult);
        var (result, remember) = Show(message, caption, commands, icon, MessageBoxAnswerMemory.OffersRemembering(autoHideMode, autoHideKey));
        var answer = result?.DialogResultOnActivation ?? CancelResultOf(buttons);
        _memory.Remember(autoHideMode, autoHideKey, answer, remember);
        return answer;
    }

    public DialogResult ShowMessage(string message, bool envokeSync)
        => ShowMessage(message, null, MessageBoxButton.OK, MessageBoxIcon.None, envokeSync);

    public DialogResult ShowMessage(string message, string caption, MessageBoxButton buttons, bool envokeSync)
        => ShowMessage(message, caption, buttons, MessageBoxIcon.None, envokeSync);

    /// <summary>
    /// Without envokeSync the box is queued on the UI thread and None is returned at once.
    /// </summary>
    public DialogResult ShowMessage(string message, string caption, MessageBoxButton buttons, MessageBoxIcon icon, bool envokeSync)
    {
        if (envokeSync)
        {
            return ShowMessage(message, caption, buttons, icon);
        }

        System.Windows.Application.Current?.Dispatcher.BeginInvoke(() => ShowMessage(message, caption, buttons, icon));
        return DialogResult.None;
    }

    public IDialogCommandViewModel ShowCustomMessage(
        string message,
        string caption,
        IEnumerable<IDialogCommandViewModel> buttons,
        MessageBoxIcon icon = MessageBoxIcon.None,
        MessageBoxAutoHideMode autoHideMode = MessageBoxAutoHideMode.Off,
        MessageBoxAutoHideKey autoHideKey = null)
    {
        var commands = buttons?.ToList() ?? new List<IDialogCommandViewModel>();
        var (result, _) = Show(message, caption, commands, icon, false);
        return result ?? commands.FirstOrDefault(x => x.IsCancel);
    }

    /// <summary>
    /// The buttons of the standard button sets, each standing for its dialog result; the default
    /// result (or the first button) is the default button.
    /// </summary>
    public static IReadOnlyList<IDialogCommandViewModel> CreateButtons(MessageBoxButton buttons, DialogResult defaultResult)
    {
        var results = buttons switch
        {
            MessageBoxButton.OKCancel => new[] { DialogResult.Ok, DialogResult.Cancel },
            MessageBoxButton.YesNo => new[] { DialogResult.Yes, DialogResult.No },
            MessageBoxButton.YesNoCancel => new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
            _ => new[] { DialogResult.Ok },
        };
        var defaultButton = results.Contains(defaultResult) ? defaultResult : results[0];
        var cancelButton = CancelResultOf(buttons);
        return results.Select(result => (IDialogCommandViewModel)new DialogCommandViewModel(CaptionOf(result), null, null, result == defaultButton, true, result == cancelButton, result)).ToList();
    }

    /// <summary>
    /// The answer when the box is closed without a button: Cancel where offered, else No, else Ok.
    /// </summary>
    public static DialogResult CancelResultOf(MessageBoxButton buttons) => buttons switch
    {
        MessageBoxButton.OKCancel or MessageBoxButton.YesNoCancel => DialogResult.Cancel,
        MessageBoxButton.YesNo => DialogResult.No,
        _ => DialogResult.Ok,
    };

    private static string CaptionOf(DialogResult result) => result switch
    {
        DialogResult.Yes => Resources.CommonButton_Ja_WithHotkey,
        DialogResult.No => Resources.CommonButton_Nein_WithHotkey,
        DialogResult.Cancel => Resources.CommonButton_Abbrechen_WithHotkey,
        _ => Resources.CommonButton_Ok_WithHotKey,
    };

    private static (IDialogCommandViewModel Result, bool Remember) Show(string message, string caption, IReadOnlyList<IDialogCommandViewModel> commands, MessageBoxIcon icon, bool offerRemembering)
    {
        return DialogWindowService.OnUiThread(() =>
        {
            var window = new MessageWindow(message, caption, commands, icon, offerRemembering);
            DialogWindowService.PlaceOverMainWindow(window);
            window.ShowDialog();
            return (window.Result, window.RememberAnswer);
        });
    }
}
