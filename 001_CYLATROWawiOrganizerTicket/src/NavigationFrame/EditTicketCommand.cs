/*
 * Opens the edit dialog for a row of the ticket list. CanExecute admits only a non-null row that
 * is not in the paper bin. Execute passes the current user and a TicketKey built from the row's
 * key to the dialog service.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame
{
    public sealed class EditTicketCommand : CommandBase<TicketlisteEntity>
    {
        private readonly CreateOrEditTicketDialogService _createOrEditTicketDialogService;
        private readonly IUserAccountService _userAccountService;

        internal EditTicketCommand(CreateOrEditTicketDialogService createOrEditTicketDialogService, IUserAccountService userAccountService)
        {
            _createOrEditTicketDialogService = createOrEditTicketDialogService;
            _userAccountService = userAccountService;
        }

        /// <summary>
        /// Execute does not test for null itself, so it depends on this check being honored first.
        /// </summary>
        public override bool CanExecute(TicketlisteEntity parameter)
        {
            return parameter != null && !parameter.IsInPaperbin;
        }
        public override void Execute(TicketlisteEntity parameter)
        {
            _createOrEditTicketDialogService.OpenEditTicketDialog(_userAccountService.CurrentUser, new Data.Contracts.Keys.Ticketsystem.TicketKey(parameter.TicketKey));
        }
    }
}
