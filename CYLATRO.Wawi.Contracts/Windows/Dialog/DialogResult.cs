namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// The button a message box or dialog was left with.
/// </summary>
public enum DialogResult
{
    None,
    Ok,
    OK = Ok,
    Cancel,
    Yes,
    No,
}
