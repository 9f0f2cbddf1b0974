/*
 * Groups commands for the ticket list view. Its constructor builds the EditTicketCommand from the
 * given dialog and user account services and exposes it read-only.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame
{
    public class TicketListCommands : WawiViewModelBase
    {
        internal TicketListCommands(CreateOrEditTicketDialogService createOrEditTicketDialogService, IUserAccountService userAccountService)
        {
            EditTicketCommand = new EditTicketCommand(createOrEditTicketDialogService, userAccountService);
        }

        public EditTicketCommand EditTicketCommand { get; }
    }
}
