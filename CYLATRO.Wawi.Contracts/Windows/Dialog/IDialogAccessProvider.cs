namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// Decides whether the current user may open a dialog.
/// </summary>
public interface IDialogAccessProvider
{
    bool HasAccess();
}
