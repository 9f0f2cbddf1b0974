using System.Collections.ObjectModel;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;

namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// Dialog around a content controller: initializing, closing and disposing the dialog does the
/// same to its content. A button or ConfirmDialogWith sets ConfirmedCommand and, when closing,
/// tells the window to close.
/// </summary>
public abstract class DialogController<T> : WawiContentControllerBase, IDialogController
    where T : class, IContentController
{
    protected DialogController(T dialogContentController)
    {
        DialogContentController = dialogContentController ?? throw new ArgumentNullException(nameof(dialogContentController));
        AddChildControllers(dialogContentController);
    }

    public T DialogContentController { get; }

    public HeaderInformation HeaderInformation { get; } = new();

    /// <summary>
    /// Decides whether the current user may open the dialog; null lets everyone open it.
    /// </summary>
    public IDialogAccessProvider DialogAccessProvider { get; protected set; }

    public DialogCommandCollection DialogCommands { get; } = new();

    public DialogCommandCollection AdditionalCommands { get; } = new();

    public object ContentViewModel => DialogContentController is IContentController<object> typed
        ? typed.ViewModel
        : DialogContentController.GetType().GetProperty("ViewModel")?.GetValue(DialogContentController);

    public virtual WindowSettings DefaultWindowSettings => new();

    /// <summary>
    /// The button that leaves the dialog without result: the first cancel button, if any.
    /// </summary>
    public virtual IDialogCommandViewModel CloseCommand => DialogCommands.FirstOrDefault(x => x.IsCancel);

    public IDialogCommandViewModel ConfirmedCommand { get; private set; }

    public event EventHandler<DialogConfirmedEventArgs> DialogConfirmed;

    public bool ActivateCommand(IDialogCommandViewModel command)
    {
        if (command == null || !command.CanActivate())
        {
            return false;
        }

        if (command.Command?.CanExecute(null) ?? false)
        {
            command.Command.Execute(null);
        }

        if (command.ClosesDialog)
        {
            ConfirmDialogWith(command, DialogConfirmationOptions.CloseWindow);
        }

        return true;
    }

    /// <summary>
    /// Confirms the dialog with the button as its result, as if the user had clicked it.
    /// </summary>
    protected void ConfirmDialogWith(IDialogCommandViewModel command, DialogConfirmationOptions options = DialogConfirmationOptions.CloseWindow)
    {
        ConfirmedCommand = command;
        DialogConfirmed?.Invoke(this, new DialogConfirmedEventArgs(command, options != DialogConfirmationOptions.KeepOpen));
    }

    protected override void OnInitialize()
    {
        DialogContentController.Initialize();
    }

    /// <summary>
    /// Initializes the content (once, however often it is asked for).
    /// </summary>
    protected override Task OnInitializeAsync() => DialogContentController.InitializeAsync();
}
