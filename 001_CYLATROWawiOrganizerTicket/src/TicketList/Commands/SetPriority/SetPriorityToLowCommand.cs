/*
 * Sets every selected ticket to TicketPriority.Low through the base UpdatePriority, which stores
 * the change and publishes a TicketPriorityChangedMessage.
 */
using System.Collections.Generic;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands.SetPriority
{
    public class SetPriorityToLowCommand : SetPriorityCommandBase
    {
        internal SetPriorityToLowCommand(TicketService ticketService, IMessageHub publisher) : base(ticketService, publisher)
        {
        }

        /// <summary>
        /// ToList copies the selection into the List type that UpdatePriority takes.
        /// </summary>
        public override void Execute(IReadOnlyCollection<TicketlisteEntity> parameter)
        {
            UpdatePriority(parameter.ToList(), TicketPriority.Low);
        }

        /// <summary>
        /// Replaces the base guard: any non-null, non-empty selection enables the command, and
        /// IsInPaperbin is not checked.
        /// </summary>
        public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity>? parameter)
        {
            return parameter is not null && parameter.Any();
        }
    }
}
