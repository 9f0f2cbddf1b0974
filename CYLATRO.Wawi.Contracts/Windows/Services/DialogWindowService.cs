using System.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using log4net;

namespace CYLATRO.Wawi.Contracts.Windows.Services;

/// <summary>
/// Shows dialog controllers in a <see cref="DialogWindow"/> owned by the program's main window.
/// The controller is initialized once the window is loaded and closed when the window closes;
/// disposing it stays with the caller.
/// </summary>
public sealed class DialogWindowService : IDialogWindowService
{
    private static readonly ILog _logger = LogManager.GetLogger(typeof(DialogWindowService));

    public IDialogCommandViewModel ShowDialog(IDialogController dialogController, WindowSettings windowSettings = null)
    {
        return OnUiThread(() =>
        {
            var window = CreateWindow(dialogController, windowSettings, null);
            window.IsShownModally = true;
            window.ShowDialog();
            return window.Result;
        });
    }

    public void Show(IDialogController dialogController, WindowSettings windowSettings = null, Action<IDialogCommandViewModel> onDialogResultChanged = null, Action initializedCallback = null)
    {
        OnUiThread(() =>
        {
            var window = CreateWindow(dialogController, windowSettings, initializedCallback);
            window.Closed += (_, _) => onDialogResultChanged?.Invoke(window.Result);
            window.Show();
            return window;
        });
    }

    /// <summary>
    /// Windows live on the UI thread; a call from another thread waits for it there.
    /// </summary>
    internal static T OnUiThread<T>(Func<T> function)
    {
        var dispatcher = Application.Current?.Dispatcher;
        return dispatcher == null || dispatcher.CheckAccess() ? function() : dispatcher.Invoke(function);
    }

    /// <summary>
    /// The program's main window owns the window while it is shown; without it the window opens
    /// centred on the screen.
    /// </summary>
    internal static void PlaceOverMainWindow(Window window)
    {
        var owner = Application.Current?.MainWindow;
        if (owner != null && !ReferenceEquals(owner, window) && owner.IsVisible)
        {
            window.Owner = owner;
        }
        else
        {
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }

    private static DialogWindow CreateWindow(IDialogController controller, WindowSettings settings, Action initializedCallback)
    {
        var window = new DialogWindow(controller, settings);
        PlaceOverMainWindow(window);
        window.Loaded += async (_, _) =>
        {
            window.RefreshContent();
            try
            {
                await controller.InitializeAsync().ConfigureAwait(true);
                window.RefreshContent();
                initializedCallback?.Invoke();
            }
            catch (Exception e)
            {
                _logger.Error("Initializing the dialog failed.", e);
                window.Close();
            }
        };
        window.Closed += (_, _) => controller.Close();
        return window;
    }
}
