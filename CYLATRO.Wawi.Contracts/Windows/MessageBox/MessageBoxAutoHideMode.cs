namespace CYLATRO.Wawi.Contracts.Windows.MessageBox;

/// <summary>
/// Whether a message box offers "don't show again" and for how long the answer is remembered.
/// Off shows the box every time; Use/AlwaysShowViaUi remember the answer until it is cleared;
/// TwoMonths for two months; Yes and YesNo remember only those answers; Clear forgets the stored one.
/// </summary>
public enum MessageBoxAutoHideMode
{
    Off,
    Use,
    AlwaysShowViaUi,
    TwoMonths,
    Yes,
    YesNo,
    Clear,
}
