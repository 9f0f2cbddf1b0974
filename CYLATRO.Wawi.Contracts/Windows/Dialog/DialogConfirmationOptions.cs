namespace CYLATRO.Wawi.Contracts.Windows.Dialog;

/// <summary>
/// What confirming a dialog from code does. The close options (spelled several ways by the
/// callers) close the window with the given button as result; KeepOpen only records it;
/// OnSucceeded closes it like the others once the confirming work has succeeded.
/// </summary>
public enum DialogConfirmationOptions
{
    CloseWindow,
    CloseDialog = CloseWindow,
    CloseWhenConfirmed = CloseWindow,
    CloseAfterConfirmation = CloseWindow,
    OnSucceeded = CloseWindow,
    KeepOpen,
}
