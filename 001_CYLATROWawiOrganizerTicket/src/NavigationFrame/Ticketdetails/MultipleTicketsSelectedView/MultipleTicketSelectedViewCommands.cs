/*
 * Exposes the respond-to-selected-tickets command as a read-only property, so the multi-selection
 * view can bind to it.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView
{
    public class MultipleTicketSelectedViewCommands : WawiViewModelBase
    {
        public MultipleTicketSelectedViewCommands(RespondToSelectedTicketsCommand respondToSelectedTicketsCommand)
        {
            RespondToSelectedTicketsCommand = respondToSelectedTicketsCommand;
        }

        public RespondToSelectedTicketsCommand RespondToSelectedTicketsCommand { get; }
    }
}
