/*
 * Groups the low, medium and high priority commands on one view model, so a view can bind to them
 * as ToLow, ToMedium and ToHigh. All three share the ticket service and message hub passed in, and
 * are created once in the constructor.
 */
using Easy.MessageHub;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands.SetPriority;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.Commands;

public class SetPriorityCommands : WawiViewModelBase
{
    internal SetPriorityCommands(
        TicketService ticketService,
        IMessageHub messageHub)
    {
        ToLow = new SetPriorityToLowCommand(ticketService, messageHub);
        ToMedium = new SetPriorityToMediumCommand(ticketService, messageHub);
        ToHigh = new SetPriorityToHighCommand(ticketService, messageHub);
    }

    public SetPriorityToLowCommand ToLow { get; }
    public SetPriorityToMediumCommand ToMedium { get; }
    public SetPriorityToHighCommand ToHigh { get; }
}
