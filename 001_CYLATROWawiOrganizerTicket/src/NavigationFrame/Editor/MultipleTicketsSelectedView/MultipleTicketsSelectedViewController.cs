/*
 * Holds the list of tickets currently selected for the multiple-ticket view and builds that view's
 * model. The constructor wires a RespondToSelectedTicketsCommand back to this controller, so the
 * command reads the selection only when it runs. Callers must set the selection with
 * SetCurrentlySelectedTickets before the command executes.
 */
using Easy.MessageHub;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Organizer.Ticket.Core;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.MultipleTicketsSelectedView
{
    public class MultipleTicketsSelectedViewController : WawiContentControllerBase<MultipleTicketsSelectedViewModel>
    {
        /// <summary>
        /// Starts empty, so running the command before any selection is set responds to no tickets.
        /// </summary>
        private List<Core.Domain.Ticket.Ticket> _currentlySelectedTickets = new List<Core.Domain.Ticket.Ticket>();
        internal MultipleTicketsSelectedViewController(IRespondToMultipleTicketsWithUiService respondToMultipleTicketsWithUiService,
            IMessageHub publisher)
        {
            var commands = new MultipleTicketSelectedViewCommands(
                new RespondToSelectedTicketsCommand(this,
                    respondToMultipleTicketsWithUiService, publisher));

            ViewModel = new MultipleTicketsSelectedViewModel(commands);
        }

        internal void SetCurrentlySelectedTickets(List<Core.Domain.Ticket.Ticket> tickets)
        {
            _currentlySelectedTickets = tickets;
        }

        internal List<Core.Domain.Ticket.Ticket> GetCurrentlySelectedTickets()
        {
            return _currentlySelectedTickets;
        }
    }
}
