/*
 * Wraps the whitelist content controller in a dialog that has a resource-based header, a save
 * command and a cancel command, and passes initialization on to the content.
 */
using System;
using System.Threading.Tasks;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist;

public class AnhangWhitelistDialogController : DialogController<AnhangWhitelistController>
{
    public AnhangWhitelistDialogController(AnhangWhitelistController dialogContentController) : base(dialogContentController)
    {
        HeaderInformation.Title              = Resources.ErlaubteAnhaengeVerwaltung_DialogTitel;
        HeaderInformation.SubTitle           = Resources.ErlaubteAnhaengeVerwaltung_DialogUntertitel;
        // The link is set only when the resource text parses as an absolute URI, and is otherwise
        // null.
        HeaderInformation.DocumentationLink = Uri.TryCreate(Resources.ErlaubteAnhaengeVerwaltung_DialogDoku, UriKind.Absolute, out var doku) ? doku : null;
        // The command wraps the same content controller instance that was given to the base.
        DialogCommands.Add(DialogCommandViewModel.SaveCommand(new SaveAnhangWhitelistDialogCommand(dialogContentController), openWindowAfterCall: true));
        DialogCommands.Add(DialogCommandViewModel.CancelCommand(closeWindow: true));
    }
    
    protected override async Task OnInitializeAsync()
    {
        // This also initializes both child controllers through the content controller.
        await DialogContentController.InitializeAsync().ConfigureAwait(true); 
    }
}
