/*
 * Wraps GruppenBerechtigungenController in a dialog with a title, an optional documentation link,
 * a save button and a cancel button.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.GruppenBerechtigungsVerwaltung;

/// <summary>The group visibilities as a dialog: save writes them, cancel drops the changes.</summary>
public sealed class GruppenBerechtigungenDialogController : DialogController<GruppenBerechtigungenController>
{
    public GruppenBerechtigungenDialogController(GruppenBerechtigungenController contentController) : base(contentController)
    {
        HeaderInformation.Title = Resources.GruppenBerechtigungen_Sichtbarkeiten;
        // The link is set only when the resource string parses as an absolute URI; otherwise it
        // stays null.
        HeaderInformation.DocumentationLink = Uri.TryCreate(Resources.Gruppenberechtigungen_Header_Doku, UriKind.Absolute, out var doku) ? doku : null;
        DialogCommands.Add(DialogCommandViewModel.SaveCommand(new DelegateCommand(() => DialogContentController.Save())));
        // Cancel carries no action of its own, so the changes cached in the content controller are
        // not written.
        DialogCommands.Add(DialogCommandViewModel.CancelCommand());
    }
}
