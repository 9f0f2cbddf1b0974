/*
 * Keeps the current multi-ticket selection and builds the view model whose respond command reads
 * it. The constructor passes this controller into RespondToSelectedTicketsCommand, so the command
 * always sees whatever selection was last stored here. One of the two setters must run before the
 * command executes, because the selection field starts out null.
 */
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView
{
    public class MultipleTicketsSelectedViewController : WawiContentControllerBase<MultipleTicketsSelectedViewModel>
    {
        private MultipleTicketsSelectedModel _currentSelectedTickets;

        public MultipleTicketsSelectedViewController(IRespondToMultipleTicketsUiService respondToMultipleTicketsUiService, EnsureOutputChannelExistsService ensureOutputChannelExistsService)
        {
            MultipleTicketSelectedViewCommands commands = new MultipleTicketSelectedViewCommands(new RespondToSelectedTicketsCommand(this, respondToMultipleTicketsUiService, ensureOutputChannelExistsService));
            ViewModel = new MultipleTicketsSelectedViewModel(commands);
        }

        internal void SetNoTicketsSelected()
        {
            // Stores a fresh empty set rather than null, so a later respond passes an empty key
            // set.
            _currentSelectedTickets = new MultipleTicketsSelectedModel(new HashSet<TicketKey>());
        }

        internal void SetCurrentSelectedTickets(MultipleTicketsSelectedModel tickets)
        {
            _currentSelectedTickets = tickets;
        }

        internal MultipleTicketsSelectedModel GetCurrentSelectedTickets()
        {
            return _currentSelectedTickets;
        }
    }
}
