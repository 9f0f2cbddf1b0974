/*
 * Marks tickets as read through the ticket system controller. The command parameter can be either
 * a list of ticket entries or a single entry.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.TransferObjects.Ticketsystem;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame
{
    public class MarkTicketsSeenCommand : CommandBase
    {
        private readonly TicketsystemController _controller;

        public MarkTicketsSeenCommand(TicketsystemController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter)
        {
            var ticketlisteEntities = new List<TicketlisteEntity>();
            // Any other parameter, null included, leaves the list empty, and SetTicketsToRead is
            // then still called with no tickets.
            switch (parameter)
            {
                case IReadOnlyList<TicketlisteEntity> selecteditems:
                    ticketlisteEntities = selecteditems.ToList();
                    break;
                case TicketlisteEntity selecteditem:
                    ticketlisteEntities = new List<TicketlisteEntity>(1) {selecteditem};
                    break;
            }

            _controller.SetTicketsToRead(ticketlisteEntities);
        }
    }
}
