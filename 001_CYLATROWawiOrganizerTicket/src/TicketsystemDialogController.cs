using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket;

/// <summary>The service desk's window: hosts the main screen (closed with the window as its child).</summary>
public sealed class TicketsystemDialogController : DialogController<TicketsystemController>
{
    public TicketsystemDialogController(TicketsystemController contentController) : base(contentController)
    {
        HeaderInformation.Title = Resources.Ticketsystem_Dialog_Header;
        DialogCommands.Add(DialogCommandViewModel.CloseCommand());
    }

    protected override async Task OnInitializeAsync()
    {
        await base.OnInitializeAsync().ConfigureAwait(true);
        // The window shows the main screen once it is loaded; its deferred messages come now.
        DialogContentController.ContentRendered();
    }
}
