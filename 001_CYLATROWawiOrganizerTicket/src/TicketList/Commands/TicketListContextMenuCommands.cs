/*
 * Gathers the commands of the ticket list context menu into one observable object. The read and
 * unread commands arrive ready-made, and the others are built here from the shared controller and
 * services. As a result, several commands hold the same TicketListController, TicketService and
 * message hub instances. Every command is created once in the constructor and exposed through a
 * get-only property.
 */
using CYLATRO.Shared.Patterns.Observable;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using Easy.MessageHub;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    public sealed class TicketListContextMenuCommands : ObservableObject
    {
        internal TicketListContextMenuCommands(
            TicketListController controller,
            SetTicketToReadCommand setTicketToReadCommand,
            SetTicketToUnreadCommand setTicketToUnreadCommand,
            IMessageWindowService messageWindowService,
            IMessageHub messageHub,
            TicketService ticketService,
            IUserAccountService userAccountService,
            IDialogWindowService dialogWindowService,
            IVorgangserkennungWorker vorgangserkennungWorker,
            IDeleteTicketsService deleteTicketsService,
            ITicketPaperbinService ticketPaperbinService,
            ICustomerService customerService)
        {
            // These two are injected rather than built, so their instances and settings, such as
            // the unread command's multiple-execution flag, come from the caller.
            SetTicketToRead = setTicketToReadCommand;
            SetTicketToUnread = setTicketToUnreadCommand;

            // The status, respond and workflow commands receive only the controller.
            SetStatusCommand = new SetStatusCommand(controller);
            RespondToTicketsCommand = new RespondToTicketsCommand(controller);

            // Moving tickets to the paper bin and deleting them from it also receive the message
            // window service; moving them out of the paper bin does not.
            MoveTicketsToPaperbinCommand = new MoveTicketsToPaperbinCommand(messageWindowService, messageHub, ticketPaperbinService);
            MoveTicketsOutOfPaperbinCommand = new MoveTicketsOutOfPaperbinCommand(messageHub, ticketPaperbinService);
            DeleteTicketsFromPaperbinCommand = new DeleteTicketsFromPaperbinCommand(messageWindowService, messageHub, deleteTicketsService);
            // Priority is a nested group of three commands rather than a single command.
            SetPriorityCommands = new SetPriorityCommands(ticketService, messageHub);
            SetAgentCommands = new SetAgentCommands(ticketService, userAccountService, dialogWindowService, messageHub);
            RemoveAgentCommand = new RemoveAgentCommand(ticketService, messageHub);
            // Receives the controller plus the dialog, Vorgangserkennung and customer services
            // used by its selection dialog.
            SetKundeOrLieferantCommand = new SetKundeOrLieferantCommand(controller, ticketService, dialogWindowService, vorgangserkennungWorker, customerService);
            MergeTicketsCommand = new MergeTicketsCommand(ticketService, messageWindowService, messageHub);
            InvokeWorkflowCommand = new InvokeWorkflowCommand(controller);
        }

        public MoveTicketsOutOfPaperbinCommand MoveTicketsOutOfPaperbinCommand { get; }

        public DeleteTicketsFromPaperbinCommand DeleteTicketsFromPaperbinCommand { get; }

        public SetPriorityCommands SetPriorityCommands { get; }

        public SetAgentCommands SetAgentCommands { get; }

        public RemoveAgentCommand RemoveAgentCommand { get; }

        public SetKundeOrLieferantCommand SetKundeOrLieferantCommand { get; }

        public RespondToTicketsCommand RespondToTicketsCommand { get; }

        public MoveTicketsToPaperbinCommand MoveTicketsToPaperbinCommand { get; }

        public SetTicketToReadCommand SetTicketToRead { get; }

        public MergeTicketsCommand MergeTicketsCommand { get; }

        public SetTicketToUnreadCommand SetTicketToUnread { get; }

        public InvokeWorkflowCommand InvokeWorkflowCommand { get; }

        public SetStatusCommand SetStatusCommand { get; }
    }
}
