/*
 * Holds the ticket list's edit command as a view model property. EditTicketCommand is built once
 * from the dialog service and the user account service passed in.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.CreateTicketDialog;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    public class TicketListCommands : WawiViewModelBase
    {
        internal TicketListCommands(
            CreateOrEditTicketDialogService createOrEditTicketDialogService,
            IUserAccountService userAccountService)
        {
            EditTicketCommand = new EditTicketCommand(createOrEditTicketDialogService, userAccountService);
        }

        public EditTicketCommand EditTicketCommand { get; }
    }
}
