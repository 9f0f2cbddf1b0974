/*
 * View model for the multi-selection view that exposes only the command container handed in by the
 * controller.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.MultipleTicketsSelectedView
{
    public sealed class MultipleTicketsSelectedViewModel : WawiViewModelBase
    {
        public MultipleTicketsSelectedViewModel(MultipleTicketSelectedViewCommands commands)
        {
            Commands = commands;
        }

        public MultipleTicketSelectedViewCommands Commands { get; }
    }
}
