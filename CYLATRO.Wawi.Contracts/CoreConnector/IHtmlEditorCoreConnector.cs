namespace CYLATRO.Wawi.CoreConnector.Contracts.Shared;

/// <summary>
/// The program's HTML editor dialog (the host hands in the implementation).
/// </summary>
public interface IHtmlEditorCoreConnector
{
    /// <summary>
    /// Edits the HTML in the dialog and returns the edited HTML.
    /// </summary>
    string EditInHtmlEditorDialog(string html);
}
