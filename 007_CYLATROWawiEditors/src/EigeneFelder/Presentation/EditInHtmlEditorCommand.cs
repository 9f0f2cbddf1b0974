/*
 * Opens the HTML editor dialog on a custom field's string value and writes the edited HTML back to
 * the field view model unless that field is read-only.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.CoreConnector.Contracts.Shared;

namespace CYLATRO.Wawi.Editors.EigeneFelder.Presentation;

internal sealed class EditInHtmlEditorCommand : CommandBase<EigenesFeldViewModel>
{
    private readonly IHtmlEditorCoreConnector _htmlEditorCoreConnector;

    public EditInHtmlEditorCommand(IHtmlEditorCoreConnector htmlEditorCoreConnector)
    {
        _htmlEditorCoreConnector = htmlEditorCoreConnector;
    }

    public override void Execute(EigenesFeldViewModel parameter)
    {
        var html = _htmlEditorCoreConnector.EditInHtmlEditorDialog(parameter.FeldValueString);
        // The dialog opens for read-only fields too, but in that case the returned HTML is
        // dropped.
        if (!parameter.IsReadOnly)
        {
            parameter.FeldValueString = html;
        }
    }
}
