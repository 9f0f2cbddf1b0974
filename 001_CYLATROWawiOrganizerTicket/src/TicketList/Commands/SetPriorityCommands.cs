/*
 * Groups the low, medium and high priority commands into one view model and exposes them as
 * read-only properties. All three receive the same TicketService and message hub.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using Easy.MessageHub;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands.SetPriority;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands
{
    public class SetPriorityCommands : WawiViewModelBase
    {
        /// <summary>
        /// Each command is built once here and stays the same instance for the lifetime of this
        /// object.
        /// </summary>
        internal SetPriorityCommands(TicketService ticketService, IMessageHub messageHub)
        {
            this.ToLow = new SetPriorityToLowCommand(ticketService, messageHub);
            this.ToMedium = new SetPriorityToMediumCommand(ticketService, messageHub);
            this.ToHigh = new SetPriorityToHighCommand(ticketService, messageHub);
        }

        public SetPriorityToLowCommand ToLow { get; }

        public SetPriorityToMediumCommand ToMedium { get; }

        public SetPriorityToHighCommand ToHigh { get; }
    }
}
