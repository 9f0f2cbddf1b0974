/*
 * Wraps the status controller in a dialog. It sets the header text and an optional help link, then
 * adds a save command paired with the content's validation and a cancel command. Initializing the
 * dialog also initializes the content controller first.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

using CYLATRO.Wawi.Contracts.Windows.Dialog;
using System;
using System.Threading.Tasks;
using Properties;

public class StatusVerwaltungDialogController : DialogController<StatusVerwaltungController> {
    public StatusVerwaltungDialogController(StatusVerwaltungController dialogContentController) : base(dialogContentController) {
        HeaderInformation.Title = Resources.StatusVerwaltung_Dialog_Titel;
        HeaderInformation.SubTitle = Resources.StatusVerwaltung_Dialog_SubTitle;
        // The help link is set only when the resource parses as an absolute URI; otherwise it is
        // null.
        HeaderInformation.DocumentationLink = Uri.TryCreate(Resources.StatusVerwaltung_Dialog_Doku, UriKind.Absolute, out var doku) ? doku : null;

        // EnsureValidation is passed together with the save command, so the content controller's
        // name check is tied to saving.
        DialogCommands.Add(DialogCommandViewModel.SaveCommand(new SaveStatusVerwaltungCommand(DialogContentController), EnsureValidation));
        DialogCommands.Add(DialogCommandViewModel.CancelCommand());
    }

    private bool EnsureValidation() {
        return DialogContentController.EnsureValidation();
    }

    protected override async Task OnInitializeAsync() {
        // The content must load its rows before the dialog's own initialization continues.
        await DialogContentController.InitializeAsync().ConfigureAwait(true);

        await base.OnInitializeAsync().ConfigureAwait(true);
    }
}
