/*
 * Builds and exposes every command used by the ticket list's context menu, so the view binds to
 * one object through get-only properties. The read and unread commands arrive already built. All
 * the others are created here from the shared services passed in. The list controller goes to the
 * status, respond, customer-or-supplier and workflow commands, while the message hub goes to the
 * paper-bin, priority, agent, remove-agent and merge commands. No command is replaced after
 * construction.
 */
using Easy.MessageHub;
using CYLATRO.Shared.Patterns.Observable;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Customer;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;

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
        // These two are injected rather than built, so the caller sets their controller and the
        // unread command's multiple-execution flag.
        SetTicketToRead = setTicketToReadCommand;
        SetTicketToUnread = setTicketToUnreadCommand;
        SetStatusCommand = new SetStatusCommand(controller);
        RespondToTicketsCommand = new RespondToTicketsCommand(controller); 
        // The three paper-bin commands share the message hub and get either the paper-bin service
        // or the delete service. The commands that move tickets into the paper bin and delete them
        // also receive the message window service.
        MoveTicketsToPaperbinCommand = new MoveTicketsToPaperbinCommand(messageWindowService, messageHub, ticketPaperbinService);
        MoveTicketsOutOfPaperbinCommand = new MoveTicketsOutOfPaperbinCommand(messageHub, ticketPaperbinService);
        DeleteTicketsFromPaperbinCommand = new DeleteTicketsFromPaperbinCommand(messageWindowService, messageHub, deleteTicketsService);
        // The priority and agent groups both receive the ticket service and message hub. The agent
        // group also gets the user accounts and dialog service for its selection dialog.
        SetPriorityCommands = new SetPriorityCommands(ticketService, messageHub);
        SetAgentCommands = new SetAgentCommands(ticketService, userAccountService, dialogWindowService, messageHub);
        RemoveAgentCommand = new RemoveAgentCommand(ticketService, messageHub);
        // This is the only command that receives the process-recognition worker and the customer
        // service, alongside the controller.
        SetKundeOrLieferantCommand = new SetKundeOrLieferantCommand(controller, ticketService, dialogWindowService,
                vorgangserkennungWorker, customerService);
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
