/*
 * Groups the commands of the multiple-ticket view into one object, which
 * MultipleTicketsSelectedViewModel exposes as Commands so the view can bind to
 * RespondToSelectedTicketsCommand.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.MultipleTicketsSelectedView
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
