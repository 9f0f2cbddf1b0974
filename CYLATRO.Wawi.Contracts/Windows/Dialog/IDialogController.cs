using System.Collections.ObjectModel;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;

namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// The controller of a dialog window: header, buttons and the content shown between them.
/// </summary>
public interface IDialogController : IContentController
{
    HeaderInformation HeaderInformation { get; }

    DialogCommandCollection DialogCommands { get; }

    DialogCommandCollection AdditionalCommands { get; }

    /// <summary>
    /// The view model the window shows as its content.
    /// </summary>
    object ContentViewModel { get; }

    WindowSettings DefaultWindowSettings { get; }

    IDialogCommandViewModel CloseCommand { get; }

    /// <summary>
    /// The button the dialog was confirmed or left with (null while open).
    /// </summary>
    IDialogCommandViewModel ConfirmedCommand { get; }

    /// <summary>
    /// Raised when the dialog is confirmed from code or by a button; the bool tells whether the
    /// window should close.
    /// </summary>
    event EventHandler<DialogConfirmedEventArgs> DialogConfirmed;

    /// <summary>
    /// Runs what the button stands for (its check and command) and confirms the dialog with it
    /// when it closes the dialog; false when the button may not be activated now.
    /// </summary>
    bool ActivateCommand(IDialogCommandViewModel command);
}
