using System.Windows;
using System.Windows.Input;

namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// A button of a dialog or message box: its caption, the command it runs and what the dialog
/// does afterwards.
/// </summary>
public interface IDialogCommandViewModel
{
    string Content { get; }

    ICommand Command { get; }

    bool IsDefault { get; }

    bool IsCancel { get; }

    /// <summary>
    /// Whether activating the button closes the dialog with this button as result.
    /// </summary>
    bool ClosesDialog { get; }

    DialogResult DialogResultOnActivation { get; }

    Visibility CommandVisibility { get; set; }

    /// <summary>
    /// Whether the button may be activated now (its check and its command allow it).
    /// </summary>
    bool CanActivate();
}
