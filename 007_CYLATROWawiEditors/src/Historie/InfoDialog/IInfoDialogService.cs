namespace CYLATRO.Wawi.Editors.Historie.InfoDialog;

/// <summary>
/// Defines the contract for a service that displays informational dialogs with a specified title and message.
/// </summary>
public interface IInfoDialogService
{
    /// <summary>
    /// Displays an informational message to the user.
    /// </summary>
    /// <param name="title">The title text to display in the dialog.</param>
    /// <param name="info">The informational message to present in the dialog body.</param>
    void ShowInfo(string title, string info);
}
