/*
 * Opens the edit dialog for a single ticket on behalf of the currently signed-in user, and stays
 * disabled for null tickets and for tickets in the paper bin.
 */
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;

public sealed class EditTicketCommand : CommandBase<TicketlisteEntity>
{
    internal EditTicketCommand(CreateOrEditTicketDialogService createOrEditTicketDialogService, IUserAccountService userAccountService)
    {
        _createOrEditTicketDialogService = createOrEditTicketDialogService;
        _userAccountService = userAccountService;
    }

    public override bool CanExecute(TicketlisteEntity parameter) => parameter != null && !parameter.IsInPaperbin;

    /// <summary>
    /// Has no null check of its own and relies on CanExecute having rejected null; the entity's raw
    /// key is wrapped in a TicketKey for the dialog service.
    /// </summary>
    public override void Execute(TicketlisteEntity parameter)
    {
        _createOrEditTicketDialogService.OpenEditTicketDialog(_userAccountService.CurrentUser, new TicketKey(parameter.TicketKey));
    }

    private readonly CreateOrEditTicketDialogService _createOrEditTicketDialogService;
    private readonly IUserAccountService _userAccountService;
}
