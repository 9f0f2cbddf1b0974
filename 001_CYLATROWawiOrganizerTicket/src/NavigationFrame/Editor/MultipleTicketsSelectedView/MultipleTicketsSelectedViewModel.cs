/*
 * View model of the multiple-ticket view; it carries no state of its own and only exposes the
 * command group passed to its constructor.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.MultipleTicketsSelectedView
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
