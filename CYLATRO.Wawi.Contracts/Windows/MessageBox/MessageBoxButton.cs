namespace CYLATRO.Wawi.Contracts.Windows.MessageBox;

/// <summary>
/// The buttons a message box offers (callers spell them both ways).
/// </summary>
public enum MessageBoxButton
{
    OK,
    Ok = OK,
    OKCancel,
    OkCancel = OKCancel,
    YesNo,
    YesNoCancel,
}
