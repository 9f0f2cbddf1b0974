using System.Windows;
using System.Windows.Input;
using CYLATRO.Shared.Patterns.Observable;
using CYLATRO.Wawi.Contracts.Properties;

namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// A dialog button. The constructors mirror the forms the modules use: a caption with a
/// command and flags, with a validation check before the command, or with the dialog result the
/// button stands for.
/// </summary>
public class DialogCommandViewModel : ObservableObject, IDialogCommandViewModel
{
    private readonly Func<bool> _validate;
    // Kept as a number so the class loads where WPF is absent (headless tests).
    private int _commandVisibility;

    /// <param name="returnsConfirmation">The button closes the dialog and is its result.</param>
    public DialogCommandViewModel(string content, ICommand command = null, bool isDefault = false, bool returnsConfirmation = false, bool isCancel = false)
        : this(content, null, command, isDefault, returnsConfirmation, isCancel, DialogResult.None)
    {
    }

    public DialogCommandViewModel(string content, Func<bool> validate, ICommand command, bool isDefault = false, bool returnsConfirmation = false)
        : this(content, validate, command, isDefault, returnsConfirmation, false, DialogResult.None)
    {
    }

    public DialogCommandViewModel(string content, Func<bool> validate, ICommand command, DialogResult result)
        : this(content, validate, command, result == DialogResult.Ok || result == DialogResult.Yes, true, result == DialogResult.Cancel, result)
    {
    }

    public DialogCommandViewModel(string content, ICommand command, DialogResult result)
        : this(content, null, command, result)
    {
    }

    public DialogCommandViewModel(string content, DialogResult result)
        : this(content, null, null, result)
    {
    }

    public DialogCommandViewModel(string content, bool confirmDialog, bool isCancelDialog)
        : this(content, null, null, confirmDialog, true, isCancelDialog, isCancelDialog ? DialogResult.Cancel : DialogResult.None)
    {
    }

    internal DialogCommandViewModel(string content, Func<bool> validate, ICommand command, bool isDefault, bool closesDialog, bool isCancel, DialogResult result)
    {
        Content = content;
        _validate = validate;
        Command = command;
        IsDefault = isDefault;
        ClosesDialog = closesDialog || isCancel;
        IsCancel = isCancel;
        DialogResultOnActivation = result;
    }

    public string Content { get; }

    public ICommand Command { get; }

    public bool IsDefault { get; }

    public bool IsCancel { get; }

    public bool ClosesDialog { get; }

    public DialogResult DialogResultOnActivation { get; }

    public Visibility CommandVisibility
    {
        get => (Visibility)_commandVisibility;
        set => SetField(ref _commandVisibility, (int)value);
    }

    public bool CanActivate() => (_validate?.Invoke() ?? true) && (Command?.CanExecute(null) ?? true);

    /// <summary>
    /// Save button: runs the command after the check; closes the dialog unless
    /// <paramref name="openWindowAfterCall"/>.
    /// </summary>
    public static DialogCommandViewModel SaveCommand(ICommand command, Func<bool> canExecute = null, bool isDefault = true, bool openWindowAfterCall = false)
        => new(Resources.CommonButton_Speichern_WithHotkey, canExecute, command, isDefault, !openWindowAfterCall, false, DialogResult.Ok);

    /// <summary>
    /// Cancel button (Esc): closes the dialog with Cancel after running the optional command.
    /// </summary>
    public static DialogCommandViewModel CancelCommand(ICommand dialogCloseCommand = null, bool isDefault = false, bool closeWindow = true)
        => new(Resources.CommonButton_Abbrechen_WithHotkey, null, dialogCloseCommand, isDefault, closeWindow, true, DialogResult.Cancel);

    public static DialogCommandViewModel CloseCommand(ICommand dialogCloseCommand = null, bool isDefault = false)
        => new(Resources.CommonButton_Schliessen_WithHotkey, null, dialogCloseCommand, isDefault, true, true, DialogResult.Cancel);

    public static DialogCommandViewModel OkCommand(ICommand command = null, bool isDefault = true)
        => new(Resources.CommonButton_Ok_WithHotKey, null, command, isDefault, true, false, DialogResult.Ok);

    public static DialogCommandViewModel YesCommand(ICommand command = null, bool isDefault = true)
        => new(Resources.CommonButton_Ja_WithHotkey, null, command, isDefault, true, false, DialogResult.Yes);

    public static DialogCommandViewModel NoCommand(ICommand command = null, bool isCancel = false)
        => new(Resources.CommonButton_Nein_WithHotkey, null, command, false, true, isCancel, DialogResult.No);
}
