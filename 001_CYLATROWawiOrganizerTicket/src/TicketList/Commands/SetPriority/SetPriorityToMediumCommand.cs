/*
 * Sets every selected ticket to a middle priority through the base UpdatePriority. The Medium in
 * the class name maps to the enum value TicketPriority.Normal.
 */
using System.Collections.Generic;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands.SetPriority
{
    public class SetPriorityToMediumCommand : SetPriorityCommandBase
    {
        public SetPriorityToMediumCommand(TicketService ticketService, IMessageHub publisher) : base(ticketService, publisher)
        {
        }

        public override void Execute(IReadOnlyCollection<TicketlisteEntity> parameter)
        {
            // Passes Normal, not a value named Medium, to UpdatePriority.
            UpdatePriority(parameter.ToList(), TicketPriority.Normal);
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
