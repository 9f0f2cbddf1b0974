/*
 * Bundles the commands for setting a ticket's agent in one observable object. The constructor
 * creates the single SetAgentForMultipleTicketsCommand once from the given services. It exposes
 * that command through a get-only property, so every binding sees the same instance.
 */
using Easy.MessageHub;
using CYLATRO.Shared.Patterns.Observable;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands.SetAgent;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands;

public sealed class SetAgentCommands : ObservableObject
{
    internal SetAgentCommands(TicketService                                    ticketService,
                              IUserAccountService                              userAccountService,
                              IDialogWindowService                        dialogWindowService,
                              IMessageHub                                      messageHub)
    {
        ForMultipleTickets = new SetAgentForMultipleTicketsCommand(ticketService: ticketService, userAccountService: userAccountService, dialogWindowService: dialogWindowService, messageHub: messageHub);
    }

    /// <summary>
    /// The value is assigned only in the constructor and never changes. It therefore raises no
    /// change notification.
    /// </summary>
    public SetAgentForMultipleTicketsCommand ForMultipleTickets { get; }
}
