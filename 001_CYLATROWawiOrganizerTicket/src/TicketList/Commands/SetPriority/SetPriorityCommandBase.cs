/*
 * Shared base for the context-menu commands that set one fixed priority on a selection of tickets.
 * Derived commands call UpdatePriority with their own priority, which stores the change through
 * TicketService and then publishes a TicketPriorityChangedMessage on the message hub.
 */
using System.Collections.Generic;
using System.Linq;
using Easy.MessageHub;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.Commands.SetPriority
{
    public abstract class SetPriorityCommandBase : CommandBase<IReadOnlyCollection<TicketlisteEntity>>
    {
        private readonly IMessageHub _publisher;
        private readonly TicketService _ticketService;

        protected internal SetPriorityCommandBase(TicketService ticketService, IMessageHub publisher) : base(default)
        {
            _ticketService = ticketService;
            _publisher = publisher;
        }

        /// <summary>
        /// Default guard: a non-null, non-empty selection with no ticket in the paper bin. The
        /// three priority commands shown replace it with their own check.
        /// </summary>
        public override bool CanExecute(IReadOnlyCollection<TicketlisteEntity>? parameter)
        {
            if (parameter is not null && parameter.Any())
            {
                return parameter.All(x => x.IsInPaperbin == false);
            }

            return false;
        }
        
        internal void UpdatePriority(List<TicketlisteEntity> ticketEntities, TicketPriority newPriority)
        {
            // Entries sharing a ticket key collapse into one set entry.
            HashSet<TicketKey> tickets =
                new(ticketEntities.Select(ticketHeaderViewModel => new TicketKey(ticketHeaderViewModel.TicketKey)));
            _ticketService.UpdateTicketPriority(tickets, newPriority);
            // Published after the service call and carries the same key set and priority.
            _publisher.Publish(new TicketPriorityChangedMessage(tickets, newPriority));
        }
    }
}
